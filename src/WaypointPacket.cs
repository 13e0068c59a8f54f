using System;
using System.Text;
using log4net;

sealed class WaypointPacket : MessageBuilder
{
    int x, y, color, wor, lpr, thickness;
    string name;
    int namex, namey, length;

    public WaypointPacket(int x, int y, float color, float worrens, float lprens, float thickness, string name, int namex, int namey, int length)
    {
        this.recordType = 0x4C;
        this.x = x;
        this.y = y;
        this.color = Converter.FloatToInt(color);
        this.wor = Converter.FloatToInt(worrens);
        this.lpr = Converter.FloatToInt(lprens);
        this.thickness = Converter.FloatToInt(thickness);
        this.name = name;
        this.namex = namex;
        this.namey = namey;
        this.length = length;
    }

    /// <summary>
    /// Generates the byte code of this record
    /// </summary>
    /// <returns>Byte code for the record</returns>
    public byte[] ToBytes()
    {
        /*
         * int        Position X
         * int        Position Y
         * int        Color
         * int        World Resolution
         * int        Length Resolution
         * int        Thickness
         * char[]     Name
         * byte       4 
         * byte       0
         * byte       3
         * byte       0
         * int        Name X
         * int        Name Y
         * int        Length
         * byte       1 */

        this.payload.AddRange(BitConverter.GetBytes(x));
        this.payload.AddRange(BitConverter.GetBytes(y));
        this.payload.AddRange(BitConverter.GetBytes(color));
        this.payload.AddRange(BitConverter.GetBytes(wor));
        this.payload.AddRange(BitConverter.GetBytes(lpr));
        this.payload.AddRange(BitConverter.GetBytes(thickness));
        this.payload.AddRange(EncodeAsciiZ(name));
        payload.Add((byte)4);
        payload.Add((byte)0);
        payload.Add((byte)3);
        payload.Add((byte)0);

        payload.AddRange(BitConverter.GetBytes(namex));
        payload.AddRange(BitConverter.GetBytes(namey));
        payload.AddRange(BitConverter.GetBytes(length));
        payload.Add((byte)1);
        return this.Build();
    }
}
