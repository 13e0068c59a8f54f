/*
 * Checks how map clicks and list finds select and highlight tracks and waypoints, and that
 * highlights on the map surface follow these rules. A click selects the item in its list and moves
 * the highlight to it. Finds add highlights unless the exclusive flag is given, and unhighlighting
 * a track removes its own.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Xunit;

public class SelectTests
{
    private static void Click(MapSurface map, Point point)
    {
        // OnMouseClick is protected, so it is invoked through reflection with a single left click.
        Ui.Call(map, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
    }

    [Fact]
    public void ALeftClickOnTheMapSelectsAndHighlightsTheTrackOrWaypointThere()
    {
        using (MainForm form = Ui.StartMainForm())
        {
            form.OpenFile(Ui.CopyOfData("sample.gpx"));
            MapSurface map = Ui.Get<MapSurface>(form, "mapSurface");
            Track river = map.trackItems.Keys.First(t => t.TrackName == "River walk");
            PointOfInterest castle = map.waypointItems.Keys.First(p => p.PoiName == "Castle");

            // The river's second drawn point, rounded to whole pixels, lies on the track line.
            Click(map, Point.Round(map.trackItems[river].Trackpoints[1]));
            Assert.Same(river, Ui.Get<ObjectListView>(form, "trackListView").SelectedObject);
            Assert.Equal(new[] { river }, map.trackItems.Keys.Where(t => t.ShowHighlight));

            // A point 12 px right and down from the waypoint's location still selects Castle.
            Click(map, map.GetWaypointLocation(castle) + new Size(12, 12));
            Assert.Same(castle, Ui.Get<ObjectListView>(form, "waypointListView").SelectedObject);
            Assert.True(castle.isHighlighted);
            // Selecting the waypoint takes the highlight off the earlier track.
            Assert.False(river.ShowHighlight);
        }
    }

    [Fact]
    public void AnExclusiveFindClearsTheEarlierHighlightsAndUnhighlightTakesItsOwnOff()
    {
        using (MainForm form = Ui.StartMainForm())
        {
            form.OpenFile(Ui.CopyOfData("sample.gpx"));
            MapSurface map = Ui.Get<MapSurface>(form, "mapSurface");
            Track[] tracks = map.trackItems.Keys.ToArray();
            PointOfInterest wiki = map.waypointItems.Keys.First(p => p.PoiName == "Wiki");

            // Without the exclusive flag, each find adds its highlight to the ones already set.
            form.findTrackOnList(tracks[0], true);
            form.findTrackOnList(tracks[1], true);
            form.findPoiOnList(wiki, true);
            Assert.True(tracks[0].ShowHighlight && tracks[1].ShowHighlight && wiki.isHighlighted);

            // The extra true makes the find exclusive, clearing every earlier highlight, waypoints
            // included.
            form.findTrackOnList(tracks[2], true, true);
            Assert.Equal(new[] { tracks[2] }, tracks.Where(t => t.ShowHighlight));
            Assert.False(wiki.isHighlighted);

            form.unHighlightTrack(tracks[2]);
            Assert.DoesNotContain(tracks, t => t.ShowHighlight);
        }
    }
}
