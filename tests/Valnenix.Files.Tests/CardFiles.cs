/*
 * Builds temporary card files for tests from values encoded into bytes. Bytes turns each value
 * into bytes in order, and Section wraps one encoded value with its hex FID, an appendix byte and
 * a big-endian length. Write joins the sections into a new temporary file and returns its path.
 * Workshop and DriverKey put together fixed sample files from the Name and DailyRecord helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Valnenix.Files.Tests
{
    /// <summary>
    /// Writes small card files: sections framed as FID, appendix, length and value.
    /// </summary>
    static class CardFiles
    {
        public static string Write(params byte[][] sections)
        {
            // GetTempFileName creates an empty file, which is then overwritten; nothing here
            // deletes it.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, Bytes(sections));
            return path;
        }

        public static byte[] Section(string fileID, byte appendix, params object[] value)
        {
            byte[] data = Bytes(value);
            // The FID string "0520" becomes bytes 05 20. The length is cast to ushort, so a
            // 36-byte Name is framed as 00 24, and values over 65535 wrap.
            return Bytes(Convert.FromHexString(fileID), appendix, (ushort)data.Length, data);
        }

        /// <summary>
        /// Joins byte arrays, bytes, big-endian ushorts and uints, UTC times (TimeReal) and IA5 text.
        /// </summary>
        public static byte[] Bytes(params object[] parts)
        {
            var result = new List<byte>();
            foreach (object part in parts)
            {
                switch (part)
                {
                    case byte[] b: result.AddRange(b); break;
                    case byte b: result.Add(b); break;
                    case ushort u: result.Add((byte)(u >> 8)); result.Add((byte)u); break;
                    // On a little-endian host, reversing the four appended bytes makes the value
                    // big-endian, so 0x01020304 is written as 01 02 03 04.
                    case uint u: result.AddRange(BitConverter.GetBytes(u)); result.Reverse(result.Count - 4, 4); break;
                    // Whole seconds since the Unix epoch are kept and fractions are truncated;
                    // DateTime.Kind is not converted.
                    case DateTime t: result.AddRange(Bytes((uint)(t - DateTime.UnixEpoch).TotalSeconds)); break;
                    case string s: result.AddRange(Encoding.ASCII.GetBytes(s)); break;
                    // An unsupported type throws here, including a plain int literal with no byte
                    // or ushort cast.
                    default: throw new ArgumentException(part.ToString());
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// A Name of 36 bytes: code page 1, then the text padded with spaces
        /// </summary>
        public static byte[] Name(string text)
        {
            // PadRight only pads, so text longer than 35 characters gives more than 36 bytes.
            return Bytes((byte)1, text.PadRight(35));
        }

        /// <summary>
        /// An activity daily record of the given day and change infos; presence counter 1234
        /// </summary>
        public static byte[] DailyRecord(DateTime date, params ushort[] changes)
        {
            // The 12 header bytes are two ushorts, a four-byte time, two counter bytes and the
            // ushort 250; each change adds 2 bytes.
            var record = new List<object> { (ushort)0, (ushort)(12 + 2 * changes.Length), date, (byte)0x12, (byte)0x34, (ushort)250 };
            foreach (ushort change in changes)
                record.Add(change);
            return Bytes(record.ToArray());
        }

        public static string Workshop()
        {
            byte[] identification = Bytes((byte)0x0D, "DW00000123456701", Name("KBA"),
                new DateTime(2025, 1, 1), new DateTime(2025, 2, 1, 8, 0, 0), new DateTime(2030, 1, 31, 23, 59, 59),
                Name("Werkstatt Nord"), Name("Hafenstr. 1, Kiel"), Name("Smith"), Name("John Paul"), "en");
            // The change values put a minute count in the low bits, so 370 is 6×60+10.
            return Write(
                Section("0501", 0, (byte)2, new byte[9]),
                Section("0520", 2, identification),
                // changes at 06:10 (work) and 14:35 (rest)
                Section("0504", 2, (ushort)0, (ushort)0, DailyRecord(new DateTime(2026, 1, 2), (ushort)(0x1000 | 370), (ushort)875)));
        }

        public static string DriverKey()
        {
            // 480 in the low bits is 8×60 minutes.
            return Write(
                Section("0501", 0, (byte)0xAA, new byte[9]),
                Section("0520", 0, new DateTime(2024, 5, 6), Name("Mustermann"), Name("Max"), Name("Spedition Ost")),
                Section("0521", 0, Name("Amt"), (byte)0x0D, "LIC123".PadRight(16)),
                Section("0504", 0, (ushort)0, (ushort)0, DailyRecord(new DateTime(2026, 3, 4), (ushort)(0x1800 | 480))));
        }
    }
}
