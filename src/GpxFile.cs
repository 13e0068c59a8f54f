/*
 * Loads a GPX document into memory, pulls its tracks and waypoints into Track and PointOfInterest
 * lists, and keeps a longitude/latitude bounding box over them. The XmlDocument stays loaded for
 * the object's lifetime. Track edits (rename, width, removal) are written straight into that tree.
 * Waypoints live only in the Waypoints list until SaveAs rebuilds every wpt element from it. All
 * other members rely on the document and namespace manager that the constructor sets up. The
 * bounds are rescanned from the lists after removals, and Changed is cleared by saving.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using log4net;
using System.Drawing;
using System.IO;


internal sealed class GpxFile
{
    /// <summary>
    /// Parsed tree kept after loading; SaveAs writes this same tree back, so any edit made to it
    /// reaches disk only on a save.
    /// </summary>
    private XmlDocument xmldoc;
    /// <summary>
    /// Binds def to the root element's namespace and gpxtpx to the track extension namespace; every
    /// XPath query in this class passes it.
    /// </summary>
    private XmlNamespaceManager xmlnsManager;
    private List<Track> _Tracks;
    private List<PointOfInterest> _Waypoints;
    /// <summary>
    /// Bounding box of all loaded coordinates, with X as longitude and Y as latitude in the PointF
    /// values used throughout.
    /// </summary>
    private float _minLon;
    private float _maxLon;
    private float _minLat;
    private float _maxLat;
    private string _error;
    private string _xmlFile;
    private string _mapName;               
    private bool _check;
    private bool _changed;
    private String _nameSpace;
    private ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Load, a malformed document, or a lat/lon attribute that is missing or not an
    /// invariant-culture number makes the constructor throw, so no half-built object is returned.
    /// </summary>
    public GpxFile(string fileName)
    {   
        Tracks = new List<Track>();
        Waypoints = new List<PointOfInterest>();
        XmlFile = fileName;
        Changed = false;
        // Sentinels outside the ±180 coordinate range, inverted so the first real point replaces
        // them; a file with no points at all keeps these values.
        MinLon = 500;
        MinLat = 500;
        MaxLat = -500;
        MaxLon = -500;
        MapName = System.IO.Path.GetFileNameWithoutExtension(fileName);
        Check = false;
        // A file name of, say, 80 characters becomes a map name made of its first 65.
        if (MapName.Length > 65)
        {
            _log.Debug("MapName is over 65 characters, shortening: " + MapName);
            MapName = MapName.Substring(0, 65);
        }
        _log.Debug("Processing: " + fileName);
        xmldoc = new XmlDocument();
        xmldoc.Load(fileName);
        xmlnsManager = new XmlNamespaceManager(xmldoc.NameTable);
        // XPath 1.0 cannot match elements in a default namespace without a prefix, so whatever
        // namespace the root declares is registered as def and used in every query.
        NameSpace = xmldoc.DocumentElement.NamespaceURI;
        xmlnsManager.AddNamespace("def", NameSpace);
        xmlnsManager.AddNamespace("gpxtpx", "http://www.garmin.com/xmlschemas/TrackPointExtension/v1");
        XmlNodeList trackPoints;
        // Process Tracks
        XmlNodeList tracks = xmldoc.SelectNodes("//def:trk", xmlnsManager);
        for (int t = 0; t < tracks.Count; t++)
        {
            // Tracks are processed in document order; t counts every trk element, including ones
            // later skipped for having too few points.
            XmlNode nameNode = tracks[t].SelectSingleNode("./def:name", xmlnsManager);
            String track_name;
            // An unnamed track gets a name element inserted as its first child, numbered from one,
            // so the third trk becomes Track3. This edits the document so RenameTrack,
            // SetTrackType and RemoveTrack can find it by name, and the name is written out on the
            // next save.
            if (nameNode != null)
            {
                track_name = nameNode.InnerText;
            }
            else
            {
                XmlNode name = xmldoc.CreateElement("name", NameSpace);
                track_name = "Track" + (t + 1);
                name.InnerText = track_name;
                tracks[t].InsertBefore(name, tracks[t].FirstChild);
            }

            // Get Track Width
            XmlNode trackWidthNode = tracks[t].SelectSingleNode("./def:extensions/gpxtpx:TrackExtension/gpxtpx:DisplayWidth", xmlnsManager);
            int trackWidth;
            // The width text is parsed only when PathSymbols.IsSymbolId accepts it; a missing or
            // rejected DisplayWidth gives width 1.
            if (trackWidthNode != null && PathSymbols.IsSymbolId(trackWidthNode.InnerText))
            {                    
                trackWidth = Int32.Parse(trackWidthNode.InnerText,CultureInfo.InvariantCulture);
            }
            else
            {
                trackWidth = 1;
            }

            List<PointF> _Trackpoints = new List<PointF>();
            PointF latLon = new PointF(-1000, 1000);
            // Get the track points for track
            trackPoints = tracks[t].SelectNodes(".//def:trkpt", xmlnsManager);
            for (int i = 0; i < trackPoints.Count; i++)
            {
                XmlElement point = (XmlElement)trackPoints[i];
                float longitude = float.Parse(point.GetAttribute("lon"), CultureInfo.InvariantCulture);
                float latitude = float.Parse(point.GetAttribute("lat"), CultureInfo.InvariantCulture);
                // The box grows before the point-count check below, so the points of a one-point
                // track still widen it even though that track is not added.
                MinLon = Math.Min(MinLon, longitude);
                MaxLon = Math.Max(MaxLon, longitude);
                MinLat = Math.Min(MinLat, latitude);
                MaxLat = Math.Max(MaxLat, latitude);
                latLon = new PointF(longitude, latitude);
                _Trackpoints.Add(latLon);
            }
            // Track must have more then 1 track point
            if (_Trackpoints.Count > 1)
            {
                // Tracks with zero or one point stay in the XML but never appear in Tracks;
                // RemoveTrack relies on this when it reads the first point of a listed track.
                Track track = new Track(track_name, trackWidth, _Trackpoints, this);
                Tracks.Add(track);
            }
        }

        _log.Debug("Number of tracks: " + Tracks.Count);

        // Process Waypoints
        trackPoints = xmldoc.SelectNodes("//def:wpt", xmlnsManager);
        for (int p = 0; p < trackPoints.Count; p++)
        {
            XmlElement point = (XmlElement)trackPoints[p];
            float longitude = float.Parse(point.GetAttribute("lon"), CultureInfo.InvariantCulture);
            float latitude = float.Parse(point.GetAttribute("lat"), CultureInfo.InvariantCulture);
            MinLon = Math.Min(MinLon, longitude);
            MaxLon = Math.Max(MaxLon, longitude);
            MinLat = Math.Min(MinLat, latitude);
            MaxLat = Math.Max(MaxLat, latitude);
            XmlNode x;
            String name;
            x = point.SelectSingleNode("./def:name", xmlnsManager);
            // A missing name becomes Waypoint and a missing sym becomes GpxTypes.symTypeDefault,
            // so several unnamed waypoints can share the same name.
            if (x == null)
            {
                name = "Waypoint";
            }
            else
            {
                name = x.InnerText;
            }
            String symbol;
            XmlNode s;
            s = point.SelectSingleNode("./def:sym", xmlnsManager);
            if (s == null)
            {
                symbol = GpxTypes.symTypeDefault;
            }
            else
            {
                symbol = s.InnerText;
            }


            PointOfInterest waypoint = new PointOfInterest(name, symbol, new PointF(longitude, latitude));

            // Absent ele, cmt, desc and time become string.Empty rather than null. SaveAs relies
            // on that to leave those elements out, so an element that is present but empty in the
            // source is also dropped on save.
            if ((x=point.SelectSingleNode("./def:ele", xmlnsManager)) != null)
            {
                waypoint.Elevation = x.InnerText;
            }
            else
            {
                waypoint.Elevation = string.Empty;
            }

            if ((x = point.SelectSingleNode("./def:cmt", xmlnsManager)) != null)
            {
                waypoint.Comment = x.InnerText;
            }
            else
            {
                waypoint.Comment = string.Empty;
            }
            if ((x = point.SelectSingleNode("./def:desc", xmlnsManager)) != null)
            {
                waypoint.Description = x.InnerText;
            }
            else
            {
                waypoint.Description = string.Empty;
            }
            if ((x = point.SelectSingleNode("./def:time", xmlnsManager)) != null)
            {
                waypoint.Time = x.InnerText;
            }
            else
            {
                waypoint.Time = string.Empty;
            }


            Waypoints.Add(waypoint);
        }
        _log.Debug("Number of Waypoints: " + Waypoints.Count);
    }

    public List<Track> Tracks
    {
        get { return _Tracks; }
        set { _Tracks = value; }
    }

    public List<PointOfInterest> Waypoints
    {
        get { return _Waypoints; }
        set { _Waypoints = value; }
    }

    public float MinLon
    {
        get { return _minLon; }
        set { _minLon = value; }
    }

    public float MaxLon
    {
        get { return _maxLon; }
        set { _maxLon = value; }
    }

    public float MinLat
    {
        get { return _minLat; }
        set { _minLat = value; }
    }

    public float MaxLat
    {
        get { return _maxLat; }
        set { _maxLat = value; }
    }

    public string Error
    {
        get { return _error; }
        set { _error = value; }
    }

    public string XmlFile
    {
        get { return _xmlFile; }
        set { _xmlFile = value; }
    }

    public string MapName
    {
        get { return _mapName; }
        set { _mapName = value; }
    }

    public bool Check
    {
        get { return _check; }
        set { _check = value; }
    }

    /// <summary>
    /// Set to true by RemoveWaypoint and RemoveTrack and back to false by SaveAs; AddWaypoint,
    /// RenameTrack and SetTrackType leave it unchanged.
    /// </summary>
    public bool Changed
    {
        get { return _changed; }
        set { _changed = value; }
    }

   private string NameSpace
           {
              get { return _nameSpace; }
              set { _nameSpace = value; }
           }

          	
    /// <summary>
    /// Adds to the Waypoints list only; the XML gets the new wpt on the next SaveAs. The bounds are
    /// then widened by scanning all waypoints, so a new point at longitude 12 with MaxLon 10 sets
    /// MaxLon to 12. The box can only grow here.
    /// </summary>
    public PointOfInterest AddWaypoint(PointF loc, string name, string symType, string ele, string cmt, string desc, string timestamp)
    {
        _log.Debug("Add Waypoint " + name + " in File: " + XmlFile);

        PointOfInterest wp = new PointOfInterest(name, symType, loc);
        wp.Time = timestamp;
        wp.Description = desc;
        wp.Comment = cmt;
        wp.Elevation = ele;

        Waypoints.Add(wp);

        foreach (PointOfInterest w in Waypoints)
        {         
            float longitude = w.PoiLocation.X;
            float latitude = w.PoiLocation.Y;
            MinLon = Math.Min(MinLon, longitude);
            MaxLon = Math.Max(MaxLon, longitude);
            MinLat = Math.Min(MinLat, latitude);
            MaxLat = Math.Max(MaxLat, latitude);
        }

        return wp;
    }

    /// <summary>
    /// Writes back to the current XmlFile path, overwriting the loaded file.
    /// </summary>
    public void Save()
    {
        SaveAs(this.XmlFile);
    }

    /// <summary>
    /// Also makes filename the new XmlFile, so a later Save targets it.
    /// </summary>
    public void SaveAs(String filename)
    {
        _log.Debug("Write Waypoints to " + filename);
        this.XmlFile = filename;

        // First remove all waypoints from the gpx file
        XmlNodeList wps = xmldoc.SelectNodes("//def:wpt", xmlnsManager);
        // Removal runs from the last match backwards. Every waypoint is rebuilt below from the
        // Waypoints list, which is how additions and removals made on the list reach the file.
        for (int t = wps.Count - 1; t >= 0; t--)
        {
            wps[t].ParentNode.RemoveChild(wps[t]);
        }

        XmlNode gpx = xmldoc.DocumentElement;
        // The union selects the first rte, trk or extensions child of the root in document order,
        // and each new wpt is inserted before it so waypoints come first. If none exists,
        // InsertBefore with a null reference appends at the end. Inserting every waypoint before
        // the same node keeps them in list order.
        XmlNode afterWaypoints = xmldoc.SelectSingleNode("/def:gpx/def:rte|/def:gpx/def:trk|/def:gpx/def:extensions", xmlnsManager);

        foreach (PointOfInterest wp in Waypoints)
        {
            // Children are appended in the order ele, time, name, cmt, desc, sym, which follows
            // the sequence the GPX schema gives for wpt children. Reordering these appends can
            // make the output invalid.
            XmlNode elem1 = xmldoc.CreateElement("wpt", NameSpace);
            XmlElement elem2 = xmldoc.CreateElement("name", NameSpace);
            elem2.InnerText = wp.PoiName;

            XmlElement elem3 = xmldoc.CreateElement("sym", NameSpace);
            elem3.InnerText = wp.PoiType;
            XmlAttribute xAttr1 = xmldoc.CreateAttribute("lat");
            // Invariant culture keeps a dot as the decimal separator whatever the system locale;
            // lat comes from Y and lon from X.
            xAttr1.Value  = wp.PoiLocation.Y.ToString(CultureInfo.InvariantCulture);
            elem1.Attributes.Append(xAttr1);
            xAttr1 = xmldoc.CreateAttribute("lon");
            xAttr1.Value = wp.PoiLocation.X.ToString(CultureInfo.InvariantCulture);
            elem1.Attributes.Append(xAttr1);
   
            // Waypoint "ele" sometime not present in original or nonsensical so remove it (if empty)
            if (wp.Elevation != string.Empty)
            {
                XmlElement elem4 = xmldoc.CreateElement("ele", NameSpace);
                elem4.InnerText = wp.Elevation;
                elem1.AppendChild(elem4);
            }

            // Waypoint "time" sometime not present in original or nonsensical so remove it (if empty)
            if (wp.Time != string.Empty)
            {
                XmlElement elem5 = xmldoc.CreateElement("time", NameSpace);
                elem5.InnerText = wp.Time;
                elem1.AppendChild(elem5);
            }

            // Insert Waypoint name
            elem1.AppendChild(elem2);
            
            // Waypoint "cmt" sometime not present in original or nonsensical so remove it (if empty)              
            if (wp.Comment != string.Empty)
            {
                XmlElement elem6 = xmldoc.CreateElement("cmt", NameSpace);
                elem6.InnerText = wp.Comment;
                elem1.AppendChild(elem6);
            }


            // Waypoint "desc" sometime not present in original or nonsensical so remove it (if empty)              
            if (wp.Description != string.Empty)
            {
                XmlElement elem7 = xmldoc.CreateElement("desc", NameSpace);
                elem7.InnerText = wp.Description;
                elem1.AppendChild(elem7);
            }

            elem1.AppendChild(elem3);

            gpx.InsertBefore(elem1, afterWaypoints);
        }
        Changed = false;
        // Writes the whole tree, including any track renames, width changes and removals made
        // since loading.
        xmldoc.Save(filename);
    }

    /// <summary>
    /// Identifies the track by name, point count trknum and first point trkpt, because names alone
    /// can repeat. Only the first trk matching all three is renamed, in the XML only; Tracks is not
    /// updated here.
    /// </summary>
    public void RenameTrack(string trackName, string newName, int trknum, PointF trkpt)
    {
        _log.Debug("Track name: " + trackName + " " + newName + " "+trknum.ToString()+ " "+trkpt.ToString());
        // The track name goes through AppHelper.xmlfix and is embedded in the predicate, so only
        // trk elements whose name child equals it are returned.
        XmlNodeList trks = xmldoc.SelectNodes("//def:trk[def:name=concat('" + AppHelper.xmlfix(trackName) + "', '')]", xmlnsManager);
        if (trks != null)
        {                
            foreach (XmlNode t in trks)
            {
                XmlNodeList trkpts = t.SelectNodes(".//def:trkpt", xmlnsManager);
                if (trkpts.Count == trknum)
                {
                    float tlat = 0;
                    float tlon = 0;
                    foreach (XmlAttribute trkAttri in trkpts[0].Attributes)
                    {
                        if (trkAttri.Name == "lat")
                        {
                            // TryParse leaves 0 when the attribute cannot be parsed, which then
                            // simply fails to match a real coordinate.
                            float.TryParse(trkAttri.Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out tlat);
                        }
                        else if (trkAttri.Name == "lon")
                        {
                            float.TryParse(trkAttri.Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out tlon);
                        }
                    }
                    // Exact float equality works for points the constructor read, since both sides
                    // come from parsing the same attribute text in the invariant culture.
                    if (tlat == trkpt.Y && tlon == trkpt.X)
                    {
                        XmlNode nameNode = t.SelectSingleNode("./def:name", xmlnsManager);
                        nameNode.InnerText = newName;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the track exactly as RenameTrack does and stores trackWidth in its DisplayWidth
    /// extension, creating the missing elements as needed. Only the XML changes; the Track objects
    /// in Tracks are left as they are.
    /// </summary>
    public void SetTrackType(string trackName, int trackWidth, int trknum, PointF trkpt)
    {
        _log.Debug("Track width: " + trackName + " " + trackWidth  + " " + trknum.ToString() + " " + trkpt.ToString());
        XmlNodeList trks = xmldoc.SelectNodes("//def:trk[def:name=concat('" + AppHelper.xmlfix(trackName) + "', '')]", xmlnsManager);
        if (trks != null)
        {
            foreach (XmlNode t in trks)
            {
                XmlNodeList trkpts = t.SelectNodes(".//def:trkpt", xmlnsManager);
                if (trkpts.Count == trknum)
                {
                    float tlat = 0;
                    float tlon = 0;
                    foreach (XmlAttribute trkAttri in trkpts[0].Attributes)
                    {
                        switch (trkAttri.Name)
                        {
                            case "lat":
                                float.TryParse(trkAttri.Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out tlat);
                                break;
                            case "lon":
                                float.TryParse(trkAttri.Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out tlon);
                                break;
                        }
                    }
                    if (tlat == trkpt.Y && tlon == trkpt.X)
                    {                            
                        _log.Debug("*******  Found DisplayWidth *******");                            
                        XmlNode nameNode1 = t.SelectSingleNode("./def:extensions/gpxtpx:TrackExtension/gpxtpx:DisplayWidth", xmlnsManager);
                        // An existing DisplayWidth is overwritten in place and the search stops.
                        if (nameNode1 != null)
                        {
                            nameNode1.InnerText = trackWidth.ToString();
                            break;
                        }
                        // Created in the gpxtpx namespace so the path the constructor queries
                        // finds it after the file is saved and reloaded.
                        XmlElement trkWidth = xmldoc.CreateElement("gpxtpx", "DisplayWidth", "http://www.garmin.com/xmlschemas/TrackPointExtension/v1");
                        trkWidth.InnerText = trackWidth.ToString();
                        XmlNode trkExtn = t.SelectSingleNode("./def:extensions/gpxtpx:TrackExtension", xmlnsManager);
                        if (trkExtn == null)
                        {
                            // No track extension yet, put one in the extensions element or in a new one after the name element
                            XmlNode trkName = t.SelectSingleNode("./def:name", xmlnsManager);
                            trkExtn = xmldoc.CreateElement("gpxtpx", "TrackExtension", "http://www.garmin.com/xmlschemas/TrackPointExtension/v1");
                            (t.SelectSingleNode("./def:extensions", xmlnsManager) ?? t.InsertAfter(xmldoc.CreateElement("extensions", NameSpace), trkName)).AppendChild(trkExtn);
                        }
                        trkExtn.AppendChild(trkWidth);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the same value as the XmlFile property, reflecting any SaveAs target.
    /// </summary>
    public string GetXmlFile()
    {
        return XmlFile;
    }

    /// <summary>
    /// The box is rebuilt only when the removed waypoint lies on one of its edges, because removing
    /// an interior point cannot shrink it. With MaxLon 10, removing a point at longitude 10
    /// triggers a full rescan of the remaining waypoints and all track points. A point at longitude
    /// 5 with its latitude on no edge does not. When nothing is left, the bounds return to the
    /// 500/-500 sentinels.
    /// </summary>
    public void RemoveWaypoint(PointOfInterest wp)
    {
        bool setMaxNewMin = false;

        if (MaxLon == wp.PoiLocation.X || MaxLat == wp.PoiLocation.Y || MinLon == wp.PoiLocation.X || MinLat == wp.PoiLocation.Y)
        {
            setMaxNewMin = true;
        }
        Waypoints.Remove(wp);
        float longitude;
        float latitude;
        if (setMaxNewMin)
        { 
            MaxLat = -500;
            MaxLon = -500;
            MinLat = 500;
            MinLon = 500;
            foreach (PointOfInterest w in Waypoints)
            {
                longitude = w.PoiLocation.X;
                latitude = w.PoiLocation.Y;
                MinLon = Math.Min(MinLon, longitude);
                MaxLon = Math.Max(MaxLon, longitude);
                MinLat = Math.Min(MinLat, latitude);
                MaxLat = Math.Max(MaxLat, latitude);
            }

            foreach (Track track in Tracks)
            {
                foreach (PointF p in track.Trackpoints)
                {
                    MinLon = Math.Min(MinLon, p.X);
                    MaxLon = Math.Max(MaxLon, p.X);
                    MinLat = Math.Min(MinLat, p.Y);
                    MaxLat = Math.Max(MaxLat, p.Y);
                }
            }
        }
        Changed = true;
    }

    /// <summary>
    /// Matches the XML trk by name, point count and first point, like RenameTrack. It removes the
    /// trk from the document and t from Tracks, sets Changed, and rescans every remaining waypoint
    /// and track point for the bounds. The loop does not break, so every trk matching all three is
    /// removed.
    /// </summary>
    public void RemoveTrack(Track t)
    {
        XmlNodeList trks = xmldoc.SelectNodes("//def:trk[def:name=concat('" + AppHelper.xmlfix(t.TrackName) + "', '')]", xmlnsManager);
        if (trks != null)
        {
            foreach (XmlNode trk in trks)
            {
                XmlNodeList trkpts = trk.SelectNodes(".//def:trkpt", xmlnsManager);
                if (trkpts.Count == t.Trackpoints.Count)
                {
                    float tlat = 0;
                    float tlon = 0;
                    // Indexing the first point needs a non-empty track, which holds for tracks
                    // built by the constructor since it keeps only those with two or more points.
                    PointF firstPoint = t.Trackpoints[0];
                    foreach (XmlAttribute trkAttri in trkpts[0].Attributes)
                    {
                        if (trkAttri.Name == "lat")
                        {
                            float.TryParse(trkAttri.Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out tlat);
                        }
                        else if (trkAttri.Name == "lon")
                        {
                            float.TryParse(trkAttri.Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out tlon);
                        }
                    }
                    if (tlat == firstPoint.Y && tlon == firstPoint.X)
                    {
                        // Remove the track
                        xmldoc.DocumentElement.RemoveChild(trk);
                        Changed = true;
                        // SetMinMax
                        Tracks.Remove(t);
                        MaxLat = -500;
                        MaxLon = -500;
                        MinLat = 500;
                        MinLon = 500;
                        foreach (PointOfInterest w in Waypoints)
                        {
                            float longitude = w.PoiLocation.X;
                            float latitude = w.PoiLocation.Y;
                            MinLon = Math.Min(MinLon, longitude);
                            MaxLon = Math.Max(MaxLon, longitude);
                            MinLat = Math.Min(MinLat, latitude);
                            MaxLat = Math.Max(MaxLat, latitude);
                        }

                        foreach (Track track in Tracks)
                        {
                            foreach (PointF p in track.Trackpoints)
                            {
                                MinLon = Math.Min(MinLon, p.X);
                                MaxLon = Math.Max(MaxLon, p.X);
                                MinLat = Math.Min(MinLat, p.Y);
                                MaxLat = Math.Max(MaxLat, p.Y);
                            }
                        }
                    }

                }
            }
        }
    }
}
