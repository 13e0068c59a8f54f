using System;
using System.Text;
using log4net;

sealed class WaypointPacket : MessageBuilder
{
    int mapNumber, parentMap, north, east, south, west;
    string name;
    int rgnSize, treSize, lblSize;

    public WaypointPacket(int mapNumber, int parentMap, float north, float east, float south, float west, string name, int rgnSize, int treSize, int lblSize)
    {
        // Record type 0x4C marks a tile block; MapTests picks the tile entries out of the index
        // file by this id.
        this.recordType = 0x4C;
        this.mapNumber = mapNumber;
        this.parentMap = parentMap;
        // The four edges are kept as the ints Converter.FloatToInt gives, so they go out as 4-byte
        // ints and not as floats.
        this.north = Converter.FloatToInt(north);
        this.east = Converter.FloatToInt(east);
        this.south = Converter.FloatToInt(south);
        this.west = Converter.FloatToInt(west);
        this.name = name;
        this.rgnSize = rgnSize;
        this.treSize = treSize;
        this.lblSize = lblSize;
    }

    /// <summary>
    /// Generates the byte code of this record
    /// </summary>
    /// <returns>Byte code for the record</returns>
    public byte[] ToBytes()
    {
        /*
         * int        Map number
         * int        Parent map
         * int        North
         * int        East
         * int        South
         * int        West
         * char[]     Name
         * byte       4 
         * byte       0
         * byte       3
         * byte       0
         * int        RGN size
         * int        TRE size
         * int        LBL size
         * byte       1 */

        this.payload.AddRange(BitConverter.GetBytes(mapNumber));
        this.payload.AddRange(BitConverter.GetBytes(parentMap));
        this.payload.AddRange(BitConverter.GetBytes(north));
        this.payload.AddRange(BitConverter.GetBytes(east));
        this.payload.AddRange(BitConverter.GetBytes(south));
        this.payload.AddRange(BitConverter.GetBytes(west));
        // The six ints before the name fill 24 bytes, so the name starts at offset 24. MapTests
        // finds the sizes by looking for the first zero byte from there and stepping 5 bytes past
        // it.
        this.payload.AddRange(EncodeAsciiZ(name));
        payload.Add((byte)4);
        payload.Add((byte)0);
        payload.Add((byte)3);
        payload.Add((byte)0);

        // BitConverter writes in the machine's byte order, which is little-endian on x86 and x64.
        payload.AddRange(BitConverter.GetBytes(rgnSize));
        payload.AddRange(BitConverter.GetBytes(treSize));
        payload.AddRange(BitConverter.GetBytes(lblSize));
        payload.Add((byte)1);
        return this.Build();
    }
}
