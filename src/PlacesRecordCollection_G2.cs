/*
 * Parses a 16-bit newest pointer followed by 21-byte slots, dropping slots with no entry time.
 * While adding, it notes the list position of the slot the pointer names. Newest indexes InnerList
 * with that position, so it throws when that slot was dropped or lies past the data and
 * newestIndex is still -1.
 */
using Valnenix.System;
namespace Valnenix.Files
{
    public class PlacesRecordCollection_G2 : DataModelCollection<PlacesRecord_G2>
    {
        public int placePointerNewestRecord;
        private int newestIndex = -1;

        internal PlacesRecordCollection_G2(byte[] data) : base(data)
        {
            // G2 uses a 16-bit pointer and 21-byte slots; the pointer indexes the slots, unused
            // ones included.
            placePointerNewestRecord = ByteArray.ToUInt16(data, 0);
            for (int i = 2; i < data.Length; i += 21)
            {
                var placesRecord_g2 = new PlacesRecord_G2(ByteArray.Subbyte(data, i, 21));
                if (placesRecord_g2.entryTime != TimeReal.MinValue)
                {
                    // Example: pointer 3 with slots 0 and 2 empty; slot 3 is at i = 65, (65 - 2) /
                    // 21 = 3, and only slot 1 is already kept, so newestIndex is 1.
                    if ((i - 2) / 21 == placePointerNewestRecord)
                        newestIndex = InnerList.Count;
                    InnerList.Add(placesRecord_g2);
                }
            }
        }

        public PlacesRecord_G2 Newest { get { return InnerList[newestIndex]; } }
    }

    /// <summary>
    /// 21 bytes: the ten of a PlacesRecord_G1, then a GNSS place that is not read.
    /// </summary>
    public struct PlacesRecord_G2
    {
        public TimeReal entryTime;
        public byte entryTypeDailyWorkPeriod;
        public byte dailyWorkPeriodCountry;
        public byte dailyWorkPeriodRegion;
        public uint vehicleOdometerValue;

        internal PlacesRecord_G2(byte[] data)
        {
            // The G1 constructor reads only offsets 0-9, so the 21-byte array gives the same
            // fields, at the same offsets.
            var g1 = new PlacesRecord_G1(data);
            entryTime = g1.entryTime;
            entryTypeDailyWorkPeriod = g1.entryTypeDailyWorkPeriod;
            dailyWorkPeriodCountry = g1.dailyWorkPeriodCountry;
            dailyWorkPeriodRegion = g1.dailyWorkPeriodRegion;
            vehicleOdometerValue = g1.vehicleOdometerValue;
        }
    }
}
