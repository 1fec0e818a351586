/*
 * Parses a fixed layout of 143 bytes. Byte 0 is the member state and bytes 1-16 the card number.
 * The authority name and both holder names are 36-byte strings, at 17, 65 and 101. Three
 * timestamps sit four bytes apart at 53, 57 and 61. A DateF birth date is at 137 and a
 * two-character language code at 141.
 */
using Valnenix.System;
namespace Valnenix.Files
{
    public class DriverCardIdentification : DataModel
    {
        public byte cardIssuingMemberState;
        public CardNumber cardNumber;
        public string cardIssuingAuthorityName;
        public TimeReal cardIssueDate;
        public TimeReal cardValidityBegin;
        public TimeReal cardExpiryDate;
        public string cardHolderSurname;
        public string cardHolderFirstNames;
        public DateF cardHolderBirthDate;
        public string cardHolderPreferredLanguage;

        internal DriverCardIdentification(byte[] data) : base(data)
        {
            cardIssuingMemberState = data[0];
            cardNumber = new CardNumber(ByteArray.Subbyte(data, 1, 16));
            cardIssuingAuthorityName = ByteArray.ToString(data, 17, 36);
            cardIssueDate = ByteArray.ToTimeReal(data, 53);
            cardValidityBegin = ByteArray.ToTimeReal(data, 57);
            cardExpiryDate = ByteArray.ToTimeReal(data, 61);
            cardHolderSurname = ByteArray.ToString(data, 65, 36);
            cardHolderFirstNames = ByteArray.ToString(data, 101, 36);
            cardHolderBirthDate = ByteArray.ToDateF(data, 137);
            cardHolderPreferredLanguage = ByteArray.ToIA5String(data, 141, 2);
        }
    }
}
