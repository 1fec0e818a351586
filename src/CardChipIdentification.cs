/*
 * Reads two four-byte hex fields: the serial number from bytes 0-3 and the manufacturing
 * references from bytes 4-7.
 */
using Valnenix.System;
namespace Valnenix.Files
{
    public class CardChipIdentification : DataModel
    {
        public string icSerialNumber;
        public string icManufacturingReferences;

        internal CardChipIdentification(byte[] data) : base(data)
        {
            icSerialNumber = ByteArray.ToHexString(data, 0, 4);
            icManufacturingReferences = ByteArray.ToHexString(data, 4, 4);
        }
    }
}
