/*
 * Reads five consecutive 16-bit values from offsets 0, 2, 4, 6 and 8, with the length of the
 * following data first.
 */
using Valnenix.System;

namespace Valnenix.Files
{
	public class DriverCardApplicationIdentification_G2v2 : DataModel
	{
		public int lengthOfFollowingData;
		public int noOfBorderCrossingRecords;
		public int noOfLoadUnloadRecords;
		public int noOfLoadTypeEntryRecords;
		public int vuConfigurationLengthRange;

		internal DriverCardApplicationIdentification_G2v2(byte[] data)
			: base(data)
		{
			lengthOfFollowingData = ByteArray.ToUInt16(data, 0);
			noOfBorderCrossingRecords = ByteArray.ToUInt16(data, 2);
			noOfLoadUnloadRecords = ByteArray.ToUInt16(data, 4);
			noOfLoadTypeEntryRecords = ByteArray.ToUInt16(data, 6);
			vuConfigurationLengthRange = ByteArray.ToUInt16(data, 8);
		}
	}
}
