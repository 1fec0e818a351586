/*
 * Parses 53 bytes: a 36-byte authority string, the nation byte at offset 36, and a 16-character
 * IA5 licence number at offset 37.
 */
using Valnenix.System;
namespace Valnenix.Files
{
    public class DrivingLicenceInfo : DataModel
    {
        public string drivingLicenceIssuingAuthority;
        public byte drivingLicenceIssuingNation;
        public string drivingLicenceNumber;

        internal DrivingLicenceInfo(byte[] data) : base(data) {
            drivingLicenceIssuingAuthority = ByteArray.ToString(data, 0, 36);
            drivingLicenceIssuingNation = data[36];
            drivingLicenceNumber = ByteArray.ToIA5String(data, 37, 16);
        }
    }
}
