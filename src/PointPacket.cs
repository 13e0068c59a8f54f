/*
 * Serialises a map record of type 0x42 that holds a map number, a zero subtype, four bounding
 * coordinates converted by Converter.FloatToInt, and a name.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed class PointPacket : MessageBuilder
{
    private int mapNumber;
    private int subType;
    private int north;
    private int east;
    private int south;
    private int west;
    private string name;
    public PointPacket(int mapNumber, float north, float east, float south, float west, string name)
    {
        recordType = 0x42;
        this.mapNumber = mapNumber;
        this.north = Converter.FloatToInt(north);
        this.east = Converter.FloatToInt(east);
        this.south = Converter.FloatToInt(south);
        this.west = Converter.FloatToInt(west);
        this.name = name;
        subType = 0;
    }
    public byte[] Serialize()
    {
        // The fields are written in this order as 4-byte ints in the machine's byte order, giving
        // 24 bytes before the encoded name.
        payload.AddRange(BitConverter.GetBytes(mapNumber));
        payload.AddRange(BitConverter.GetBytes(subType));
        payload.AddRange(BitConverter.GetBytes(north));
        payload.AddRange(BitConverter.GetBytes(east));
        payload.AddRange(BitConverter.GetBytes(south));
        payload.AddRange(BitConverter.GetBytes(west));
        payload.AddRange(EncodeAsciiZ(name));
        return Build();
    }
}
