/*
 * Parses a 16-bit newest pointer followed by 48-byte vehicle slots. A slot is kept unless its
 * first-use time is MinValue and its block counter is "0000". As in the other record collections,
 * the list position of the pointer's slot is saved, and Newest throws when that slot was dropped
 * or the pointer exceeds the slot count.
 */
using Valnenix.System;
namespace Valnenix.Files
{
    public class VehiclesUsedRecordCollection_G2 : DataModelCollection<VehiclesUsedRecord_G2>
    {
        public int vehiclePointerNewestRecord;
        private int newestIndex = -1;

        internal VehiclesUsedRecordCollection_G2(byte[] data) : base(data)
        {
            vehiclePointerNewestRecord = ByteArray.ToUInt16(data, 0);
            for (int i = 2; i < data.Length; i += 48)
            {
                var vehiclesUsedRecord_g2 = new VehiclesUsedRecord_G2(ByteArray.Subbyte(data, i, 48));
                // A slot with either a first-use time or a non-zero counter counts as used; only
                // slots with both empty are skipped.
                if (vehiclesUsedRecord_g2.vehicleFirstUse != TimeReal.MinValue
                    || vehiclesUsedRecord_g2.vuDataBlockCounter != "0000")
                {
                    // Example: pointer 2 with slot 1 empty; slot 2 is at i = 98, (98 - 2) / 48 =
                    // 2, and one record is already kept, so newestIndex is 1.
                    if ((i - 2) / 48 == vehiclePointerNewestRecord)
                        newestIndex = InnerList.Count;
                    InnerList.Add(vehiclesUsedRecord_g2);
                }
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when the pointer's slot is empty or beyond the slots.
        /// </summary>
        public VehiclesUsedRecord_G2 Newest { get { return InnerList[newestIndex]; } }
    }

    /// <summary>
    /// The 48 bytes are two 24-bit odometer values at 0 and 3, timestamps at 6 and 10, the nation
    /// at 14, a 14-character registration at 15, a BCD counter at 29-30, and a 17-character
    /// identification number at 31-47.
    /// </summary>
    public struct VehiclesUsedRecord_G2
    {
        public uint vehicleOdometerBegin;
        public uint vehicleOdometerEnd;
        public TimeReal vehicleFirstUse;
        public TimeReal vehicleLastUse;
        public byte vehicleRegistrationNation;
        public string vehicleRegistrationNumber;
        public string vuDataBlockCounter;
        public string vehicleIdentificationNumber;

        internal VehiclesUsedRecord_G2(byte[] data) {
            vehicleOdometerBegin = ByteArray.ToUInt24(data, 0);
            vehicleOdometerEnd = ByteArray.ToUInt24(data, 3);
            vehicleFirstUse = ByteArray.ToTimeReal(data, 6);
            vehicleLastUse = ByteArray.ToTimeReal(data, 10);
            vehicleRegistrationNation = data[14];
            vehicleRegistrationNumber = ByteArray.ToString(data, 15, 14);
            // The BCD string of bytes 29-30 is compared against "0000" when empty slots are
            // filtered.
            vuDataBlockCounter = ByteArray.ToBCDString(data, 29, 2);
            vehicleIdentificationNumber = ByteArray.ToIA5String(data, 31, 17);
        }
    }
}
