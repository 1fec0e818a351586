using Valnenix.System;
namespace Valnenix.Files
{
    /// <summary>
    /// 16 IA5 characters: the owner identification (13), then the consecutive, replacement and
    /// renewal indexes. A driver card's identification takes 14 of them.
    /// </summary>
    public struct CardNumber
    {
        public string ownerIdentification;
        private string number;

        internal CardNumber(byte[] data)
        {
            number = ByteArray.ToIA5String(data, 0, 16);
            ownerIdentification = number.Substring(0, 13);
        }

        public override string ToString()
        {
            return number;
        }
    }

    public struct ExtendedSerialNumber
    {
        public uint serialNumber;
        public string monthYear;
        public byte type;
        public byte manufacturerCode;

        internal ExtendedSerialNumber(byte[] data)
        {
            serialNumber = ByteArray.ToUInt32(data, 0);
            monthYear = ByteArray.ToBCDString(data, 4, 2);
            type = data[6];
            manufacturerCode = data[7];
        }
    }
}
