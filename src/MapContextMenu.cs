/*
 * Decides what happens when the map is clicked over tracks and points of interest. The owner
 * records the items under the mouse through AddTrackMenu and AddWaypointMenu, each of which also
 * adds a submenu tagged with its item. The owner marks selections through SelectTrack and
 * SelectWaypoint. ShowContextMenu then chooses between a bulk menu, the prepared menu and a
 * single-item action, based on these lists and the mouse button. Handlers read the item back from
 * the sender's Tag and forward it to MainForm. ClearTracks resets the hit lists and the menu
 * items, but only ClearSelections resets the selections, so callers must clear each one as needed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

sealed class MapContextMenu : ContextMenuStrip
{
    #region [ Private Fields ]
    /// <summary>
    /// Hit lists: one entry per Add...Menu call, with no duplicate filtering; ShowContextMenu uses
    /// their counts to detect a single hit.
    /// </summary>
    private List<Track> track;
    private List<PointOfInterest> poi;
    /// <summary>
    /// Selection lists, kept free of duplicates by SelectTrack and SelectWaypoint; more than one
    /// entry switches a right click to the bulk menu.
    /// </summary>
    private List<Track> tracksel;
    private List<PointOfInterest> poisel;
    private MainForm mw;
    #endregion

    public MapContextMenu(MainForm mw)
    {
        this.ShowImageMargin = true;
        this.mw = mw;
        this.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.track = new List<Track>();
        this.poi = new List<PointOfInterest>();
        this.tracksel = new List<Track>();
        this.poisel = new List<PointOfInterest>();
    }

    /// <summary>
    /// Adds a top-level item named after the track with two subitems; the track is stored in every
    /// Tag so the shared handlers know which track was chosen.
    /// </summary>
    public void AddTrackMenu(Track t)
    {
        this.track.Add(t);
        ToolStripMenuItem tool = new ToolStripMenuItem(t.TrackName);
        ((ToolStripDropDownMenu)tool.DropDown).ShowImageMargin = false;
        tool.ToolTipText = "Highlight this track";
        ToolStripItem sub;
        sub = tool.DropDownItems.Add("Highlight this track", null, this.toggleTracks);
        sub.Tag = t;
        sub = tool.DropDownItems.Add("Goto this track", null, this.findTracks);
        sub.Tag = t;
        this.Items.Add(tool);
        tool.Tag = t;
    }

    public void SelectTrack(Track t)
    {
        if (!(this.tracksel.Contains(t)))
        {
            this.tracksel.Add(t);
        }
    }

    /// <summary>
    /// Highlight handler, which hands the tagged track to findTrackOnList with true.
    /// </summary>
    private void toggleTracks(object sender, System.EventArgs e)
    {
        ToolStripItem item = (ToolStripItem)sender;
        Track t = (Track)item.Tag;
        this.mw.findTrackOnList(t, true);
    }

    /// <summary>
    /// Goto handler, which hands the tagged track to displayTrackOnImage with true.
    /// </summary>
    private void findTracks(object sender, System.EventArgs e)
    {
        ToolStripItem item = (ToolStripItem)sender;
        Track t = (Track)item.Tag;
        this.mw.displayTrackOnImage(t, true);
    }

    /// <summary>
    /// With more than one selected track the user is asked first: No cancels, Yes passes false
    /// instead of true for every track. For example, with three selected tracks and Yes,
    /// displayTrackOnImage is called three times with false; with one track there is no prompt, and
    /// with none nothing happens.
    /// </summary>
    private void highlightAllTracks(object sender, System.EventArgs e)
    {
        bool flag = true;
        if (this.tracksel.Count > 1)
        {
            DialogResult dr = MessageBox.Show("Adjust all " + this.tracksel.Count + " tracks selected individually?", "Track alterations", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
            {
                return;
            }
            flag = false;
        }

        foreach (Track t in this.tracksel)
        {
            this.mw.displayTrackOnImage(t, flag);
        }
    }

    /// <summary>
    /// Mirrors AddTrackMenu for a point of interest, and also shows the point's image on the
    /// top-level item.
    /// </summary>
    public void AddWaypointMenu(PointOfInterest p)
    {
        this.poi.Add(p);
        ToolStripMenuItem tool = new ToolStripMenuItem(p.PoiName, p.Image);
        ((ToolStripDropDownMenu)tool.DropDown).ShowImageMargin = false;
        tool.ToolTipText = "Highlight this poi";
        ToolStripItem sub;
        sub = tool.DropDownItems.Add("Highlight this poi", null, this.togglePois);
        sub.Tag = p;
        sub = tool.DropDownItems.Add("Goto this poi", null, this.findPois);
        sub.Tag = p;
        this.Items.Add(tool);
        tool.Tag = p;

    }

    public void SelectWaypoint(PointOfInterest p)
    {
        if (!(this.poisel.Contains(p)))
        {
            this.poisel.Add(p);
        }
    }

    private void togglePois(object sender, System.EventArgs e)
    {
        ToolStripItem item = (ToolStripItem)sender;
        PointOfInterest p = (PointOfInterest)item.Tag;
        this.mw.findPoiOnList(p, true);
    }

    private void findPois(object sender, System.EventArgs e)
    {
        ToolStripItem item = (ToolStripItem)sender;
        PointOfInterest p = (PointOfInterest)item.Tag;
        this.mw.displayPoiOnImage(p, true);
    }

    /// <summary>
    /// Same flow as highlightAllTracks, applied to the selected points of interest.
    /// </summary>
    private void highlightAllPois(object sender, System.EventArgs e)
    {
        bool flag = true;
        if (this.poisel.Count > 1)
        {
            DialogResult dr = MessageBox.Show("Adjust all " + this.poisel.Count + " POIs selected individually?", "Track alterations", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
            {
                return;
            }
            flag = false;
        }

        foreach (PointOfInterest p in this.poisel)
        {
            this.mw.displayPoiOnImage(p, flag);
        }
    }

    /// <summary>
    /// Resets the menu items and both hit lists but leaves the selections in place.
    /// </summary>
    public void ClearTracks()
    {
        this.Items.Clear();
        this.track.Clear();
        this.poi.Clear();
    }

    public void ClearSelections()
    {
        this.poisel.Clear();
        this.tracksel.Clear();
    }

    /// <summary>
    /// Checks run in priority order: several selected tracks on a right click, then several
    /// selected points of interest on a right click, then more than one prepared menu item on any
    /// button, then exactly one hit track, then exactly one hit point. For example, two hit tracks
    /// and no selection give Items.Count 2, so the prepared menu opens even on a left click.
    /// </summary>
    internal void ShowContextMenu(MapSurface imagepanel, MouseEventArgs e)
    {
        if (this.tracksel.Count > 1 && e.Button == MouseButtons.Right)
        {
            // Replaces the per-item entries with one bulk action; the hit lists still keep their
            // entries.
            this.Items.Clear();
            ToolStripMenuItem highlightAll = new ToolStripMenuItem("Highlight all selected tracks", null, this.highlightAllTracks);
            this.Items.Add(highlightAll);
            this.Show(imagepanel, e.Location);
        }
        else if (this.poisel.Count > 1 && e.Button == MouseButtons.Right)
        {
            this.Items.Clear();
            ToolStripMenuItem highlightAll = new ToolStripMenuItem("Highlight all selected POIs", null, this.highlightAllPois);
            this.Items.Add(highlightAll);
            this.Show(imagepanel, e.Location);
        }
        else if (this.Items.Count > 1)
        {
            this.Show(imagepanel, e.Location);
        }
        else if (this.track.Count == 1)
        {
            // Reached with at most one menu item, so the single prepared submenu is bypassed in
            // favor of a temporary menu or a direct action.
            Track t = this.track[0];
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip context = new ContextMenuStrip();
                context.RenderMode = ToolStripRenderMode.System;
                context.ShowImageMargin = false;
                ToolStripItem sub;
                // The highlight entry is offered only while the track is not already highlighted.
                if (!t.ShowHighlight)
                {
                    sub = context.Items.Add("Highlight this track", null, this.toggleTracks);
                    sub.Tag = t;
                }
                sub = context.Items.Add("Goto this track", null, this.findTracks);
                sub.Tag = t;
                // The temporary menu is disposed after it closes; BeginInvoke delays Dispose until
                // the Closed event has finished.
                context.Closed += (sender, args) => this.mw.BeginInvoke(new System.Action(context.Dispose));
                context.Show(imagepanel, e.Location);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // The comparison is exact, so Ctrl together with Shift or Alt falls through to the
                // plain-click branch; a Ctrl-click toggles the highlight, while a plain click
                // calls findTrackOnList with true as its third argument.
                if (ModifierKeys == Keys.Control)
                {
                    if (!t.ShowHighlight)
                    {
                        this.mw.findTrackOnList(t, true, false);
                    }
                    else
                    {
                        this.mw.unHighlightTrack(t);
                    }
                }
                else
                {
                    this.mw.findTrackOnList(t, true, true);
                }
            }
        }
        else if (this.poi.Count == 1)
        {
            // Same single-item handling for a point of interest, using its isHighlighted flag.
            PointOfInterest p = this.poi[0];
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip context = new ContextMenuStrip();
                context.RenderMode = ToolStripRenderMode.System;
                context.ShowImageMargin = false;
                ToolStripItem sub;
                if (!p.isHighlighted)
                {
                    sub = context.Items.Add("Highlight this poi", null, this.togglePois);
                    sub.Tag = p;
                }
                sub = context.Items.Add("Goto this poi", null, this.findPois);
                sub.Tag = p;
                context.Closed += (sender, args) => this.mw.BeginInvoke(new System.Action(context.Dispose));
                context.Show(imagepanel, e.Location);
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (ModifierKeys == Keys.Control)
                {
                    if (!p.isHighlighted)
                    {
                        this.mw.findPoiOnList(p, true, false);
                    }
                    else
                    {
                        this.mw.unHighlightPoi(p);
                    }
                }
                else
                {
                    this.mw.findPoiOnList(p, true, true);
                }
            }
        }
    }
}
