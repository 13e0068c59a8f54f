/*
 * Holds a GPX file's tracks and waypoints and converts between longitude/latitude and panel
 * pixels. LoadRoute records the items and coordinate bounds, and RescaleItems then projects every
 * track point and waypoint into screen copies stored as dictionary values. A layout-done flag
 * guards RescaleItems, so repeated calls do nothing until SetLayoutDone(false) is called. Both
 * conversions use one uniform scale, the smaller of the width and height ratios after the margins
 * are removed, which keeps the map's aspect ratio. Pixel offsets multiply the margin by
 * MainForm.getScale, so an owner must be set before any conversion.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System;
using System.Reflection;
using log4net;

class MapPanel : Panel
{
    #region [ Private Fields ]
    private IContainer components;
    /// <summary>
    /// Maps each source track to its projected copy; the value stays null until RescaleItems runs.
    /// </summary>
    internal Dictionary<Track, Track> trackItems;
    /// <summary>
    /// Maps each source waypoint to a copy whose location RescaleItems sets in pixels.
    /// </summary>
    internal Dictionary<PointOfInterest, PointOfInterest> waypointItems;
    internal float maxLon;
    internal float minLon;
    internal float maxLat;
    internal float minLat;
    internal ToolTip tooltip;
    internal Point lastMousePoint = new Point();
    private MainForm mw;
    private bool transform = false;
    private bool paintBackground = false;
    /// <summary>
    /// Pixels reserved on each side; it is subtracted twice from each dimension when the scale is
    /// computed.
    /// </summary>
    internal int margin = 24;
    internal log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    #endregion

    #region Constructors
    public MapPanel(MainForm mw)
    {
        this.InitializeComponent();
        this.mw = mw;
        this.tooltip = new ToolTip();
    }

    public MapPanel(Form f)
    {
        this.InitializeComponent();
        this.tooltip = new ToolTip();
    }

    public MapPanel()
    {
        this.InitializeComponent();
        this.tooltip = new ToolTip();
    }

    /// <summary>
    /// This constructor creates neither a tooltip nor an owner.
    /// </summary>
    public MapPanel(IContainer container)
    {
        container.Add(this);

        this.InitializeComponent();
    }

    #endregion

    #region [ Methods ]


    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }

    public bool IsLayoutDone()
    {
        return this.transform;
    }

    public void SetLayoutDone(bool transform)
    {
        this.transform = transform;
    }

    public bool NeedsRedraw()
    {
        return this.paintBackground;
    }

    public void SetNeedsRedraw(bool paint)
    {
        this.paintBackground = paint;
    }

    internal MainForm GetOwner()
    {
        return this.mw;
    }

    internal void SetOwner(MainForm mw)
    {
        this.mw = mw;
    }

    /// <summary>
    /// A null map clears the existing items but leaves the bounds and flags unchanged.
    /// </summary>
    public void LoadRoute(GpxFile map)
    {
        this.InitializeComponent();
        if (map == null)
        {
            if (this.trackItems != null)
                this.trackItems.Clear();
            if (this.waypointItems != null)
                this.waypointItems.Clear();
            return;
        }

        //initialize Pois
        this.waypointItems = new Dictionary<PointOfInterest, PointOfInterest>(map.Waypoints.Count);
        map.Waypoints.ForEach(poi => waypointItems.Add(poi, new PointOfInterest(poi)));

        //initialize Tracks
        this.trackItems = new Dictionary<Track, Track>(map.Tracks.Count);
        map.Tracks.ForEach(track => trackItems.Add(track, null));

        //initialize scale
        if (map.MaxLon == map.MinLon)
        {
            // Equal bounds would make the span zero and the scale infinite, so the range is
            // widened by 0.001 on each side; for example, a single point at longitude 10 gives
            // 9.999 to 10.001.
            this.maxLon = map.MaxLon + 0.001f;
            this.minLon = map.MinLon - 0.001f;
        }
        else
        {
            this.maxLon = map.MaxLon;
            this.minLon = map.MinLon;
        }
        if (map.MaxLat == map.MinLat)
        {
            this.maxLat = map.MaxLat + 0.001f;
            this.minLat = map.MinLat - 0.001f;
        }
        else
        {
            this.maxLat = map.MaxLat;
            this.minLat = map.MinLat;
        }

        // Clearing the flags makes the following RescaleItems call project the new data.
        this.SetNeedsRedraw(false);
        this.SetLayoutDone(false);
        this.RescaleItems(this.Width, this.Height);
    }

    /// <summary>
    /// Transform a point on the panel to map coordinates
    /// </summary>
    /// <param name="pf">point to transform (panel space)</param>
    /// <param name="width">width of the drawing area</param>
    /// <param name="height">height of the drawing area</param>
    /// <returns>longitude and latitude</returns>
    public PointF ScreenToWorld(PointF pf, int width, int height)
    {
        width -= margin * 2;
        height -= margin * 2;

        float scalew = width / (maxLon - minLon);
        float scaleh = height / (maxLat - minLat);
        // For example, a 648 by 448 panel minus two 24-pixel margins gives 600 by 400; spans of 2
        // and 1 degrees give 300 and 400 pixels per degree, and the scale is 300.
        float scale = Math.Min(scalew, scaleh);

        return new PointF((pf.X - margin * this.mw.getScale()) / scale + minLon,
            maxLat + (margin * this.mw.getScale() - pf.Y) / scale);
    }

    internal void RescaleItems(int width, int height)
    {
        if (!IsLayoutDone())
        {
            this.log.Debug("Resizing or laoding...");
            width -= margin * 2;
            height -= margin * 2;

            float scalew = width / (maxLon - minLon);
            float scaleh = height / (maxLat - minLat);
            float scale = Math.Min(scalew, scaleh);

            List<PointF> list;
            Track[] tracklist = new Track[trackItems.Count];
            // The keys are copied first so the loop can replace each value while it iterates the
            // copy rather than the live key collection.
            trackItems.Keys.CopyTo(tracklist, 0);
            foreach (Track track in tracklist)
            {
                list = new List<PointF>();
                foreach (PointF pp in track.Trackpoints)
                {
                    list.Add(new PointF((pp.X - minLon) * scale + margin * this.mw.getScale(),
                       (maxLat - pp.Y) * scale + margin * this.mw.getScale()));
                }

                // A new Track holding pixel points is stored; the source track keeps its
                // geographic points.
                Track t = new Track(track.TrackName, track.TrackType, list, null);

                trackItems[track] = t;
            }

            PointF p;
            foreach (PointOfInterest poi in waypointItems.Keys)
            {
                p = poi.PoiLocation;
                // Waypoint positions are shifted up and left by margin / 2, which is 12 pixels
                // with the default margin.
                waypointItems[poi].SetLocation((p.X - minLon) * scale + margin * this.mw.getScale() - margin / 2,
                       (maxLat - p.Y) * scale + margin * this.mw.getScale() - margin / 2);
            }

            // Done transfroming
            this.SetLayoutDone(true);
        }
    }

    /// <summary>
    /// Latitude is subtracted from maxLat because panel y grows downward; for example, with minLon
    /// 10, maxLat 50, scale 300 and getScale 1, the point (10.5, 49.5) maps to (174, 174).
    /// </summary>
    public PointF WorldToScreen(PointF pf, int width, int height)
    {
        width -= margin * 2;
        height -= margin * 2;

        float scalew = width / (maxLon - minLon);
        float scaleh = height / (maxLat - minLat);
        float scale = Math.Min(scalew, scaleh);

        return new PointF((pf.X - minLon) * scale + margin * this.mw.getScale(), (maxLat - pf.Y) * scale + margin * this.mw.getScale());
    }

    internal void SetTrackName(Track track, string name)
    {
        // Throws KeyNotFoundException for a track that was never loaded, and
        // NullReferenceException if RescaleItems has not yet filled the value.
        this.trackItems[track].TrackName = name;
    }

    internal void SetTrackType(Track track, int type)
    {
        this.trackItems[track].TrackType = type;
    }

    internal Point GetWaypointLocation(PointOfInterest poi)
    {
        // Returns the projected pixel location of the waypoint's copy, not its geographic
        // position.
        return this.waypointItems[poi].Location;
    }
    #endregion
}
