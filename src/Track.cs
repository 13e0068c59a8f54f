/*
 * Stores one named, typed line of points, with a GraphicsPath and a bounding box built from those
 * points. It draws and hit-tests that path using pens chosen by the track type. Setting the name
 * or the type while an Owner is set reports the change to that owner and marks it changed. The
 * report passes the old name, the point count and the first point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

internal sealed class Track
{
	private List<PointF> trackpoints;

	internal GpxFile Owner;

	internal string trackName;

	private int trackType;

	public bool ShowHighlight;

	private GraphicsPath path;

	internal RectangleF Bounds;

	public List<PointF> Trackpoints
	{
		get
		{
			return this.trackpoints;
		}
		set
		{
			this.trackpoints = value;
		}
	}

	public string TrackName
	{
		get
		{
			return this.trackName;
		}
		set
		{
			if (this.Owner != null)
			{
				// Needs at least one trackpoint, since it reads trackpoints[0].
				this.Owner.RenameTrack(this.trackName, value, this.trackpoints.Count, this.trackpoints[0]);
				this.Owner.Changed = true;
			}
			this.trackName = value;
		}
	}

	public int TrackType
	{
		get
		{
			return this.trackType;
		}
		set
		{
			if (this.Owner != null)
			{
				this.Owner.SetTrackType(this.trackName, value, this.trackpoints.Count, this.trackpoints[0]);
				this.Owner.Changed = true;
			}
			this.trackType = value;
		}
	}

	public Track(string name, int type, List<PointF> locs, GpxFile owner)
	{
		// Owner is assigned last in every constructor. This keeps the setters from calling the
		// owner while trackpoints is still null.
		this.TrackName = name;
		this.TrackType = type;
		this.trackpoints = new List<PointF>();
		this.trackpoints.AddRange(locs);
		this.BuildPath();
		this.Owner = owner;
	}

	public Track(string name, int type, List<PointF> locs, bool mark, GpxFile owner)
	{
		this.TrackName = name;
		this.TrackType = type;
		this.trackpoints = new List<PointF>();
		this.trackpoints.AddRange(locs);
		this.BuildPath();
		this.ShowHighlight = mark;
		this.Owner = owner;
	}

	/// <summary>
	/// Copies the name, type and points but not Owner or ShowHighlight. The rebuilt path is widened
	/// by the first pen and flattened, so it holds the stroke's outline rather than the center
	/// line.
	/// </summary>
	public Track(Track t)
	{
		this.TrackName = t.TrackName;
		this.TrackType = t.TrackType;
		this.trackpoints = new List<PointF>();
		this.trackpoints.AddRange(t.trackpoints);
		this.Bounds = t.Bounds;
		this.BuildPath();
		List<Pen> pens = PathSymbols.GetPens(this.TrackType);
		this.path.Widen(pens[0]);
		this.path.Flatten();
		foreach (Pen pen in pens)
		{
			pen.Dispose();
		}
	}

	private void BuildPath()
	{
		this.path = new GraphicsPath();
		// With zero or one point, the path stays empty and Bounds is an empty rectangle.
		if (this.Trackpoints.Count > 1)
		{
			this.path.AddLines(this.Trackpoints.ToArray());
		}
		this.Bounds = this.path.GetBounds();
	}

	public void Draw(System.Drawing.Graphics gfx)
	{
		List<Pen> list = PathSymbols.GetPens(this.TrackType);
		if (this.ShowHighlight)
		{
			// The magenta stroke is 2 wider than the first pen and is drawn first, so it shows as
			// a rim around the normal strokes.
			using (Pen pen = new Pen(Color.Magenta, list[0].Width + 2f))
			{
				gfx.DrawPath(pen, this.path);
			}
		}
		foreach (Pen pen2 in list)
		{
			gfx.DrawPath(pen2, this.path);
			// GetPens gives new pens on each call, so they are disposed right after drawing.
			pen2.Dispose();
		}
	}

	public bool HitTest(Point p)
	{
		List<Pen> list = PathSymbols.GetPens(this.TrackType);
		bool result = false;
		// A hit means the point lies on the stroke drawn by the first pen, at that pen's width.
		if (this.path.IsOutlineVisible(p, list[0]))
		{
			result = true;
		}
		foreach (Pen pen in list)
		{
			pen.Dispose();
		}
		return result;
	}

	public void ReleasePath()
	{
		// After this, the path is gone, so Draw and HitTest can't be used until BuildPath runs
		// again.
		this.path.Dispose();
	}
}
