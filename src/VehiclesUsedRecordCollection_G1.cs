using Valnenix.System;
namespace Valnenix.Files
{
    public class VehiclesUsedRecordCollection_G1 : DataModelCollection<VehiclesUsedRecord_G1>
    {
        public int vehiclePointerNewestRecord;
        private int newestIndex = -1;

        internal VehiclesUsedRecordCollection_G1(byte[] data) : base(data)
        {
            // The pointer indexes the full slot array, but empty slots are dropped, so the newest
            // record's place in the kept list is noted as it is added.
            vehiclePointerNewestRecord = ByteArray.ToUInt16(data, 0);
            // Reads fixed 31-byte slots after the 2-byte pointer.
            for (int i = 2; i < data.Length; i += 31)
            {
                var vehiclesUsedRecord_g1 = new VehiclesUsedRecord_G1(ByteArray.Subbyte(data, i, 31));
                // A slot is kept if it has either a first-use time or a nonzero block counter;
                // slots with both cleared are treated as unused.
                if (vehiclesUsedRecord_g1.vehicleFirstUse != TimeReal.MinValue
                    || vehiclesUsedRecord_g1.vuDataBlockCounter != "0000")
                {
                    if ((i - 2) / 31 == vehiclePointerNewestRecord)
                        newestIndex = InnerList.Count;
                    InnerList.Add(vehiclesUsedRecord_g1);
                }
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when the pointer's slot is empty or beyond the slots.
        /// </summary>
        public VehiclesUsedRecord_G1 Newest { get { return InnerList[newestIndex]; } }
    }

    public struct VehiclesUsedRecord_G1
    {
        public uint vehicleOdometerBegin;
        public uint vehicleOdometerEnd;
        public TimeReal vehicleFirstUse;
        public TimeReal vehicleLastUse;
        public byte vehicleRegistrationNation;
        public string vehicleRegistrationNumber;
        public string vuDataBlockCounter;

        internal VehiclesUsedRecord_G1(byte[] data) {
            vehicleOdometerBegin = ByteArray.ToUInt24(data, 0);
            vehicleOdometerEnd = ByteArray.ToUInt24(data, 3);
            vehicleFirstUse = ByteArray.ToTimeReal(data, 6);
            vehicleLastUse = ByteArray.ToTimeReal(data, 10);
            vehicleRegistrationNation = data[14];
            vehicleRegistrationNumber = ByteArray.ToString(data, 15, 14);
            vuDataBlockCounter = ByteArray.ToBCDString(data, 29, 2);
        }
    }
}
