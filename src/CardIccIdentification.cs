using Valnenix.System;
namespace Valnenix.Files
{
    public class CardIccIdentification : DataModel
    {
        public string clockStop;
        public ExtendedSerialNumber cardSerialNumber;
        public string cardApprovalNumber;
        public byte cardPersonaliserID;
        public string embedderIcAssemblerId;
        public string icIdentifier;

        internal CardIccIdentification(byte[] data) : base(data)
        {
            clockStop = ByteArray.ToHexString(data, 0, 1);
            cardSerialNumber = new ExtendedSerialNumber(ByteArray.Subbyte(data, 1, 8));
            cardApprovalNumber = ByteArray.ToIA5String(data, 9, 8);
            // Input must be at least 25 bytes long, because fields are read up to offset 24.
            cardPersonaliserID = data[17];

            // See DTCO 1.0a, Appendix 11: Common Security Mechanisms & According ERRATA
            // "d) IC/IC version number and e) IC manufacturer code"
            // Note: Still unchanged up to VU-G2v2 in DTCO 1.2.0.b!
            embedderIcAssemblerId = ByteArray.ToIA5String(data, 18, 2) + " " + ByteArray.ToBCDString(data, 20, 2) + " " + ByteArray.ToHexString(data, 22, 1);

            // f) IC identifier
            icIdentifier = ByteArray.ToHexString(data, 23, 2);
        }
    }
}
