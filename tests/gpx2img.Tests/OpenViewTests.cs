/*
 * Opens sample.gpx through a shown main window and checks what follows. The track and waypoint
 * lists fill and the map surface draws the items. The title and the recent-files menu follow the
 * file. A scaled layout keeps its margins, a broken recent entry is reported and removed, the
 * filter narrows both lists, and dragging on the overview scrolls the map panel.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Xunit;

public class OpenViewTests
{
    [Fact]
    public void OpeningAFileListsAndDrawsItsTracksAndWaypoints()
    {
        string file = Ui.CopyOfData("sample.gpx");
        using (MainForm form = Ui.StartMainForm())
        {
            Assert.True(form.OpenFile(file));

            ObjectListView tracks = Ui.Get<ObjectListView>(form, "trackListView");
            Assert.Equal(new[] { "Ridge trail", "River walk", "Road home" }, tracks.Items.Cast<ListViewItem>().Select(i => i.Text));
            // The second column shows each track's line type as its symbol name.
            Assert.Equal(new[] { "Trail", "River", "Major highway" }, tracks.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            Assert.Equal(4, Ui.Get<ObjectListView>(form, "waypointListView").Items.Count);

            MapSurface map = Ui.Get<MapSurface>(form, "mapSurface");
            // trackItems can hold null values, so only tracks that have a drawn item are counted.
            Assert.Equal(3, map.trackItems.Values.Count(t => t != null));
            Assert.Equal(4, map.waypointItems.Count);
            Assert.Equal(StringTable.Get(308260879) + " - sample.gpx", form.Text);
            // Each recent-file entry is labelled with its position and the full path.
            Assert.Contains(Ui.Get<ToolStripMenuItem>(form, "fileMenuItem").DropDownItems.Cast<ToolStripItem>(), i => i.Text == "1 " + file);

            // a file without the XML declaration opens too
            File.WriteAllLines(file, File.ReadAllLines(file).Skip(1));
            // With the declaration line removed the file must still open with no error box and
            // list the same three tracks.
            Assert.Null(Ui.Answer(DialogResult.OK, () => form.OpenFile(file)));
            Assert.Equal(3, tracks.Items.Count);
        }
    }

    [Fact]
    public void LayoutPutsACoordinateInsideTheMarginsAtEachScale()
    {
        string file = Ui.CopyOfData("sample.gpx");
        using (MainForm form = Ui.StartMainForm())
        {
            form.OpenFile(file);
            MapSurface map = Ui.Get<MapSurface>(form, "mapSurface");
            foreach (float zoom in new[] { 1f, 2f })
            {
                form.SetZoom(zoom);
                map.RescaleItems(map.Width, map.Height);
                // The lon and lat spans are fitted into the surface less 48 px. The smaller ratio
                // is taken so both spans fit.
                float scale = System.Math.Min((map.Width - 48) / (map.maxLon - map.minLon), (map.Height - 48) / (map.maxLat - map.minLat));
                // Ridge trail starts at the file's south-west corner (8.000, 47.000)
                PointF start = map.trackItems.Values.First(t => t.TrackName == "Ridge trail").Trackpoints[0];
                // The start lies at the smallest longitude, so its X is only the left margin: 24
                // px at zoom 1 and 48 px at zoom 2.
                Assert.Equal(24 * zoom, start.X, 1);
                // Y grows downward from the top latitude. With maxLat at 47.08 and a scale of
                // 1000, Y is 80 + 24 = 104 at zoom 1.
                Assert.Equal((map.maxLat - 47.0f) * scale + 24 * zoom, start.Y, 1);
            }
        }
    }

    [Fact]
    public void ARecentFileThatNoLongerOpensIsReportedAndTakenOffTheList()
    {
        string file = Ui.CopyOfData("sample.gpx");
        using (MainForm form = Ui.StartMainForm())
        {
            form.OpenFile(file);
            // The recent entry now points at a file that no longer parses.
            File.WriteAllText(file, "not a GPX file");
            ToolStripMenuItem fileMenu = Ui.Get<ToolStripMenuItem>(form, "fileMenuItem");
            ToolStripItem entry = fileMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "1 " + file);

            Assert.Equal(gpx2img.Resources.error, Ui.Answer(DialogResult.OK, entry.PerformClick));
            // The failed entry leaves the recent list.
            Assert.DoesNotContain(fileMenu.DropDownItems.Cast<ToolStripItem>(), i => i.Text.EndsWith(file));
            // The title still names the file that was open before the failed attempt.
            Assert.Equal(StringTable.Get(308260879) + " - sample.gpx", form.Text);
        }
    }

    [Fact]
    public void TheFilterNarrowsBothListsAndClearFilterShowsAllRows()
    {
        using (MainForm form = Ui.StartMainForm())
        {
            form.OpenFile(Ui.CopyOfData("sample.gpx"));
            ObjectListView tracks = Ui.Get<ObjectListView>(form, "trackListView");
            ObjectListView waypoints = Ui.Get<ObjectListView>(form, "waypointListView");

            ToolStripTextBox filter = Ui.Get<ToolStripTextBox>(form, "filterTextBox");
            Assert.True(filter.Width >= 100, "the filter box is " + filter.Width + " px wide");

            // "RI" matches Ridge and River but not Road, so the match ignores case. No waypoint
            // name contains it.
            filter.Text = "RI";
            Assert.Equal(new[] { "Ridge trail", "River walk" }, tracks.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Empty(waypoints.Items);

            form.ClearFilterButton.PerformClick();
            Assert.Equal(3, tracks.Items.Count);
            Assert.Equal(4, waypoints.Items.Count);
        }
    }

    [Fact]
    public void DraggingTheOverviewRectangleScrollsTheMap()
    {
        using (MainForm form = Ui.StartMainForm())
        {
            form.OpenFile(Ui.CopyOfData("sample.gpx"));
            // Zoom 4 makes the map larger than its panel, so there is room to scroll.
            form.SetZoom(4f);
            MapView overview = Ui.Get<MapView>(form, "mapView");
            Panel mapPanel = Ui.Get<Panel>(form, "mapPanel");

            // The mouse handlers are called directly for a drag of 20 px right and 10 px down on
            // the overview.
            Ui.Call(overview, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Ui.Call(overview, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 25, 15, 0));
            Ui.Call(overview, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 25, 15, 0));

            // The overview drag is divided by its scale to give map pixels. AutoScrollPosition is
            // negative, hence the minus: at scale 0.25, a 20 px drag scrolls 80 px.
            Assert.Equal(20 / overview.scale, -mapPanel.AutoScrollPosition.X, 0);
            Assert.Equal(10 / overview.scale, -mapPanel.AutoScrollPosition.Y, 0);
        }
    }
}
