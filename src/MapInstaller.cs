/*
 * Builds a map from a list of GPX files: one native-encoded .img tile per file, an overview image,
 * and a header file that indexes the tiles. Install drives the whole sequence. It clears old
 * output in the target directory, closes map applications, and registers the map under HKLM when
 * installInMapsource is set. Then it converts each file with ConvertFile and reads each tile's
 * subfile sizes with ReadSubfileInfo. ConvertFile and CreateOverview share one
 * init/add/BuildMap/Done sequence on MapGenNative, so they must run one after another. On failure
 * they return false and leave the reason in ErrorMessage, StatusCode and LastResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Reflection;
using System.Text;
using Properties = gpx2img.Properties;

sealed class MapInstaller
{
    private readonly List<GpxFile> gpxFiles;
    /// <summary>
    /// Set by ConvertFile or CreateOverview whenever they return false; Install itself only passes
    /// the false result up, so callers read this field after a false return.
    /// </summary>
    public string ErrorMessage;
    /// <summary>
    /// The four characters at positions 6 to 9 of the native error text; set only when BuildMap
    /// does not return 1.
    /// </summary>
    public string StatusCode;
    public int LastResult;
    public float MaxLatitude;

    public float MaxLongitude;

    public float MinLatitude;

    public float MinLongitude;
    private string targetDirectory;

    private log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    public MapInstaller(List<GpxFile> gpxFiles)
    {
        this.gpxFiles = gpxFiles;
        ErrorMessage = string.Empty;
        // Extremes chosen so the first file's bounds replace them through Math.Max and Math.Min;
        // with an empty file list, these sentinels are what reach SetOverview.
        MaxLatitude = float.MinValue;
        MaxLongitude = float.MinValue;
        MinLatitude = float.MaxValue;
        MinLongitude = float.MaxValue;
    }

    /// <summary>
    /// Runs the steps in a fixed order: clean, close apps, register, prepare apps, convert tiles,
    /// build the overview, then save the header. It returns false as soon as one tile or the
    /// overview fails, and tiles already written stay on disk.
    /// </summary>
    public bool Install(bool simpleOverview)
    {
        // Base number for tile files; the loop increments it before each use, so the first tile is
        // 13976001.
        var mapNumber = 13976000;
        targetDirectory = Properties.Settings.Default.targetDirectory;
        if (!Directory.Exists(targetDirectory))
        {
            log.Debug("PreloadedMap: Directory didn't exist");
            Directory.CreateDirectory(targetDirectory);
        }
        // A file is deleted if it is named 00000001 or its numeric name falls in the same thousand
        // block as mapNumber; for example 13976005.img gives 13976005 / 1000 = 13976, which
        // matches. Names that do not parse leave result at 0 and are kept unless named 00000001.
        // Any exception on one file is swallowed and the loop moves on.
        foreach (var file in Directory.GetFiles(targetDirectory))
        {
            try
            {
                var item = Path.GetFileNameWithoutExtension(file);
                var result = 0;
                int.TryParse(item, out result);
                if (item == "00000001" || result / 1000 == mapNumber / 1000)
                {
                    File.Delete(file);
                }
            }

            catch (Exception)
            {
            }
        }
        AppHelper.CloseMapApplications();
        Dictionary<string, int> subfileSizes;
        if (Properties.Settings.Default.installInMapsource)
        {
            log.Debug("GarminMap: Check for MapSource registry Folder");
            var registryKey = Registry.LocalMachine;
            RegistryKey registryKey2;
            // A 64-bit OS gets the WOW6432Node path; either key is opened writable and created if
            // absent.
            if (AppHelper.Is64BitOperatingSystem())
            {
                registryKey2 = registryKey.OpenSubKey("SOFTWARE\\WOW6432Node\\Garmin\\MapSource\\MapInstall", true);
                if (registryKey2 == null)
                {
                    log.Debug("GarminMap: MapSource registry Folder did not exist, creating subkey MapInstall");
                    registryKey2 = registryKey.CreateSubKey("SOFTWARE\\WOW6432Node\\Garmin\\MapSource\\MapInstall");
                }
            }
            else
            {
                registryKey2 = registryKey.OpenSubKey("SOFTWARE\\Garmin\\MapSource\\MapInstall", true);
                if (registryKey2 == null)
                {
                    log.Debug("GarminMap: MapSource registry Folder (Non Vista) did not exist, creating subkey MapInstall");
                    registryKey2 = registryKey.CreateSubKey("SOFTWARE\\Garmin\\MapSource\\MapInstall");
                }
            }
            // The 00000001 subkey and its values are written only when the subkey does not exist
            // yet; an existing registration is left as it is, including its paths.
            var registryKey3 = registryKey2.OpenSubKey("00000001");
            if (registryKey3 == null)
            {
                log.Debug("GarminMap: Cannot find registry key[00000001] create one");
                registryKey3 = registryKey2.CreateSubKey("00000001");
                registryKey2.Flush();
                registryKey3.SetValue("Enabled", new byte[2] { 206, 1 }, RegistryValueKind.Binary);
                // ImgFileName is written only for the "absolute" path setting; otherwise the entry
                // has no image path value.
                if (Properties.Settings.Default.pathType == "absolute")
                {
                    registryKey3.SetValue("ImgFileName", Path.Combine(targetDirectory, "00000001.img"));
                }
                var registryKey4 = registryKey3.CreateSubKey("GarminDevice.xml");
                registryKey4.SetValue("BaseDir", targetDirectory + "\\");
                registryKey4.SetValue("KeyName", Path.Combine(targetDirectory, "OverviewMap.img"));
                registryKey4.SetValue("DemoName", Path.Combine(targetDirectory, "overviewmap_demo.img"));
                registryKey4.Close();
            }
            registryKey3.Close();
            registryKey2.Close();
        }
        AppHelper.PrepareMapApplication();
        log.Debug("Starting MapSource or BaseCamp");
        var tdb = new Converter();
        // The header gets a random short in the range 0 to 499 on every install.
        tdb.SetHeader(1, Properties.Settings.Default.mapName, (short)new Random().Next(500), "00000001");
        tdb.AddCopyright(6, 3, 0, "Main");
        foreach (var gpxFile in gpxFiles)
        {
            mapNumber++;
            // The running bounds cover every file processed so far and later define the overview
            // area.
            MaxLatitude = Math.Max(gpxFile.MaxLat, MaxLatitude);
            MaxLongitude = Math.Max(gpxFile.MaxLon, MaxLongitude);
            MinLongitude = Math.Min(gpxFile.MinLon, MinLongitude);
            MinLatitude = Math.Min(gpxFile.MinLat, MinLatitude);
            log.Debug(@"Converting " + gpxFile.XmlFile);
            if (!ConvertFile(gpxFile, mapNumber))
            {
                return false;
            }
            // Reads back the tile just built. The indexer throws KeyNotFoundException if RGN, TRE
            // or LBL is missing, and Install has no catch for it.
            subfileSizes = this.ReadSubfileInfo(mapNumber);
            tdb.AddTile(mapNumber, 13976000, gpxFile.MaxLat, gpxFile.MaxLon, gpxFile.MinLat, gpxFile.MinLon, gpxFile.MapName, subfileSizes["RGN"], subfileSizes["TRE"], subfileSizes["LBL"]);
        }
        // The overview and header file are produced only when installing for the map application;
        // otherwise only the numbered tiles remain.
        if (Properties.Settings.Default.installInMapsource)
        {
            log.Debug("Doing overview");
            if (!CreateOverview(simpleOverview))
            {
                return false;
            }
            tdb.SetOverview(13976000, this.MaxLatitude, this.MaxLongitude, this.MinLatitude, this.MinLongitude, "OverviewMap");
            tdb.Save(Path.Combine(targetDirectory, "overviewmap_demo.img"));
        }
        return true;
    }

    /// <summary>
    /// Writes one tile, numbered mapNumber, from a GPX file's tracks and waypoints. It calls Init
    /// first, then adds every polyline and point, then calls BuildMap. Done is called after
    /// BuildMap on both the success and the error path.
    /// </summary>
    private bool ConvertFile(GpxFile gpxFile, int mapNumber)
    {
        try
        {
            log.Debug(@"Converting " + gpxFile.XmlFile);
            // Decodes a hex string two characters per byte, so "4142" becomes bytes 0x41 0x42; an
            // odd trailing character is dropped by the integer division.
            var text = LookupStrings.LookupText1;
            var array = new byte[text.Length / 2];
            for (var index = 0; index < text.Length / 2; index++)
            {
                array[index] = Convert.ToByte(text.Substring(2 * index, 2), 16);
            }
            var password = Encoding.ASCII.GetString(array);
            MapGenNative.SetSecurityValue("NGTE100", password);
            // The two detail bytes come from mapDetailUpper and mapDetailLower.
            MapGenNative.Init(Path.Combine(targetDirectory, string.Concat(mapNumber, ".img")), mapNumber, gpxFile.MapName, 1, new byte[2]
                               {
                                   Properties.Settings.Default.mapDetailUpper,
                                   Properties.Settings.Default.mapDetailLower
                               });
            MapGenNative.SetOptionalWithString(3, "OSM Generic mapsource writer V1.7", 1, 24);
            foreach (var track in gpxFile.Tracks)
            {
                // GeoPoint elements are assigned in place, which requires a value type; the array
                // keeps the order of the track points.
                var points = new MapGenNative.GeoPoint[track.Trackpoints.Count];
                var index = 0;
                foreach (var point in track.Trackpoints)
                {
                    points[index].Y = point.Y;
                    points[index].X = point.X;
                    index++;
                }
                log.Debug("Writing Track " + track.TrackName + @"...");
                MapGenNative.AddPolyline(track.TrackType, 0, 0, 0, track.TrackName, points);
            }
            var scuPoint2D = default(MapGenNative.GeoPoint);
            foreach (var waypoint in gpxFile.Waypoints)
            {
                var point2 = waypoint.PoiLocation;
                var garminType = new int[2];
                // Waypoint types missing from the icon catalog are written as type 0, subtype 0.
                if (IconCatalog.IconIndex.ContainsKey(waypoint.PoiType))
                {
                    garminType = IconCatalog.IconIndex[waypoint.PoiType];
                }
                scuPoint2D.Y = point2.Y;
                scuPoint2D.X = point2.X;
                log.Debug("Writing Waypoint " + waypoint.PoiName + @"...");
                MapGenNative.AddPoint(garminType[0], garminType[1], 0, 0, waypoint.PoiName, scuPoint2D);
            }
            // Without a valid license, one extra point is placed 0.005 degrees north-east of the
            // tile centre. For example, MinLon 10 and MaxLon 11 give X = 0.5 + 10 + 0.005 =
            // 10.505.
            if (!LicenseChecker.IsLicenseValid())
            {
                scuPoint2D.X = (gpxFile.MaxLon - gpxFile.MinLon) / 2f + gpxFile.MinLon + 0.005;
                scuPoint2D.Y = (gpxFile.MaxLat - gpxFile.MinLat) / 2f + gpxFile.MinLat + 0.005;
                MapGenNative.AddPoint(1, 0, 0, 1, "WarningMapPoint", scuPoint2D);
            }
            var nativeExitCode = MapGenNative.BuildMap();
            if (nativeExitCode != 1)
            {
                // Substring throws if the error text is shorter than 10 characters; that exception
                // is handled by the general catch below.
                this.StatusCode = MapGenNative.GetError().Substring(6, 4);
                switch (this.StatusCode.ToUpper())
                {
                    case "GXD4":
                        {
                            this.ErrorMessage = "The generation was aborted for the following file: " + gpxFile.XmlFile + ", because" + Environment.NewLine + "the limit of 4MB has been reached in the GMP for the 32bit index.";
                            break;
                        }
                    case "GXD3":
                        {
                            this.ErrorMessage = "The generation was aborted for the following file: " + gpxFile.XmlFile + ", because" + Environment.NewLine + "the limit of 1MB has been reached in the overview section." + Environment.NewLine + "Please use a smaller value for the overview detail. ";
                            break;
                        }
                    default:
                        {
                            this.ErrorMessage = "The generation was aborted for the following file: " + gpxFile.XmlFile + ", because an general error occured while converting the data: " + MapGenNative.GetError() + ".\r\nErrorcode:" + nativeExitCode;
                            break;
                        }
                }
                LastResult = nativeExitCode;
                MapGenNative.Done();
                return false;
            }
            MapGenNative.Done();
        }
        catch (TypeInitializationException typeInitializationException)
        {
            // The message starts with the innermost cause's message and stack. Then every
            // exception in the chain is appended through ToString, and finally the base exception
            // once more.
            var baseException1 = typeInitializationException.GetBaseException();
            ErrorMessage = baseException1.Message + Environment.NewLine + baseException1.StackTrace;
            Exception exception1 = typeInitializationException;
            while (exception1 != null)
            {
                ErrorMessage = ErrorMessage + exception1 + Environment.NewLine;
                exception1 = exception1.InnerException;
            }
            ErrorMessage = ErrorMessage + baseException1.GetBaseException() + Environment.NewLine;
            return false;
        }
        catch (Exception exception)
        {
            // The message and stack come first, then each exception down the InnerException chain,
            // then the base exception appended again.
            ErrorMessage = exception.Message + Environment.NewLine + exception.StackTrace;
            var exception2 = exception;
            while (exception2 != null)
            {
                ErrorMessage = ErrorMessage + exception2 + Environment.NewLine;
                exception2 = exception2.InnerException;
            }
            ErrorMessage = ErrorMessage + exception.GetBaseException() + Environment.NewLine;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Builds OverviewMap.img covering all files. It uses the same native sequence as ConvertFile,
    /// but takes its upper detail byte from mapOverviewDetailUpper.
    /// </summary>
    private bool CreateOverview(bool simpleOverview)
    {
        // Restarts from the same base and increments in the same order as Install, so each
        // "submap#" label matches that file's tile number.
        var mapNumber = 13976000;
        try
        {
            log.Debug("Doing overview");
            var text = LookupStrings.LookupText1;
            var array = new byte[text.Length / 2];
            for (var index = 0; index < text.Length / 2; index++)
            {
                array[index] = Convert.ToByte(text.Substring(2 * index, 2), 16);
            }
            var password = Encoding.ASCII.GetString(array);
            MapGenNative.SetSecurityValue("NGTE100", password);
            MapGenNative.Init(Path.Combine(targetDirectory, "OverviewMap.img"), 13976000, "OverviewMap", 1, new byte[2]
                               {
                           Properties.Settings.Default.mapOverviewDetailUpper,
                           Properties.Settings.Default.mapDetailLower
                               });
            MapGenNative.SetOptionalWithString(3, "OSM Generic mapsource writer V1.7", 1, 23);
            foreach (var gpxFile in gpxFiles)
            {
                mapNumber++;
                // With simpleOverview set, only the rectangle for each file is written, with no
                // tracks or waypoints.
                if (!simpleOverview)
                {
                    foreach (var track in gpxFile.Tracks)
                    {
                        var points = new MapGenNative.GeoPoint[track.Trackpoints.Count];
                        var index2 = 0;
                        foreach (var point2D in track.Trackpoints)
                        {
                            points[index2].Y = point2D.Y;
                            points[index2].X = point2D.X;
                            index2++;
                        }
                        MapGenNative.AddPolyline(track.TrackType, 0, 0, 0, track.TrackName, points);
                    }
                    var scuPoint = default(MapGenNative.GeoPoint);
                    foreach (var waypoint in gpxFile.Waypoints)
                    {
                        var point2D2 = waypoint.PoiLocation;
                        var garminType = new int[2];
                        if (IconCatalog.IconIndex.ContainsKey(waypoint.PoiType))
                        {
                            garminType = IconCatalog.IconIndex[waypoint.PoiType];
                        }
                        scuPoint.Y = point2D2.Y;
                        scuPoint.X = point2D2.X;
                        MapGenNative.AddPoint(garminType[0], garminType[1], 0, 0, waypoint.PoiName, scuPoint);
                    }
                }
                // Each file adds a rectangle padded by 0.02 degrees, with corners in the order NE,
                // SE, SW, NW; for example MaxLat 48.10 gives a north edge of 48.12.
                var bounds = new MapGenNative.GeoPoint[4];
                var north = gpxFile.MaxLat + 0.02f;
                var east = gpxFile.MaxLon + 0.02f;
                var south = gpxFile.MinLat - 0.02f;
                var west = gpxFile.MinLon - 0.02f;
                bounds[0].Y = north;
                bounds[0].X = east;
                bounds[1].Y = south;
                bounds[1].X = east;
                bounds[2].Y = south;
                bounds[2].X = west;
                bounds[3].Y = north;
                bounds[3].X = west;
                MapGenNative.AddPolygon(74, 0, 0, 0, gpxFile.MapName + " submap#" + mapNumber, bounds);
            }
            var nativeExitCode = MapGenNative.BuildMap();
            if (nativeExitCode != 1)
            {
                this.StatusCode = MapGenNative.GetError().Substring(6, 4);
                switch (this.StatusCode.ToUpper())
                {
                    case "GXD4":
                        {
                            this.ErrorMessage =

" The generation was aborted because" + Environment.NewLine + "the limit of 4MB has been reached in the GMP for the 32bit index.\r\nProbably this region is too big, to create a overview allmost the whole world\r\n";
                            break;
                        }
                    case "GXD3":

                        {
                            this.ErrorMessage =

" The generation was aborted because" + Environment.NewLine + "the limit of 1MB has been reached in the overview section." + Environment.NewLine + "Please use a smaller value for the overview detail.\r\n";
                            break;
                        }
                    default:
                        {
                            this.ErrorMessage =

                                "The generation was aborted because an general error occured while converting the data: " +
                                MapGenNative.GetError() + ".\r\nErrorcode:" + nativeExitCode;

                            break;
                        }
                }
                this.LastResult = nativeExitCode;
                MapGenNative.Done();
                return false;
            }
            MapGenNative.Done();
        }
        catch (TypeInitializationException typeInitializationException)
        {
            var baseException1 = typeInitializationException.GetBaseException();
            this.ErrorMessage = baseException1.Message + Environment.NewLine + baseException1.StackTrace;
            Exception exception1 = typeInitializationException;
            while (exception1 != null)
            {
                this.ErrorMessage = this.ErrorMessage + exception1 + Environment.NewLine;
                exception1 = exception1.InnerException;
            }
            this.ErrorMessage = this.ErrorMessage + baseException1.GetBaseException() + Environment.NewLine;
            return false;
        }
        catch (Exception exception)
        {
            this.ErrorMessage = exception.Message + Environment.NewLine + exception.StackTrace;
            var exception2 = exception;
            while (exception2 != null)
            {
                this.ErrorMessage = this.ErrorMessage + exception2 + Environment.NewLine;
                exception2 = exception2.InnerException;
            }
            this.ErrorMessage = this.ErrorMessage + exception.GetBaseException() + Environment.NewLine;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Parses a built tile into a map from 3-character subfile name to a 32-bit size read at offset
    /// 12 of each directory block. The file is read again from disk here, after ConvertFile has
    /// written it.
    /// </summary>
    private Dictionary<string, int> ReadSubfileInfo(int mapNumber)
    {
        var dictionary = new Dictionary<string, int>();
        var array = File.ReadAllBytes(Path.Combine(targetDirectory, string.Concat(mapNumber, ".img")));
        // A nonzero first byte is treated as an XOR key for every later byte; the key byte itself
        // is not changed.
        var b = array[0];
        int num;
        if (b != 0)
        {
            for (num = 1; num < array.Length; num++)
            {
                array[num] ^= b;
            }
        }
        // The block size is 2 raised to the sum of bytes 97 and 98; for example 9 and 0 give 512.
        var num2 = Math.Pow(2.0, array[97] + array[98]);
        var num3 = 1536;
        // From offset 1536, blocks whose first byte is 0 are skipped, and entries are read while
        // the first byte is 1.
        while (num3 < array.Length && array[num3] == 0)
        {
            num3 += (int)num2;
        }
        while (num3 < array.Length && array[num3] == 1)
        {
            var text = ReadString(array, num3 + 9, 3);
            var num4 = BitConverter.ToInt32(array, num3 + 12);
            // If a name appears more than once, the first size is kept.
            if (!dictionary.ContainsKey(text))
            {
                dictionary.Add(text, num4);
            }
            num3 += (int)num2;
        }
        return dictionary;
    }

    /// <summary>
    /// Reads up to length bytes as one character each and stops early at a zero byte.
    /// </summary>
    private string ReadString(byte[] data, int offset, int length)
    {
        var text = string.Empty;
        for (var index = 0; index < length; index++)
        {
            if (data[offset] == 0)
            {
                break;
            }
            text = text + (char)data[offset];
            offset++;
        }
        return text;
    }
}
