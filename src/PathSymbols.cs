/*
 * Maps numeric path ids to a preview image, a display name and a list of GDI+ pens for drawing a
 * path. A static constructor cuts one bitmap strip into 21 frames and pairs them with names from
 * StringTable under fixed ids. The lookup methods then branch on the pathType user setting. One
 * mode uses these tables, the other uses the Routes collection's own objects, and an unknown id or
 * mode falls back to a fixed image, name or magenta pen. GetPens compares names against the same
 * StringTable keys the constructor stores, so the two must change together.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

internal sealed class PathSymbols
{
    /// <summary>
    /// SymbolImages and SymbolNames are filled together with the same keys; GetPens checks only
    /// SymbolNames before styling, so an id added to one table must be added to the other.
    /// </summary>
    public static Dictionary<int, Image> SymbolImages;
    public static Dictionary<int, string> SymbolNames;

    /// <summary>
    /// Route-mode counterpart of the symbol tables: each ImageState supplies its own image, size
    /// text and pens. It is created empty here.
    /// </summary>
    public static SortedDictionary<int, ImageState> Routes;

    /// <summary>
    /// Returned by GetSymbolImage for any unknown id and for any unrecognised pathType.
    /// </summary>
    public static Bitmap FallbackImage;

    static PathSymbols()
    {
        // ImageSize must be set before AddStrip, which cuts the strip into frames of exactly 6×70
        // pixels; the strip must be 70 pixels high and at least 126 pixels wide (21 frames) for
        // the indexing below to succeed.
        ImageList strip = new ImageList();
        strip.ImageSize = new Size(6, 70);
        strip.Images.AddStrip(ImageResources.GetBitmap101());

        FallbackImage = ImageResources.GetBitmap032();

        SymbolImages = new Dictionary<int, Image>();
        SymbolNames = new Dictionary<int, string>();
        Routes = new SortedDictionary<int, ImageState>();

        // Frames are taken in strip order while the ids skip values (1, 2, 3, 5, 6, 8 …), so frame
        // 3 belongs to id 5, and inserting an id in the middle shifts every later frame.
        int index = 0;
        SymbolImages.Add(1, strip.Images[index]);
        SymbolNames.Add(1, StringTable.Get(308281119));
        index++;
        SymbolImages.Add(2, strip.Images[index]);
        SymbolNames.Add(2, StringTable.Get(308281203));
        index++;
        SymbolImages.Add(3, strip.Images[index]);
        SymbolNames.Add(3, StringTable.Get(308281171));
        index++;
        SymbolImages.Add(5, strip.Images[index]);
        SymbolNames.Add(5, StringTable.Get(308281266));
        index++;
        SymbolImages.Add(6, strip.Images[index]);
        SymbolNames.Add(6, StringTable.Get(308281262));
        index++;
        SymbolImages.Add(8, strip.Images[index]);
        SymbolNames.Add(8, StringTable.Get(308281240));
        index++;
        SymbolImages.Add(10, strip.Images[index]);
        SymbolNames.Add(10, StringTable.Get(308281229));
        index++;
        SymbolImages.Add(12, strip.Images[index]);
        SymbolNames.Add(12, StringTable.Get(308281319));
        index++;
        SymbolImages.Add(20, strip.Images[index]);
        SymbolNames.Add(20, StringTable.Get(308281302));
        index++;
        SymbolImages.Add(21, strip.Images[index]);
        SymbolNames.Add(21, StringTable.Get(308281287));
        index++;
        SymbolImages.Add(22, strip.Images[index]);
        SymbolNames.Add(22, StringTable.Get(308280887));
        index++;
        SymbolImages.Add(26, strip.Images[index]);
        SymbolNames.Add(26, StringTable.Get(308280865));
        index++;
        SymbolImages.Add(28, strip.Images[index]);
        SymbolNames.Add(28, StringTable.Get(308280853));
        index++;
        SymbolImages.Add(29, strip.Images[index]);
        SymbolNames.Add(29, StringTable.Get(308280844));
        index++;
        SymbolImages.Add(30, strip.Images[index]);
        SymbolNames.Add(30, StringTable.Get(308280954));
        index++;
        SymbolImages.Add(31, strip.Images[index]);
        SymbolNames.Add(31, StringTable.Get(308280921));
        index++;
        SymbolImages.Add(35, strip.Images[index]);
        SymbolNames.Add(35, StringTable.Get(308280909));
        index++;
        SymbolImages.Add(36, strip.Images[index]);
        SymbolNames.Add(36, StringTable.Get(308280998));
        index++;
        SymbolImages.Add(37, strip.Images[index]);
        SymbolNames.Add(37, StringTable.Get(308280965));
        index++;
        SymbolImages.Add(38, strip.Images[index]);
        SymbolNames.Add(38, StringTable.Get(308281081));
        index++;
        SymbolImages.Add(40, strip.Images[index]);
        SymbolNames.Add(40, StringTable.Get(308281040));
    }

    public static Image GetSymbolImage(int id)
    {
        // The setting is compared on every call, so switching pathType takes effect at the next
        // lookup without rebuilding any table.
        if (gpx2img.Properties.Settings.Default.pathType == StringTable.Get(308279623))
        {
            if (SymbolImages.ContainsKey(id))
            {
                Image image = SymbolImages[id];
                // Frames come out 6 wide and 70 tall; the first request rotates the stored image
                // in place to 70×6, so later requests see Width 70 and skip the rotation. Example:
                // id 20 starts at 6×70, becomes 70×6 and stays that way.
                if (image.Width != 70)
                {
                    image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
                return image;
            }
            else
            {
                return FallbackImage;
            }
        }
        else if (gpx2img.Properties.Settings.Default.pathType == StringTable.Get(308257107))
        {
            if (Routes.ContainsKey(id))
            {
                // Route images come straight from the ImageState; nothing is cached or rotated
                // here.
                return Routes[id].GetImage();
            }
            else
            {
                return FallbackImage;
            }
        }
        else
        {
            return FallbackImage;
        }
    }

    public static string GetSymbolName(int id)
    {
        if (gpx2img.Properties.Settings.Default.pathType == StringTable.Get(308279623))
        {
            if (SymbolNames.ContainsKey(id))
            {
                return SymbolNames[id];
            }
            else
            {
                // Unknown symbol ids and unknown modes share this fallback text, while unknown
                // route ids get a different string below.
                return StringTable.Get(308281025);
            }
        }
        else if (gpx2img.Properties.Settings.Default.pathType == StringTable.Get(308257107))
        {
            if (Routes.ContainsKey(id))
            {
                // In route mode the displayed name is the route's size text rather than an entry
                // from SymbolNames.
                return Routes[id].GetSizeText();
            }
            else
            {
                return StringTable.Get(308277559);
            }
        }
        else
        {
            return StringTable.Get(308281025);
        }
    }

    public static bool IsSymbolId(string value)
    {
        int id;
        // Only SymbolNames is checked, whatever the pathType, so a route id alone is never
        // accepted. Examples: "20" gives true, "4" gives false because 4 is not a key, and "abc"
        // or null gives false because parsing fails.
        bool result = int.TryParse(value, out id) && SymbolNames.ContainsKey(id);
        return result;
    }

    /// <summary>
    /// Each call builds new Pen objects. They are drawn in list order, so a second pen is a stroke
    /// laid over the first. The caller owns every pen returned and must dispose it.
    /// </summary>
    public static List<Pen> GetPens(int id)
    {
        List<Pen> pens = new List<Pen>();
        // Both pens start magenta, so a path that reaches no specific style still stands out; the
        // overlay pen is kept only when a style needs a second stroke.
        Pen pen = new Pen(Color.Magenta);

        Pen overlayPen = new Pen(Color.Magenta);

        // Fallback when the id is neither a symbol nor, in route mode, a known route; in symbol
        // mode this check also guarantees that SymbolNames[id] below exists. Example: id 4 in
        // symbol mode gives one 5-pixel solid magenta pen.
        if (!SymbolNames.ContainsKey(id) && !(gpx2img.Properties.Settings.Default.pathType == StringTable.Get(308257107) && Routes.ContainsKey(id)))
        {
            pen.Width = 5f;
            pen.DashStyle = DashStyle.Solid;
            pens.Add(pen);
        }
        else
        {
            if (gpx2img.Properties.Settings.Default.pathType == StringTable.Get(308279623))
            {
                // The style is chosen by comparing the id's stored name with the same StringTable
                // entries the constructor used; if two ids ever had equal names, both would take
                // the first matching branch.
                string name = SymbolNames[id];
                if (name == StringTable.Get(308281119))
                {
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 4f;
                    pen.Color = Color.FromArgb(250, 170, 45);
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308281203))
                {
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 4f;
                    pen.Color = Color.FromArgb(251, 190, 95);
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308281171))
                {
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 3f;
                    pen.Color = Color.FromArgb(251, 190, 95);
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308281266))
                {
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 3f;
                    pen.Color = Color.DarkGray;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308281262))
                {
                    pen.Color = Color.Sienna;
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 2f;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308281240))
                {
                    pen.Color = Color.IndianRed;
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 2f;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308281229))
                {
                    pen.Color = Color.Sienna;
                    pen.DashStyle = DashStyle.Dash;
                    pen.Width = 2f;
                    // Assigning DashPattern switches the pen to a custom dash, and pattern lengths
                    // scale with pen width, so at width 2 this draws 10 pixels on, 4 off, 6 on, 4
                    // off.
                    pen.DashPattern = new float[]
                    {
                        5f,
                        2f,
                        3f,
                        2f
                    };
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308281319))
                {
                    pen.Color = Color.Brown;
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 2f;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308281302))
                {
                    pen.Color = Color.Gray;
                    pen.Width = 1f;
                    pen.DashStyle = DashStyle.Solid;
                    pens.Add(pen);
                    // Wide overlay with tiny dashes over a thin gray line: at width 6 the pattern
                    // {0.15, 1} becomes marks 0.9 pixels long every 6.9 pixels, each spanning 6
                    // pixels across the path.
                    overlayPen.Color = Color.Gray;
                    overlayPen.Width = 6f;
                    overlayPen.DashStyle = DashStyle.Custom;
                    overlayPen.DashPattern = new float[] { 0.15f, 1f };
                    pens.Add(overlayPen);
                }
                else if (name == StringTable.Get(308281287))
                {
                    pen.Color = Color.Blue;
                    pen.Width = 1f;
                    pen.DashStyle = DashStyle.Solid;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308280887))
                {
                    pen.Color = Color.Sienna;
                    pen.Width = 2f;
                    pen.DashStyle = DashStyle.Dash;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308280865))
                {
                    pen.Color = Color.Black;
                    pen.Width = 1f;
                    pen.DashStyle = DashStyle.Solid;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308280853))
                {
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 3f;
                    pen.Color = Color.FromArgb(251, 190, 95);
                    pens.Add(pen);
                    // A dashed 1-pixel gray line is drawn over the 3-pixel solid stroke, giving a
                    // filled band with a dashed centre.
                    overlayPen.DashStyle = DashStyle.Dash;
                    overlayPen.Width = 1f;
                    overlayPen.Color = Color.Gray;
                    pens.Add(overlayPen);
                }
                else if (name == StringTable.Get(308280844))
                {
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 2f;
                    pen.Color = Color.FromArgb(195, 147, 73);
                    pens.Add(pen);
                    // The overlay keeps its default solid style, so a thin black line runs along
                    // the middle of the wider brown one.
                    overlayPen.Width = 1f;
                    overlayPen.Color = Color.Black;
                    pens.Add(overlayPen);
                }
                else if (name == StringTable.Get(308280954))
                {
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 3f;
                    pen.Color = Color.FromArgb(195, 147, 73);
                    pens.Add(pen);
                    overlayPen.Width = 1f;
                    overlayPen.Color = Color.Black;
                    pens.Add(overlayPen);
                }
                else if (name == StringTable.Get(308280921))
                {
                    pen.Color = Color.LightBlue;
                    pen.Width = 2f;
                    pen.DashStyle = DashStyle.Solid;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308280909))
                {
                    pen.Color = Color.DarkBlue;
                    pen.Width = 1f;
                    pen.DashStyle = DashStyle.Solid;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308280998))
                {
                    pen.Color = Color.DarkBlue;
                    pen.Width = 2f;
                    pen.DashStyle = DashStyle.Solid;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308280965))
                {
                    pen.Color = Color.DarkBlue;
                    pen.Width = 3f;
                    pen.DashStyle = DashStyle.Solid;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308281081))
                {
                    pen.Color = Color.LightBlue;
                    pen.Width = 1f;
                    pen.DashStyle = DashStyle.Solid;
                    pens.Add(pen);
                }
                else if (name == StringTable.Get(308281040))
                {
                    pen.Color = Color.Black;
                    pen.Width = 2f;
                    pen.DashStyle = DashStyle.Solid;
                    pens.Add(pen);
                }
                else
                {
                    // Reached only when an id's name matches none of the branches above, for
                    // example when an id is added to the constructor without a matching style
                    // here.
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 5f;
                    pen.Color = Color.Magenta;
                    pens.Add(pen);
                }
            }
            else if (gpx2img.Properties.Settings.Default.pathType == StringTable.Get(308257107))
            {
                if (Routes.ContainsKey(id))
                {
                    // The ImageState supplies the whole pen list; both pens made above stay unused
                    // and are disposed at the end.
                    pens.AddRange(Routes[id].GetPens());
                }
                else
                {
                    // Route mode with an id that is a symbol but has no route, for example id 1
                    // when Routes lacks key 1, gives one 1-pixel solid black pen.
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 1f;
                    pen.Color = Color.Black;
                    pens.Add(pen);
                }
            }
        }
        // Pens not handed to the caller are disposed here. When pathType matches neither mode but
        // the id is a symbol, no branch adds a pen, so both pens are disposed and the list comes
        // back empty.
        if (!pens.Contains(pen))
        {
            pen.Dispose();
        }
        if (!pens.Contains(overlayPen))
        {
            overlayPen.Dispose();
        }
        return pens;
    }

    public static object[] GetSymbolIds()
    {
        // Ids are boxed into an object array in the order SymbolNames enumerates them; route ids
        // are not included.
        object[] array = new object[SymbolNames.Count];
        int num = 0;
        foreach (KeyValuePair<int, string> current in SymbolNames)
        {
            array[num] = current.Key;
            num++;
        }
        return array;
    }
}
