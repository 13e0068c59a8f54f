/*
 * Drives MainForm through its handlers on a copy of sample.gpx. The tests check the map's items
 * and the list rows, then reopen the saved file with GpxFile to check what reached disk. Handlers
 * are called by name with a null sender and empty event args, and rows are picked by selecting the
 * list item whose model matches.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Xunit;

public class EditTests
{
    private static void Select(ObjectListView list, Func<object, bool> which)
    {
        // Clearing first leaves only one row selected; First throws if no row's model matches,
        // which fails the test.
        list.SelectedItems.Clear();
        list.Items.Cast<ListViewItem>().First(i => which(i.Tag)).Selected = true;
    }

    private static void Press(MainForm form, string handler)
    {
        Ui.Call(form, handler, null, EventArgs.Empty);
    }

    [Fact]
    public void RenamedRetypedAndRemovedTracksAreSavedAndOpenAgain()
    {
        string file = Ui.CopyOfData("sample.gpx");
        using (MainForm form = Ui.StartMainForm())
        {
            form.OpenFile(file);
            ObjectListView tracks = Ui.Get<ObjectListView>(form, "trackListView");
            MapSurface map = Ui.Get<MapSurface>(form, "mapSurface");

            Select(tracks, t => ((Track)t).TrackName == "Ridge trail");
            Ui.Get<TextBox>(form, "trackNameTextBox").Text = "Summit trail";
            Press(form, "ApplyTrackButton_Click");
            Select(tracks, t => ((Track)t).TrackName == "Road home");
            Ui.Get<ComboBox>(form, "symbolComboBox").SelectedItem = 31;
            Press(form, "ApplyTrackButton_Click");
            Select(tracks, t => ((Track)t).TrackName == "River walk");
            Press(form, "RemoveTrackButton_Click");

            // The rename shows on the map's drawn copies, and the removed track is gone from them.
            Assert.Equal(new[] { "Summit trail", "Road home" }, map.trackItems.Values.Select(t => t.TrackName));
            Assert.Equal("River", tracks.Items[1].SubItems[1].Text);
            Press(form, "SaveMenuItem_Click");
        }

        GpxFile reopened = new GpxFile(file);
        Assert.Equal(new[] { "Summit trail", "Road home" }, reopened.Tracks.Select(t => t.TrackName));
        // Renaming leaves Summit trail's type as read from the file, while Road home carries the
        // 31 picked above.
        Assert.Equal(new[] { 22, 31 }, reopened.Tracks.Select(t => t.TrackType));
    }

    [Fact]
    public void AddedEditedAndRemovedWaypointsAreSavedAndOpenAgain()
    {
        string file = Ui.CopyOfData("sample.gpx");
        using (MainForm form = Ui.StartMainForm())
        {
            form.OpenFile(file);
            Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
            ObjectListView waypoints = Ui.Get<ObjectListView>(form, "waypointListView");
            MapSurface map = Ui.Get<MapSurface>(form, "mapSurface");
            PointOfInterest castle = map.waypointItems.Keys.First(p => p.PoiName == "Castle");

            Ui.Get<TextBox>(form, "waypointNameTextBox").Text = "Spring";
            Ui.Get<ComboBox>(form, "waypointSymbolComboBox").SelectedItem = "menu/wiki/wiki-icon-flat.ico";
            Ui.Get<TextBox>(form, "elevationTextBox").Text = "512";
            Ui.Get<TextBox>(form, "commentTextBox").Text = "fresh water";
            Ui.Get<TextBox>(form, "descriptionTextBox").Text = "below the rock";
            Ui.Get<CheckBox>(form, "timeCheckBox").Checked = true;
            Ui.Get<DateTimePicker>(form, "datePicker").Value = new DateTime(2024, 6, 2);
            Ui.Get<DateTimePicker>(form, "timePicker").Value = new DateTime(2024, 1, 1, 8, 30, 0);
            // This only starts adding; the map click below creates the waypoint, using the fields
            // just filled in.
            Press(form, "AddWaypointButton_Click");
            // a click where Castle (8.010, 47.010) lies places the new waypoint there
            Ui.Call(map, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, map.GetWaypointLocation(castle).X + 12, map.GetWaypointLocation(castle).Y + 12, 0));

            Select(waypoints, p => ((PointOfInterest)p).PoiName == "Compass");
            Ui.Get<TextBox>(form, "waypointNameTextBox").Text = "North";
            Ui.Get<TextBox>(form, "commentTextBox").Text = "edited";
            Press(form, "ApplyWaypointButton_Click");
            Select(waypoints, p => ((PointOfInterest)p).PoiName == "Plain");
            Press(form, "RemoveWaypointButton_Click");

            // The four are Castle, North, Wiki and Spring: removing Plain offsets adding Spring.
            Assert.Equal(4, map.waypointItems.Count);
            Press(form, "SaveMenuItem_Click");

            // closing the file ends "Add on map": a click then adds nothing
            Press(form, "AddWaypointButton_Click");
            Press(form, "CloseMenuItem_Click");
            Ui.Call(map, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            Assert.False(Ui.Get<Label>(form, "addWaypointHintLabel").Visible);
        }

        GpxFile reopened = new GpxFile(file);
        // The new waypoint is appended after the ones read from the file.
        Assert.Equal(new[] { "Castle", "North", "Wiki", "Spring" }, reopened.Waypoints.Select(p => p.PoiName));
        Assert.Equal("edited", reopened.Waypoints[1].Comment);
        PointOfInterest spring = reopened.Waypoints[3];
        Assert.Equal(8.010f, spring.PoiLocation.X, 3);
        Assert.Equal(47.010f, spring.PoiLocation.Y, 3);
        // The saved time takes its day from datePicker and only the clock time from timePicker,
        // whose own day is dropped, and it is written with a trailing Z.
        Assert.Equal(new[] { "menu/wiki/wiki-icon-flat.ico", "512", "fresh water", "below the rock", "2024-06-02T08:30:00Z" },
            new[] { spring.PoiType, spring.Elevation, spring.Comment, spring.Description, spring.Time });
    }

    [Fact]
    public void ClosingWithUnsavedChangesOffersToSaveThem()
    {
        string file = Ui.CopyOfData("sample.gpx");
        using (MainForm form = Ui.StartMainForm())
        {
            form.OpenFile(file);
            Select(Ui.Get<ObjectListView>(form, "trackListView"), t => ((Track)t).TrackName == "Road home");
            Ui.Get<TextBox>(form, "trackNameTextBox").Text = "Way back";
            Press(form, "ApplyTrackButton_Click");

            // With Cancel, the form keeps the file open and the copy on disk still lacks the
            // rename; the string Ui.Answer returns must be "gpx2img".
            Assert.Equal("gpx2img", Ui.Answer(DialogResult.Cancel, form.CloseButton.PerformClick));
            Assert.EndsWith("sample.gpx", form.Text);
            Assert.DoesNotContain(new GpxFile(file).Tracks, t => t.TrackName == "Way back");

            // With Yes, the change is saved before the file closes, and the title changes to the
            // StringTable text checked here.
            Assert.Equal("gpx2img", Ui.Answer(DialogResult.Yes, form.CloseButton.PerformClick));
            Assert.Equal(StringTable.Get(308260879), form.Text);
            Assert.Contains(new GpxFile(file).Tracks, t => t.TrackName == "Way back");
        }
    }
}
