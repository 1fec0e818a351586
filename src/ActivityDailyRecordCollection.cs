/*
 * Reads a ring buffer of daily activity records: a four-byte header with the 16-bit offsets of the
 * oldest and newest record, then the record bytes. The constructor rotates the buffer so the
 * oldest record starts at offset 0. It then walks forward by each record's own length, collecting
 * ActivityDailyRecord objects until it reaches the newest pointer. Newest and Oldest parse again
 * from the stored pointers rather than reading InnerList. Each record's change entries are built
 * on demand by ActivityChangeInfos.
 */
using Valnenix.System;

namespace Valnenix.Files
{
	public class ActivityDailyRecordCollection : DataModelCollection<ActivityDailyRecord>
	{
		public int activityPointerOldestRecord;
		public int activityPointerNewestRecord;
		public byte[] activityDailyRecords;

		internal ActivityDailyRecordCollection(byte[] data) : base(data)
		{
			activityPointerOldestRecord = ByteArray.ToUInt16(data, 0);
			activityPointerNewestRecord = ByteArray.ToUInt16(data, 2);

			// Cut off the interpreted data, leave just the records to iterate as the current implementation is using absolute pointers
			int len = data.Length - 4;
			// From here on, both pointers are offsets into activityDailyRecords, not into data.
			activityDailyRecords = ByteArray.Subbyte(data, 4, len);

			// Pointers outside the record area leave the collection empty
			if (activityPointerOldestRecord >= len || activityPointerNewestRecord >= len)
				return;

			// If the oldest pointer is not at the beginning, reorder it so that the sequence is constant from oldest
			if (activityPointerOldestRecord > 0) {
				// Example: len 100, oldest 60, newest 20 gives bytes 60..99 followed by 0..59;
				// newest becomes (20 - 60 + 100) % 100 = 60 and oldest becomes 0.
				activityDailyRecords = ByteArray.Concat(
					ByteArray.Subbyte(activityDailyRecords, activityPointerOldestRecord, len-activityPointerOldestRecord),
					ByteArray.Subbyte(activityDailyRecords, 0, activityPointerOldestRecord));
				activityPointerNewestRecord = (activityPointerNewestRecord - activityPointerOldestRecord + len) % len;
				activityPointerOldestRecord = 0;
			}

			// Iterate from oldest to newest!
			for (int pointer = activityPointerOldestRecord; ; ) {
				// The walk ends on an unreadable record or after adding the record at the newest
				// pointer. Because GetActivityDailyRecord rejects lengths below 12, the pointer
				// always grows, so the loop cannot repeat a position.
				var activity = GetActivityDailyRecord(pointer);
				if (activity == null)
					break;
				InnerList.Add(activity);
				if (pointer == activityPointerNewestRecord)
					break;
				pointer += activity.activityRecordLength;
			}
		}

		public ActivityDailyRecord Newest {
			get { return GetActivityDailyRecord(activityPointerNewestRecord); }
		}

		public ActivityDailyRecord Oldest {
			get { return GetActivityDailyRecord(activityPointerOldestRecord); }
		}

		/// <summary>
		/// Returns the first index in oldest-to-newest order whose date is equal to the argument,
		/// or -1 if none is.
		/// </summary>
		public int IndexOf(TimeReal date)
		{
			for (int i = 0; i < InnerList.Count; i++) {
				if (InnerList[i].activityRecordDate == date) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns null if the four header bytes do not fit, if the length in bytes 2-3 is below
		/// 12, or if the record would run past the buffer end. A record is never read across the
		/// end of the buffer.
		/// </summary>
		private ActivityDailyRecord GetActivityDailyRecord(int pointer)
		{
			if (pointer < 0 || pointer + 4 > activityDailyRecords.Length)
				return null;

			int length = ByteArray.ToUInt16(activityDailyRecords, pointer+2);
			if (length < 12 || pointer + length > activityDailyRecords.Length)
				return null;

			return new ActivityDailyRecord(ByteArray.Subbyte(activityDailyRecords, pointer, length));
		}
	}

	public class ActivityDailyRecord
	{
		public int activityPreviousRecordLength;
		public int activityRecordLength;
		public TimeReal activityRecordDate;
		public string activityDailyPresenceCounter;
		public int activityDayDistance;
		private byte[] activityChangeInfo;

		/// <summary>
		/// Layout: previous length at 0-1, own length at 2-3, date at 4, BCD counter at 8-9,
		/// distance at 10-11, and change entries from 12 to the end.
		/// </summary>
		internal ActivityDailyRecord(byte[] data)
		{
			activityPreviousRecordLength = ByteArray.ToUInt16(data, 0);
			activityRecordLength = ByteArray.ToUInt16(data, 2);
			activityRecordDate = ByteArray.ToTimeReal(data, 4).Date;
			activityDailyPresenceCounter = ByteArray.ToBCDString(data, 8, 2);
			activityDayDistance = ByteArray.ToUInt16(data, 10);
			activityChangeInfo = ByteArray.Subbyte(data, 12, data.Length - 12);
		}

		public ActivityChangeInfoCollection ActivityChangeInfos
		{
			get {
				// Change entries are two bytes each, so a length of 20 gives (20 - 12) / 2 = 4
				// entries.
				var numChanges = (activityRecordLength-12)/2;
				return new ActivityChangeInfoCollection(numChanges, activityRecordDate, activityChangeInfo);
			}
		}
	}
}
