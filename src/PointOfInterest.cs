/*
 * Represents a map marker. It pairs a geographic location and text fields with an icon image, a
 * pixel position and a hit rectangle used for drawing and mouse tests. The icon is chosen from
 * IconCatalog by type, and the rectangle is rebuilt from the pixel position and icon size whenever
 * SetLocation runs.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

internal sealed class PointOfInterest
{
    private string type;
    private PointF location;
    private string name;
    private string description;
    private string comment;
    private string elevation;
    private string time;
    private Point PixelLocation;
    private Image image;
    private Rectangle iconArea;
    private bool highlighted;

    public PointOfInterest(string name, string type, PointF loc)
    {
        this.name = name;
        this.type = type;
        this.location = loc;
        this.description = string.Empty;
        this.comment = string.Empty;
        this.elevation = string.Empty;
        this.time = string.Empty;

        // The image must be set first, because the hit rectangle below takes its size.
        setImage(type);

        // Truncation goes toward zero: (12.7, -3.2) becomes (12, -3).
        this.PixelLocation = Point.Truncate(loc);
        this.iconArea = new Rectangle(this.PixelLocation, this.Image.Size);
    }


    public PointOfInterest(PointOfInterest poi)
    {
        this.name = poi.name;
        this.type = poi.type;
        this.location = poi.location;
        this.description = poi.description;
        this.comment = poi.comment;
        this.elevation = poi.elevation;
        this.time = poi.time;

        // The icon is looked up again from the type rather than taken from poi, and the highlight
        // flag is not copied, so the copy starts unhighlighted.
        this.setImage(poi.type);
        this.SetLocation(poi.location.X, poi.location.Y);
    }

    public void SetLocation(float X, float Y)
    {
        // Only the pixel position and hit rectangle change here; PoiLocation keeps its value.
        this.PixelLocation = Point.Truncate(new PointF(X, Y));
        this.iconArea = new Rectangle(this.PixelLocation, this.Image.Size);
    }
    private void setImage(string poiType)
    {
        // A type missing from IconIndex gets the placeholder icon instead of causing a failed
        // lookup.
        if (IconCatalog.IconIndex.ContainsKey(poiType))
        {
            this.Image = IconCatalog.IconList.Images[poiType];
        }
        else
        {
            this.Image = IconCatalog.PlaceholderImage;
        }
    }

    public void Draw(Graphics g)
    {
        if (isHighlighted == true)
        {
            using (SolidBrush highlightBrush = new SolidBrush(Color.Magenta))
            {
                // The fill is 2 pixels larger on every side and is drawn before the icon, leaving
                // a magenta border; an area of 16×16 at (10,10) fills 20×20 at (8,8).
                g.FillRectangle(highlightBrush, area.X - 2, area.Y - 2, area.Width + 4, area.Height + 4);
            }
        }
        g.DrawImage(this.Image, this.area);
    }

    internal bool ContainsPoint(Point cursorPixelPoint)
    {
        // Rectangle.Contains counts the left and top edges as inside but not the right and bottom
        // edges.
        return this.area.Contains(cursorPixelPoint);
    }

    public Bitmap CreateMatchingBitmap(Image bitmap)
    {
        int Width = bitmap.Width, Height = bitmap.Height;
        // Only size and pixel format are taken from the source; the new bitmap is blank.
        Bitmap newBitmap = new Bitmap(Width, Height, bitmap.PixelFormat);

        return newBitmap;
    }

    public string PoiType
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
            // The hit rectangle is not resized here and keeps the old icon's size until
            // SetLocation runs.
            setImage(value);
        }
    }

    public PointF PoiLocation
    {
        get { return location; }
        set { location = value; }
    }

    public Point Location
    {
        get { return PixelLocation; }
        // Setting Location does not move the hit rectangle; SetLocation updates both.
        set { PixelLocation = value; }
    }

    public Image Image
    {
        get { return image; }
        set { image = value; }
    }
    public string PoiName
    {
        get { return name; }
        set { name = value; }
    }
    public string Comment
    {
        get { return comment; }
        set { comment = value; }
    }
    public string Elevation
    {
        get { return elevation; }
        set { elevation = value; }
    }
    public string Description
    {
        get { return description; }
        set { description = value; }
    }
    public string Time
    {
        get { return time; }
        set { time = value; }
    }
    public Rectangle area
    {
        get { return iconArea; }
        set { iconArea = value; }
    }
    public bool isHighlighted
    {
        get { return highlighted; }
        set { highlighted = value; }
    }
}
