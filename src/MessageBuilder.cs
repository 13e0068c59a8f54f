/*
 * Serializes a record as one type byte, a two-byte payload length and the payload bytes.
 */
using System;
using System.Collections.Generic;
class MessageBuilder
{
    protected byte recordType;
    protected byte[] lengthBytes;
    protected List<byte> payload;

    public MessageBuilder()
    {
        payload = new List<byte>();
    }

    public byte[] Build()
    {
        // The count is cast to short and encoded in machine byte order; counts above 32767 wrap
        // around.
        lengthBytes = BitConverter.GetBytes((short)(payload.Count));
        var array = new byte[payload.Count + 3];
        array[0] = recordType;
        array[1] = lengthBytes[0];
        array[2] = lengthBytes[1];
        Array.Copy(payload.ToArray(), 0, array, 3, payload.Count);
        return array;
    }

    protected byte[] EncodeAsciiZ(string text)
    {
        var ascIIEncoding = new System.Text.ASCIIEncoding();
        var bytes = ascIIEncoding.GetBytes(text);
        // A zero terminator is appended, so "AB" becomes three bytes.
        var array = new byte[bytes.Length + 1];
        Array.Copy(bytes, array, bytes.Length);
        array[array.Length - 1] = 0;
        return array;
    }
}
