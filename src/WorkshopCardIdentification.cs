/*
 * Reads a workshop card's 0520 identification section into fields at fixed offsets; DataController
 * builds it only for a workshop card. Each 36-byte text field starts with its own code-page byte.
 */
using Valnenix.System;
namespace Valnenix.Files
{
    public class WorkshopCardIdentification : DataModel
    {
        public byte cardIssuingMemberState;
        public CardNumber cardNumber;
        public TimeReal cardValidityBegin;
        public TimeReal cardExpiryDate;
        public string workshopName;
        public string workshopAddress;
        public string cardHolderSurname;
        public string cardHolderFirstNames;

        /// <summary>
        /// Fixed layout of 211 bytes; the authority name, issue date and preferred language are
        /// not read.
        /// </summary>
        internal WorkshopCardIdentification(byte[] data) : base(data)
        {
            cardIssuingMemberState = data[0];
            // The card number takes bytes 1 to 16.
            cardNumber = new CardNumber(ByteArray.Subbyte(data, 1, 16));
            // The 40 bytes from 17 to 56 are skipped.
            cardValidityBegin = ByteArray.ToTimeReal(data, 57);
            cardExpiryDate = ByteArray.ToTimeReal(data, 61);
            workshopName = ByteArray.ToString(data, 65, 36);
            workshopAddress = ByteArray.ToString(data, 101, 36);
            cardHolderSurname = ByteArray.ToString(data, 137, 36);
            // This read ends at index 208, so data shorter than 209 bytes throws, and
            // DataController wraps that.
            cardHolderFirstNames = ByteArray.ToString(data, 173, 36);
        }
    }
}
