/*
 * Draws every track and waypoint scaled into a small overview panel, plus a red rectangle marking
 * the region the owning form currently shows. ZoomToRegion converts that region into panel
 * coordinates through scale. Dragging the rectangle, or clicking outside it, moves the viewport
 * and reports the new origin to the owner's position, divided by scale. Capture and lastMousePoint
 * carry drag state from mouse down through moves to mouse up.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

sealed class MapView : MapPanel
{
    /// <summary>
    /// Ratio of panel size to full image size, set by ZoomToRegion and used to map between panel
    /// pixels and image coordinates.
    /// </summary>
    internal float scale;

    /// <summary>
    /// This private flag hides the inherited Control.Capture property; it records a drag begun
    /// inside the viewport and is cleared on any button release.
    /// </summary>
    private bool Capture;
    private Rectangle _zoom_range;

    public MapView(MainForm owner)
        : base(owner)
    {
        margin = 4;
    }

    public Rectangle GetViewport()
    {
        return _zoom_range;
    }

    public void SetViewport(Rectangle zoomRect)
    {
        _zoom_range = zoomRect;
    }

   
    public void ZoomToRegion(int parentX, int parentY, int parentW, int parentH, Size displayImageSize)
    {
        // get the ratios between the width and height of this box and the image we are displaying
        float w_ratio = Size.Width / (float)displayImageSize.Width;
        float h_ratio = Size.Height / (float)displayImageSize.Height;

        // The smaller ratio makes the whole image fit both ways. A 200x150 panel showing a
        // 1000x500 image gives 0.2 and 0.3, so scale is 0.2 and a 500-wide parent view becomes a
        // 100-wide rectangle.
        scale = Math.Min(w_ratio, h_ratio);

        // When the parent area is larger than the image in both directions, no scrollbars are
        // assumed; otherwise their thickness is taken off both width and height before scaling.
        if (parentW > displayImageSize.Width && parentH > displayImageSize.Height)
        {
            SetViewport(new Rectangle((int)(parentX * scale), (int)(parentY * scale), (int)(parentW * scale), (int)(parentH * scale)));
        }
        else
        {
            int scrollbarWidth = SystemInformation.VerticalScrollBarWidth;
            int scrollbarHeight = SystemInformation.HorizontalScrollBarHeight;
            SetViewport(new Rectangle((int)(parentX * scale), (int)(parentY * scale), (int)((parentW - scrollbarWidth) * scale), (int)((parentH - scrollbarHeight) * scale)));
        }
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        // wait for init
        if (waypointItems != null && !NeedsRedraw())
        {
            // Runs on every paint with the current size, so item positions follow panel resizing.
            RescaleItems(Width, Height);

            // set up for draw anti aliasing - otherwise we get jagged lines on bitmaps
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // clear screen
            e.Graphics.Clear(Color.White);

            // draw track
            foreach (Track track in trackItems.Values)
            {
                track.Draw(e.Graphics);
            }

            // setup waypoint marker
            using (SolidBrush waypointBrush = new SolidBrush(Color.Black))
            {
                // draw each waypoint marker
                foreach (PointOfInterest poi in waypointItems.Values)
                {
                    // Each waypoint is a 4x4 dot whose top-left corner sits at the item's
                    // location.
                    e.Graphics.FillEllipse(waypointBrush, poi.Location.X, poi.Location.Y, 4, 4);
                }
            }

            // get rectangle that we are hilighting
            Rectangle hilightRect = GetViewport();

            // setup pen to draw it
            using (Pen redPen = new Pen(Color.Red, 2))
            {
                // draw it!
                e.Graphics.DrawRectangle(redPen, hilightRect);
            }
        }
        else
        {// nothing loaded - clear screen
            e.Graphics.Clear(Color.White);
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {            
        Rectangle imgRect = GetViewport();
        if (imgRect.Contains(e.Location))
        {
            if (Capture)
            {
                Point mousePos = e.Location;
                this.Cursor = CursorLoader.GetPanCursor();
                Rectangle source = GetViewport();
                // calc new point
                Point p = new Point(source.X + (mousePos.X - lastMousePoint.X), GetViewport().Y + (mousePos.Y - lastMousePoint.Y));
                // bounds checking
                if (p.X < 0)
                    p.X = 0;
                if (p.Y < 0)
                    p.Y = 0;
                // The rectangle may overhang the right or bottom edge by at most 3 pixels, and
                // never the left or top.
                if (p.X + GetViewport().Width - 3 > Width)
                    p.X = Width - GetViewport().Width + 3;
                if (p.Y + GetViewport().Height - 3 > Height)
                    p.Y = Height - GetViewport().Height + 3;

                SetViewport(new Rectangle(p.X, p.Y, GetViewport().Width, GetViewport().Height));
                Invalidate();

                // Dividing by scale turns panel pixels back into image coordinates, so 40 at scale
                // 0.2 reports 200.
                GetOwner().position(p.X / scale, p.Y / scale);
                lastMousePoint = mousePos;
            }
            else
                this.Cursor = CursorLoader.GetCrosshairCursor();
        }
        else
            this.Cursor = System.Windows.Forms.Cursors.Default;
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);

        Rectangle imgRect = GetViewport();
        // A click outside the viewport centres the rectangle on the click point, so a 100-wide
        // viewport clicked at x 150 moves to x 100, before the same clamp as dragging.
        if (!imgRect.Contains(e.Location))
        {
            Point clickPoint = e.Location;
            Point p = new Point(clickPoint.X - GetViewport().Width / 2, e.Location.Y - GetViewport().Height / 2);
            // bounds checking, as when dragging
            p.X = Math.Min(Math.Max(p.X, 0), Width - GetViewport().Width + 3);
            p.Y = Math.Min(Math.Max(p.Y, 0), Height - GetViewport().Height + 3);

            SetViewport(new Rectangle(p.X, p.Y, GetViewport().Width, GetViewport().Height));
            Invalidate();

            GetOwner().position(p.X/scale, p.Y/scale);
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Only a left press inside the rectangle starts a drag.
        if (((GetViewport().Contains(e.Location)) && (e.Button == MouseButtons.Left)))
        {
            this.Cursor = CursorLoader.GetPanCursor();
            lastMousePoint = e.Location;
            Capture = true;
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        this.Cursor = CursorLoader.GetCrosshairCursor();
        // Any button release ends the drag, even one that started outside the rectangle.
        Capture = false;
    }
}
