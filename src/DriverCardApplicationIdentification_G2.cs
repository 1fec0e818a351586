/*
 * Parses the same fields as the G1 layout up to offset 8. The place count then widens to 16 bits,
 * and 16-bit counts for GNSS, specific-condition and vehicle-unit records follow, for 17 bytes
 * read in all.
 */
using Valnenix.System;

namespace Valnenix.Files
{
	public class DriverCardApplicationIdentification_G2 : DataModel
	{
		public EquipmentType typeOfTachographCardID;
		public string cardStructureVersion;
		public int noOfEventsPerType;
		public int noOfFaultsPerType;
		public int activityStructureLength;
		public int noOfCardVehicleRecords;
		public int noOfCardPlaceRecords;
		public int noOfGNSSADRecords;
		public int noOfSpecificConditionRecords;
		public int noOfCardVehicleUnitRecords;

		internal DriverCardApplicationIdentification_G2(byte[] data) : base(data) {
			typeOfTachographCardID = (EquipmentType)ByteArray.ToUInt8(data, 0);
			cardStructureVersion = ByteArray.ToHexString(data, 1, 2);
			noOfEventsPerType = ByteArray.ToUInt8(data, 3);
			noOfFaultsPerType = ByteArray.ToUInt8(data, 4);
			activityStructureLength = ByteArray.ToUInt16(data, 5);
			noOfCardVehicleRecords = ByteArray.ToUInt16(data, 7);
			// Two bytes here, against one in G1, which moves every later field by one byte.
			noOfCardPlaceRecords = ByteArray.ToUInt16(data, 9);
			noOfGNSSADRecords = ByteArray.ToUInt16(data, 11);
			noOfSpecificConditionRecords = ByteArray.ToUInt16(data, 13);
			noOfCardVehicleUnitRecords = ByteArray.ToUInt16(data, 15);
		}
	}
}
