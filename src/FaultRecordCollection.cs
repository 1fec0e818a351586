/*
 * Cuts the data into 24-byte fault slots and skips any whose type byte is 0. Each record reads its
 * type, begin and end times at 1 and 5, the nation at 9 and a 14-character registration at 10.
 */
using Valnenix.System;
namespace Valnenix.Files
{
    public class FaultRecordCollection : DataModelCollection<FaultRecord>
    {
        internal FaultRecordCollection(byte[] data) : base(data)
        {
            // A type of 0xFF is not 0, so such a slot is still kept.
            for (int i = 0; i < data.Length; i += 24)
            {
                // Fault Type: 0x00 at end because 0xFF for no FaultRecord (VU Specification)!
                if (data[i] != 0)
                    InnerList.Add(new FaultRecord(ByteArray.Subbyte(data, i, 24)));
            }
        }
    }

    public struct FaultRecord
    {
        public byte faultType;
        public TimeReal faultBeginTime;
        public TimeReal faultEndTime;
        public byte vehicleRegistrationNation;
        public string vehicleRegistrationNumber;

        internal FaultRecord(byte[] data) {
            faultType = data[0];
            faultBeginTime = ByteArray.ToTimeReal(data, 1);
            faultEndTime = ByteArray.ToTimeReal(data, 5);
            vehicleRegistrationNation = data[9];
            vehicleRegistrationNumber = ByteArray.ToString(data, 10, 14);
        }
    }
}
