using Valnenix.System;
namespace Valnenix.Files
{
    public class PlacesRecordCollection_G1 : DataModelCollection<PlacesRecord_G1>
    {
        public int placePointerNewestRecord;
        private int newestIndex = -1;

        internal PlacesRecordCollection_G1(byte[] data) : base(data)
        {
            // G1 uses a one-byte pointer followed by 10-byte slots.
            placePointerNewestRecord = ByteArray.ToUInt8(data, 0);
            for (int i = 1; i < data.Length; i += 10)
            {
                var placesRecord_g1 = new PlacesRecord_G1(ByteArray.Subbyte(data, i, 10));
                // Slots with no entry time are unused and are dropped, so the newest record's
                // place in the kept list is noted as it is added.
                if (placesRecord_g1.entryTime != TimeReal.MinValue)
                {
                    if ((i - 1) / 10 == placePointerNewestRecord)
                        newestIndex = InnerList.Count;
                    InnerList.Add(placesRecord_g1);
                }
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when the pointer's slot is empty or beyond the slots.
        /// </summary>
        public PlacesRecord_G1 Newest { get { return InnerList[newestIndex]; } }
    }

    public struct PlacesRecord_G1
    {
        public TimeReal entryTime;
        public byte entryTypeDailyWorkPeriod;
        public byte dailyWorkPeriodCountry;
        public byte dailyWorkPeriodRegion;
        public uint vehicleOdometerValue;

        internal PlacesRecord_G1(byte[] data)
        {
            entryTime = ByteArray.ToTimeReal(data, 0);
            entryTypeDailyWorkPeriod = data[4];
            dailyWorkPeriodCountry = data[5];
            dailyWorkPeriodRegion = data[6];
            vehicleOdometerValue = ByteArray.ToUInt24(data, 7);
        }
    }
}
