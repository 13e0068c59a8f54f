/*
 * Two-way lookup between zoom levels 12 to 24 and the distance labels shown in the level combo
 * boxes.
 */
using System.Collections.Generic;

namespace gpx2img
{
    internal sealed class ZoomLevelConverter
    {
        /// <summary>
        /// Every label is distinct, so each one maps back to exactly one level.
        /// </summary>
        public static Dictionary<byte, string> LevelNames = new Dictionary<byte, string>()
        {
            {24, "136390 m"},
            {23, "68190 m"},
            {22, "34095 m"},
            {21, "17047 m"},
            {20, "8523 m"},
            {19, "4261 m"},
            {18, "2130 m"},
            {17, "1065 m"},
            {16, "532 m"},
            {15, "265 m"},
            {14, "132 m"},
            {13, "66 m"},
            {12, "33 m"}
        };

        /// <summary>
        /// Returns null for any level outside 12 to 24.
        /// </summary>
        public static string NameOf(byte z)
        {
            string s;
            if (LevelNames.TryGetValue(z, out s))
            {
                return s;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Scans the table linearly for the label. It returns 0, which is not a key, for an absent
        /// label, including null.
        /// </summary>
        public static byte LevelOf(string s)
        {
            byte b;
            if (LevelNames.ContainsValue(s))
            {
                foreach (var kvp in LevelNames)
                {
                    if (kvp.Value == s)
                    {
                        b = kvp.Key;
                        return b;
                    }
                }
                return 0;
            }
            else
            {
                return 0;
            }
        }
    }
}
