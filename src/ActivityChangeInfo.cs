using Valnenix.System;
namespace Valnenix.Files
{
    public class ActivityChangeInfoCollection : DataModelCollection<ActivityChangeInfo>
    {
        internal ActivityChangeInfoCollection(int numChanges, TimeReal date, byte[] data) : base(data)
        {
            for (int i = 0; i < numChanges; i++)
                InnerList.Add(new ActivityChangeInfo(ByteArray.ToUInt16(data, i * 2), date));
        }
    }

    /// <summary>
    /// Two bytes, bits scpaattttttttttt: slot, crew, card not inserted, activity and the minutes
    /// after 00:00 of the record's day.
    /// </summary>
    public struct ActivityChangeInfo
    {
        public Slot slot;
        public DrivingStatus drivingStatus;
        public CardStatus cardStatus;
        public Activity activity;
        public TimeReal time;

        internal ActivityChangeInfo(int value, TimeReal date)
        {
            slot = (Slot)(value >> 15);
            cardStatus = (CardStatus)(value >> 13 & 1);
            // Single or Crew while the card is inserted, Unknown or Known while it is not
            drivingStatus = (DrivingStatus)((int)cardStatus << 1 | value >> 14 & 1);
            activity = (Activity)(value >> 11 & 3);
            time = date.AddMinutes(value & 0x7FF);
        }
    }
}
