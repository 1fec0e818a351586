/*
 * Holds one timestamp, read from offset 0.
 */
using Valnenix.System;
namespace Valnenix.Files
{
    public class DriverCardDownload : DataModel
    {
        public TimeReal lastCardDownload;

        internal DriverCardDownload(byte[] data) : base(data)
        {
            lastCardDownload = ByteArray.ToTimeReal(data, 0);
        }
    }
}
