/*
 * Reads and writes protocol buffer wire values on a Stream: base-128 varints, little-endian fixed
 * 32- and 64-bit numbers, and length-prefixed byte arrays, with keys built from a field number and
 * a wire type. A reader calls ReadKey in a loop, then the Read method that matches the wire type,
 * or SkipKey for a field it does not know. ReadKey, ReadBytes and SkipKey use Position and Length,
 * so the stream must support both.
 */
using System;
using System.IO;

namespace SilentOrbit.ProtocolBuffers
{
  // The protobuf wire format: keys, varints, fixed 32/64-bit values and length-delimited bytes.
  public static class ProtocolParser
  {
    public static ulong ReadUInt64(Stream s)
    {
      // Each byte adds its low seven bits at the next shift, and a byte below 0x80 ends the value.
      // For example, 0xAC 0x02 gives 44 + (2 << 7) = 300. Ten bytes cover 64 bits, so if the tenth
      // byte still has its high bit set, the method throws.
      ulong v = 0;
      for (int shift = 0; shift < 64; shift += 7) {
        int b = s.ReadByte();
        if (b < 0) throw new EndOfStreamException();
        v |= (ulong)(b & 0x7f) << shift;
        if (b < 0x80) return v;
      }
      throw new InvalidDataException("varint longer than 10 bytes");
    }

    public static void WriteUInt64(Stream s, ulong v)
    {
      // Writes seven bits at a time and sets the high bit while more bits remain. 300 becomes 0xAC
      // 0x02, and 0 becomes a single 0x00 byte.
      for (; v >= 0x80; v >>= 7) s.WriteByte((byte)(v | 0x80));
      s.WriteByte((byte)v);
    }

    // false at the end of the stream
    public static bool ReadKey(Stream s, out int field, out Wire wire)
    {
      field = 0; wire = Wire.Varint;
      // At or past the end it returns false instead of throwing, which is what ends the caller's
      // read loop.
      if (s.Position >= s.Length) return false;
      ulong key = ReadUInt64(s);
      // The low three bits are the wire type and the rest is the field number, so key 26 splits
      // into field 3 and wire type 2.
      field = (int)(key >> 3); wire = (Wire)(key & 7);
      return true;
    }

    public static void WriteKey(Stream s, int field, Wire wire)
    {
      WriteUInt64(s, ((ulong)field << 3) | (ulong)wire);
    }

    public static uint ReadFixed32(Stream s) { return (uint)ReadLE(s, 4); }
    public static ulong ReadFixed64(Stream s) { return ReadLE(s, 8); }
    public static void WriteFixed32(Stream s, uint v) { WriteLE(s, v, 4); }
    public static void WriteFixed64(Stream s, ulong v) { WriteLE(s, v, 8); }

    static ulong ReadLE(Stream s, int n)
    {
      ulong v = 0;
      for (int i = 0; i < n; i++) {
        int b = s.ReadByte();
        if (b < 0) throw new EndOfStreamException();
        // Bytes come least significant first, so 01 02 00 00 reads as 513.
        v |= (ulong)b << (8 * i);
      }
      return v;
    }

    static void WriteLE(Stream s, ulong v, int n)
    {
      for (int i = 0; i < n; i++, v >>= 8) s.WriteByte((byte)v);
    }

    public static byte[] ReadBytes(Stream s)
    {
      ulong n = ReadUInt64(s);
      // The length is checked against the bytes left before the array is allocated. A length
      // larger than the rest of the stream throws instead of allocating.
      if (n > (ulong)(s.Length - s.Position)) throw new EndOfStreamException();
      var b = new byte[n];
      s.ReadExactly(b, 0, b.Length);
      return b;
    }

    public static void WriteBytes(Stream s, byte[] b)
    {
      WriteUInt64(s, (ulong)b.Length);
      s.Write(b, 0, b.Length);
    }

    // Skips the value of a field the reader does not know.
    public static void SkipKey(Stream s, Wire wire)
    {
      switch (wire) {
        case Wire.Varint: ReadUInt64(s); break;
        case Wire.Fixed64: s.Seek(8, SeekOrigin.Current); break;
        case Wire.Fixed32: s.Seek(4, SeekOrigin.Current); break;
        case Wire.LengthDelimited: s.Seek((long)ReadUInt64(s), SeekOrigin.Current); break;
        default: throw new InvalidDataException("unknown wire type " + wire);
      }
      // A seek past the end is caught here by comparing the position with the length.
      if (s.Position > s.Length) throw new EndOfStreamException();
    }
  }
}
