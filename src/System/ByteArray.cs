using System;
using System.Text;

namespace Valnenix.System
{
    /// <summary>
    /// Reads the encodings of the tachograph data: unsigned big-endian integers, TimeReal, Datef,
    /// BCD, hex, IA5 and code-page text. A read past the end of data throws.
    /// </summary>
    public static class ByteArray
    {
        public static byte ToUInt8(byte[] data, int offset)
        {
            return data[offset];
        }

        public static ushort ToUInt16(byte[] data, int offset)
        {
            return (ushort)(data[offset] << 8 | data[offset + 1]);
        }

        public static uint ToUInt24(byte[] data, int offset)
        {
            return (uint)(data[offset] << 16 | data[offset + 1] << 8 | data[offset + 2]);
        }

        public static uint ToUInt32(byte[] data, int offset)
        {
            return (uint)data[offset] << 24 | ToUInt24(data, offset + 1);
        }

        public static byte[] Subbyte(byte[] data, int offset, int length)
        {
            byte[] result = new byte[length];
            Array.Copy(data, offset, result, 0, length);
            return result;
        }

        public static byte[] Concat(byte[] first, byte[] second)
        {
            byte[] result = new byte[first.Length + second.Length];
            first.CopyTo(result, 0);
            second.CopyTo(result, first.Length);
            return result;
        }

        public static TimeReal ToTimeReal(byte[] data, int offset)
        {
            return new TimeReal(ToUInt32(data, offset));
        }

        /// <summary>
        /// Datef: year in two BCD bytes, then month and day, e.g. 19 71 02 28 is 28 Feb 1971.
        /// </summary>
        public static DateF ToDateF(byte[] data, int offset)
        {
            return new DateF(int.Parse(ToBCDString(data, offset, 2)),
                int.Parse(ToBCDString(data, offset + 2, 1)),
                int.Parse(ToBCDString(data, offset + 3, 1)));
        }

        /// <summary>
        /// Two decimal digits a byte, high nibble first: 12 34 gives "1234".
        /// </summary>
        public static string ToBCDString(byte[] data, int offset, int length)
        {
            StringBuilder result = new StringBuilder();
            foreach (byte b in Subbyte(data, offset, length))
                result.Append(b >> 4).Append(b & 0x0F);
            return result.ToString();
        }

        public static string ToHexString(byte[] data, int offset, int length)
        {
            return Convert.ToHexString(data, offset, length);
        }

        public static string ToIA5String(byte[] data, int offset, int length)
        {
            return Encoding.ASCII.GetString(Subbyte(data, offset, length));
        }

        /// <summary>
        /// Code-page text: the first byte N names ISO/IEC 8859-N for the other length-1 bytes.
        /// Code page 0, or one that the framework cannot serve, reads as 8859-1. Padding stays.
        /// </summary>
        public static string ToString(byte[] data, int offset, int length)
        {
            // 8859-N is code page 28590 + N; the provider gives null for a page it does not serve
            Encoding encoding = CodePagesEncodingProvider.Instance.GetEncoding(28590 + data[offset]) ?? Encoding.Latin1;
            return encoding.GetString(Subbyte(data, offset + 1, length - 1));
        }
    }
}
