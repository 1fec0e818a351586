/*
 * Cuts the data into 24-byte slots and keeps a record only where the first, type, byte is
 * non-zero. Each record has its type, begin time at 1, end time at 5, nation byte at 9 and a
 * 14-character registration at 10.
 */
using Valnenix.System;
namespace Valnenix.Files
{
    public class EventRecordCollection : DataModelCollection<EventRecord>
    {
        internal EventRecordCollection(byte[] data) : base(data)
        {
            // Slots with type 0 are dropped, but a slot with type 0xFF is still added as a record.
            for (int i = 0; i < data.Length; i += 24)
            {
                // Event Type: 0x00 at end because 0xFF for no EventRecord (VU Specification)!
                if (data[i] != 0)
                    InnerList.Add(new EventRecord(ByteArray.Subbyte(data, i, 24)));
            }
        }
    }

    public struct EventRecord
    {
        public byte eventType;
        public TimeReal eventBeginTime;
        public TimeReal eventEndTime;
        public byte vehicleRegistrationNation;
        public string vehicleRegistrationNumber;

        internal EventRecord(byte[] data)
        {
            eventType = data[0];
            eventBeginTime = ByteArray.ToTimeReal(data, 1);
            eventEndTime = ByteArray.ToTimeReal(data, 5);
            vehicleRegistrationNation = data[9];
            vehicleRegistrationNumber = ByteArray.ToString(data, 10, 14);
        }
    }
}
