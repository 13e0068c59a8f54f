/*
 * Keeps per-user program options behind one shared settings object. Each property reads and writes
 * a named entry in the base class's store. Until a user value exists, the attribute string
 * supplies the value, converted to the property's type; for example "False" becomes false and "24"
 * becomes the byte 24.
 */
using System.Configuration;

namespace gpx2img.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once when the class is first used and wrapped by Synchronized so the one instance
        /// can be shared across threads; Default hands out this same object every time.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("relative")]
        public string pathType
        {
            // The key must match the stored entry's name exactly, and the cast expects that entry
            // to hold a string.
            get { return (string)this["pathType"]; }
            set { this["pathType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool blankOverview
        {
            get { return (bool)this["blankOverview"]; }
            set { this["blankOverview"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool clearTileCache
        {
            get { return (bool)this["clearTileCache"]; }
            set { this["clearTileCache"] = value; }
        }

        /// <summary>
        /// An empty default means no target directory is set until one is saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string targetDirectory
        {
            get { return (string)this["targetDirectory"]; }
            set { this["targetDirectory"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("gpx2img")]
        public string mapName
        {
            get { return (string)this["mapName"]; }
            set { this["mapName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool installInMapsource
        {
            get { return (bool)this["installInMapsource"]; }
            set { this["installInMapsource"] = value; }
        }

        /// <summary>
        /// The byte type limits these detail values to 0–255; the defaults put each upper value
        /// above its lower one, 24 over 20 here and 19 over 16 for the overview pair.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("24")]
        public byte mapDetailUpper
        {
            get { return (byte)this["mapDetailUpper"]; }
            set { this["mapDetailUpper"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("20")]
        public byte mapDetailLower
        {
            get { return (byte)this["mapDetailLower"]; }
            set { this["mapDetailLower"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("19")]
        public byte mapOverviewDetailUpper
        {
            get { return (byte)this["mapOverviewDetailUpper"]; }
            set { this["mapOverviewDetailUpper"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("16")]
        public byte mapOverviewDetailLower
        {
            get { return (byte)this["mapOverviewDetailLower"]; }
            set { this["mapOverviewDetailLower"] = value; }
        }
    }
}
