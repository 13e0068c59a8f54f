using System;
using System.Collections.Generic;
using System.Text;

internal sealed class PointPacket : MessageBuilder
{
    private int type;
    private int subType;
    private int xLocation;
    private int yLocation;
    private int xTextPosition;
    private int yTextPosition;
    private string name;
    public PointPacket(int type, float xLocation, float yLocation, float xTextPosition, float yTextPosition, string name)
    {
        recordType = 0x42;
        this.type = type;
        this.xLocation = Converter.FloatToInt(xLocation);
        this.yLocation = Converter.FloatToInt(yLocation);
        this.xTextPosition = Converter.FloatToInt(xTextPosition);
        this.yTextPosition = Converter.FloatToInt(yTextPosition);
        this.name = name;
        subType = 0;
    }
    public byte[] Serialize()
    {
        payload.AddRange(BitConverter.GetBytes((int)type));
        payload.AddRange(BitConverter.GetBytes((int)subType));
        payload.AddRange(BitConverter.GetBytes((int)xLocation));
        payload.AddRange(BitConverter.GetBytes((int)yLocation));
        payload.AddRange(BitConverter.GetBytes((int)xTextPosition));
        payload.AddRange(BitConverter.GetBytes((int)yTextPosition));
        payload.AddRange(EncodeAsciiZ(name));
        return Build();
    }
}
