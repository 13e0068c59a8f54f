/*
 * Draws and hit-tests the loaded map. The track and waypoint dictionaries pair each model object
 * (key) with a drawn copy (value). Before painting or hit-testing, RescaleItems fits the copies to
 * the current size. Clicks test the copies but hand the keys to the context menu. Attach must run
 * before any click on a loaded map, since it sets the owner and creates the menu.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// The main map: draws the laid-out tracks and waypoints in their styles and icons,
/// and hands the items under a click to the map's context menu.
/// </summary>
sealed class MapSurface : MapPanel
{
    private MapContextMenu contextMenu;

    public MapSurface()
    {
        // Each paint clears to white and redraws everything, so double buffering keeps the map
        // from flickering.
        this.DoubleBuffered = true;
    }

    internal void Attach(MainForm mw)
    {
        this.SetOwner(mw);
        this.contextMenu = new MapContextMenu(mw);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        e.Graphics.Clear(Color.White);
        if (this.trackItems == null)
        {
            return;
        }
        this.RescaleItems(this.Width, this.Height);
        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        foreach (KeyValuePair<Track, Track> item in this.trackItems)
        {
            // The highlight flag lives on the model and is copied onto the drawn copy on every
            // paint.
            item.Value.ShowHighlight = item.Key.ShowHighlight;
            item.Value.Draw(e.Graphics);
        }
        // Waypoints are drawn after the tracks, so they sit on top of them.
        foreach (KeyValuePair<PointOfInterest, PointOfInterest> item in this.waypointItems)
        {
            item.Value.isHighlighted = item.Key.isHighlighted;
            item.Value.Draw(e.Graphics);
        }
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        // A true result from AddWaypointAt means the click placed a waypoint, so no hit-test or
        // menu follows.
        if (this.trackItems == null || this.GetOwner().AddWaypointAt(e.Location))
        {
            return;
        }
        this.RescaleItems(this.Width, this.Height);
        // Only Ctrl on its own counts; Ctrl held with Shift or Alt does not add to the selection.
        bool control = ModifierKeys == Keys.Control;
        this.contextMenu.ClearTracks();
        // A plain left click starts a new selection, while a right click keeps the current one.
        if (!control && e.Button == MouseButtons.Left)
        {
            this.contextMenu.ClearSelections();
        }
        foreach (KeyValuePair<Track, Track> item in this.trackItems)
        {
            if (item.Value.HitTest(e.Location))
            {
                this.contextMenu.AddTrackMenu(item.Key);
                if (control)
                {
                    this.contextMenu.SelectTrack(item.Key);
                }
            }
        }
        foreach (KeyValuePair<PointOfInterest, PointOfInterest> item in this.waypointItems)
        {
            if (item.Value.ContainsPoint(e.Location))
            {
                this.contextMenu.AddWaypointMenu(item.Key);
                if (control)
                {
                    this.contextMenu.SelectWaypoint(item.Key);
                }
            }
        }
        // The menu is shown even when nothing was hit.
        this.contextMenu.ShowContextMenu(this, e);
    }
}
