/*
 * Serialises a record of type 0x44 made of two single-byte indexes, a 2-byte subtype and the
 * encoded name.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed class TextPacket : MessageBuilder
{
    private byte attributesIndex;
    private byte bitmapIndex;
    private short subType;
    private string name;
    public TextPacket(byte attributesIndex, byte bitmapIndex, short subType, string name)
    {
        recordType = 0x44;
        this.attributesIndex = attributesIndex;
        this.bitmapIndex = bitmapIndex;
        this.subType = subType;
        this.name = name;
    }
    public byte[] Serialize()
    {
        payload.Add(attributesIndex);
        payload.Add(bitmapIndex);
        // BitConverter turns a short into exactly two bytes in machine byte order, so the name
        // always starts at payload offset 4.
        payload.AddRange(BitConverter.GetBytes(subType));
        payload.AddRange(EncodeAsciiZ(name));
        return Build();
    }
}
