using Valnenix.System;
namespace Valnenix.Files
{
    public class PlacesRecordCollection_G1 : DataModelCollection<PlacesRecord_G1>
    {
        public int placePointerNewestRecord;

        internal PlacesRecordCollection_G1(byte[] data) : base(data)
        {
            // G1 uses a one-byte pointer followed by 10-byte slots.
            placePointerNewestRecord = ByteArray.ToUInt8(data, 0);
            for (int i = 1; i < data.Length; i += 10)
            {
                var placesRecord_g1 = new PlacesRecord_G1(ByteArray.Subbyte(data, i, 10));
                // Slots with no entry time are unused and are dropped, which shifts the list
                // positions used by Newest.
                if (placesRecord_g1.entryTime != TimeReal.MinValue)
                    InnerList.Add(placesRecord_g1);
            }
        }

        /// <summary>
        /// Throws when the pointer exceeds the number of kept records.
        /// </summary>
        public PlacesRecord_G1 Newest { get { return InnerList[placePointerNewestRecord]; } }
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
