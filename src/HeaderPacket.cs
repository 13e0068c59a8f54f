/*
 * Builds a TDB header block by filling the inherited payload in a fixed field order and passing it
 * to Build.
 */
using System;

/// <summary>
/// TDB header block (0x50): product id, series name, product version and family name.
/// </summary>
sealed class HeaderPacket : MessageBuilder
{
    private short productId;
    private string seriesName;
    private short productVersion;
    private string familyName;

    public HeaderPacket(int productId, string seriesName, short productVersion, string familyName)
    {
        this.recordType = 0x50;
        // Only the low 16 bits are kept, so 70000 becomes 4464.
        this.productId = (short)productId;
        this.seriesName = seriesName;
        this.productVersion = productVersion;
        this.familyName = familyName;
    }

    public byte[] ToBytes()
    {
        // Fields follow this order: product id, a zero short, the constant 300, series name,
        // product version, family name. BitConverter writes the shorts in the machine's byte
        // order.
        payload.AddRange(BitConverter.GetBytes(productId));
        payload.AddRange(BitConverter.GetBytes((short)0));
        payload.AddRange(BitConverter.GetBytes((short)300));
        payload.AddRange(EncodeAsciiZ(seriesName));
        payload.AddRange(BitConverter.GetBytes(productVersion));
        payload.AddRange(EncodeAsciiZ(familyName));
        return Build();
    }
}
