/*
 * Exposes the native map-generation library to managed code through thin wrappers, each of which
 * forwards its arguments to one exported function and returns that function's int or text result
 * unchanged. Strings are copied into new StringBuilder objects before the call, point arrays
 * travel with a count taken from the array itself, and returned text is read from native pointers
 * as ANSI. The wrappers keep no state and check neither return codes nor call order, so any order
 * the library requires is left to the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

internal static class MapGenNative
{
    /// <summary>
    /// Coordinate pair marshalled as two consecutive doubles, X first, then Y; single points and
    /// arrays both use this layout, so reordering or adding fields changes what the library
    /// receives.
    /// </summary>
    public struct GeoPoint
    {
        public double X;
        public double Y;
    }

    /// <summary>
    /// Every import uses the default DllImport settings, so StringBuilder arguments travel as ANSI
    /// character buffers, and the library file is loaded at the first call, which throws
    /// DllNotFoundException if it cannot be found.
    /// </summary>
    [DllImport("Mapg.dll")]
    private static extern IntPtr cg_getVersion();
    [DllImport("Mapg.dll")]
    private static extern int cg_setSecurityValue(StringBuilder Name, StringBuilder Val);
    [DllImport("Mapg.dll")]
    private static extern IntPtr cg_getSecurityVersion();
    [DllImport("Mapg.dll")]
    private static extern int cg_init(StringBuilder mapId, int mapBaseId, StringBuilder mapDescription, int max_scale, byte[] mac_address);
    [DllImport("Mapg.dll")]
    private static extern int cg_done();
    [DllImport("Mapg.dll")]
    private static extern int cg_setOptionalMapAttributes(int transparentColor, int partialTransparentColor, int minTransPoints, int minTransPolylines, int minTransPolygons);
    [DllImport("Mapg.dll")]
    private static extern int cg_setOptional2(int optional);
    [DllImport("Mapg.dll")]
    private static extern int cg_setOptional3(int version, StringBuilder filename, int fPos, int fLen);
    [DllImport("Mapg.dll")]
    private static extern int cg_readMP(StringBuilder path);
    [DllImport("Mapg.dll")]
    private static extern int cg_addPoint(int level, int type, int labelPosition, int rotation, StringBuilder Label, ref GeoPoint mp);
    [DllImport("Mapg.dll")]
    private static extern int cg_addPointEx(int level, int type, int labelPosition, int rotation, StringBuilder Label, StringBuilder Comment, StringBuilder Elevation, StringBuilder Time, StringBuilder Heading, StringBuilder Speed, StringBuilder Depth, StringBuilder Temprature, ref GeoPoint mp);
    [DllImport("Mapg.dll")]
    private static extern int cg_addPolyline(int level, int type, int labelPosition, int direction, StringBuilder Label, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 6)]GeoPoint[] mps, int mps_size);
    [DllImport("Mapg.dll")]
    private static extern int cg_addPolylineEx(int level, int type, int labelPosition, int direction, StringBuilder Label, StringBuilder Comment, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 7)]GeoPoint[] mps, int mps_size);
    [DllImport("Mapg.dll")]
    private static extern int cg_addPolygon(int level, int type, int labelPosition, int direction, StringBuilder Label, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 6)]GeoPoint[] mps, int mps_size);
    [DllImport("Mapg.dll")]
    private static extern int cg_initAddPolygonHoles(int level, int type, int labelPosition, int direction, StringBuilder Label);
    [DllImport("Mapg.dll")]
    private static extern int cg_addPolygonMaster([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 1)]GeoPoint[] mps, int mps_size);
    [DllImport("Mapg.dll")]
    private static extern int cg_addPolygonHole([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 1)]GeoPoint[] mps, int mps_size);
    [DllImport("Mapg.dll")]
    private static extern int cg_doneAddPolygonHoles();
    [DllImport("Mapg.dll")]
    private static extern int cg_buildMap();
    [DllImport("Mapg.dll")]
    private static extern IntPtr cg_getError();


    //Get the Current Library Version
    public static string GetVersion()
    {
        // PtrToStringAnsi copies the text the pointer refers to and returns null for a null
        // pointer; the pointer is not freed here, so that memory stays with the library.
        return Marshal.PtrToStringAnsi(cg_getVersion());
    }
    //Set the Security Name and Value
    public static int SetSecurityValue(string name, string val)
    {
        // Each string is copied into a fresh StringBuilder used only for this call; a null string
        // gives an empty builder, so null arrives as empty text rather than as a null pointer.
        return cg_setSecurityValue(new StringBuilder(name), new StringBuilder(val));
    }
    //Get the Security Version
    public static string GetSecurityVersion()
    {
        return Marshal.PtrToStringAnsi(cg_getSecurityVersion());
    }
    //Init Function: mid = mapId, mbid = mapBaseId, mdesc = mapDesciption, ms = MaxScale, mac = mac_address
    public static int Init(string mid, int mbid, string mdesc, int ms, byte[] mac)
    {
        return cg_init(new StringBuilder(mid), mbid, new StringBuilder(mdesc), ms, mac);
    }
    //Done Function
    public static int Done()
    {
        return cg_done();
    }
    //Optional map attributes
    public static int SetOptionalMapAttributes(int tc, int ptc, int mtp, int mtpl, int mtpg)
    {
        return cg_setOptionalMapAttributes(tc, ptc, mtp, mtpl, mtpg);
    }
    //Optional attributes
    public static int SetOptionalValue(int optional)
    {
        return cg_setOptional2(optional);
    }
    //Optional attributes
    public static int SetOptionalWithString(int version, string filename, int fPos, int fLen)
    {
        return cg_setOptional3(version, new StringBuilder(filename) ,fPos, fLen);
    }
    public static int ReadMapPackage(string path)
    {
        return cg_readMP(new StringBuilder(path));
    }
    //Add a Point
    public static int AddPoint(int level, int type, int labelPosition, int rotation, string Label, GeoPoint mp)
    {
        // mp is already a by-value copy, so passing it by ref hands the library an address, but
        // any change the library makes never reaches the caller.
        return cg_addPoint(level, type, labelPosition, rotation, new StringBuilder(Label), ref mp);
    }
    //Add a Point EX
    public static int AddPointEx(int level, int type, int labelPosition, int rotation, string Label, string Comment, string Elevation, string Time, string Heading, string Speed, string Depth, string Temprature, GeoPoint mp)
    {
        return cg_addPointEx(level, type, labelPosition, rotation, new StringBuilder(Label), new StringBuilder(Comment), new StringBuilder(Elevation), new StringBuilder(Time), new StringBuilder(Heading), new StringBuilder(Speed), new StringBuilder(Depth), new StringBuilder(Temprature), ref mp);
    }
    //Add Polyline
    public static int AddPolyline(int level, int type, int labelPosition, int direction, string Label, GeoPoint[] mps)
    {
        // mps.Length is read before the call, so a null array throws NullReferenceException here
        // instead of reaching the library; an empty array passes a count of zero.
        return cg_addPolyline(level, type, labelPosition, direction, new StringBuilder(Label), mps, mps.Length);
    }
    public static int AddPolylineEx(int level, int type, int labelPosition, int direction, string Label, string Comment, GeoPoint[] mps)
    {
        return cg_addPolylineEx(level, type, labelPosition, direction, new StringBuilder(Label), new StringBuilder(Comment), mps, mps.Length);
    }
    //Add Polygon
    public static int AddPolygon(int level, int type, int labelPosition, int direction, string Label, GeoPoint[] mps)
    {
        return cg_addPolygon(level, type, labelPosition, direction, new StringBuilder(Label), mps, mps.Length);
    }
    public static int InitAddPolygonHoles(int level, int type, int labelPosition, int direction, string Label)
    {
        // Unlike AddPolygon, this call carries attributes but no points, while AddPolygonMaster
        // and AddPolygonHole carry points but no attributes, so a polygon with holes reaches the
        // library through several separate calls whose order nothing here enforces.
        return cg_initAddPolygonHoles(level, type, labelPosition, direction, new StringBuilder(Label));
    }
    public static int AddPolygonMaster(GeoPoint[] mps)
    {
        return cg_addPolygonMaster(mps, mps.Length);
    }
    public static int AddPolygonHole(GeoPoint[] mps)
    {
        return cg_addPolygonHole(mps, mps.Length);
    }
    public static int DoneAddPolygonHoles()
    {
        return cg_doneAddPolygonHoles();
    }
    public static int BuildMap()
    {
        return cg_buildMap();
    }
    //Get Last Error
    public static string GetError()
    {
        // The other wrappers return only raw int codes, so this text is the only description the
        // library gives back about a call's outcome.
        return Marshal.PtrToStringAnsi(cg_getError());
    }
}
