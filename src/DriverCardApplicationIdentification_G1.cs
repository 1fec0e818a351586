/*
 * Parses a fixed layout: the card type byte, two version bytes as hex, one-byte event and fault
 * counts, 16-bit activity length and vehicle count, and a one-byte place count at offset 9.
 */
using Valnenix.System;

namespace Valnenix.Files
{
	public class DriverCardApplicationIdentification_G1 : DataModel
	{
		public EquipmentType typeOfTachographCardID;
		public string cardStructureVersion;
		public int noOfEventsPerType;
		public int noOfFaultsPerType;
		public int activityStructureLength;
		public int noOfCardVehicleRecords;
		public int noOfCardPlaceRecords;

		internal DriverCardApplicationIdentification_G1(byte[] data) : base(data) {
			typeOfTachographCardID = (EquipmentType)ByteArray.ToUInt8(data, 0);
			cardStructureVersion = ByteArray.ToHexString(data, 1, 2);
			noOfEventsPerType = ByteArray.ToUInt8(data, 3);
			noOfFaultsPerType = ByteArray.ToUInt8(data, 4);
			activityStructureLength = ByteArray.ToUInt16(data, 5);
			noOfCardVehicleRecords = ByteArray.ToUInt16(data, 7);
			// The place count is a single byte here, so ten bytes are read in all.
			noOfCardPlaceRecords = ByteArray.ToUInt8(data, 9);
		}
	}
}
