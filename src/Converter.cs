using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Writes the TDB index of a map: a run of blocks, each one id byte, a 16-bit length and the payload.
/// </summary>
sealed class Converter
{
    private byte[] header;
    private readonly List<byte[]> copyrights = new List<byte[]>();
    private byte[] overview;
    private readonly List<byte[]> tiles = new List<byte[]>();

    /// <summary>
    /// Converts degrees to map units: 2^32 units to 360 degrees.
    /// </summary>
    public static int FloatToInt(float degrees)
    {
        // Scales by 2^32/360 and rounds through long before narrowing. For example, 90 degrees
        // gives 1073741824, and 180 gives 2147483648, which the unchecked cast wraps to
        // -2147483648.
        return unchecked((int)(long)Math.Round(degrees / 360.0 * 4294967296.0));
    }

    public void SetHeader(int productId, string seriesName, short productVersion, string familyName)
    {
        header = new HeaderPacket(productId, seriesName, productVersion, familyName).ToBytes();
    }

    public void AddCopyright(byte attributesIndex, byte bitmapIndex, short subType, string text)
    {
        copyrights.Add(new TextPacket(attributesIndex, bitmapIndex, subType, text).Serialize());
    }

    public void SetOverview(int mapNumber, float north, float east, float south, float west, string name)
    {
        overview = new PointPacket(mapNumber, north, east, south, west, name).Serialize();
    }

    public void AddTile(int mapNumber, int parentMap, float north, float east, float south, float west, string name, int rgnSize, int treSize, int lblSize)
    {
        tiles.Add(new WaypointPacket(mapNumber, parentMap, north, east, south, west, name, rgnSize, treSize, lblSize).ToBytes());
    }

    public void Save(string fileName)
    {
        using (FileStream stream = File.Create(fileName))
        {
            stream.Write(header, 0, header.Length);
            foreach (byte[] block in copyrights)
            {
                stream.Write(block, 0, block.Length);
            }
            stream.Write(overview, 0, overview.Length);
            foreach (byte[] block in tiles)
            {
                stream.Write(block, 0, block.Length);
            }
        }
    }
}
