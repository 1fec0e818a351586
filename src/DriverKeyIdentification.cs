using Valnenix.System;
namespace Valnenix.Files
{
    /// <summary>
    /// The 0520 section of a driver key. No public text defines it: this is the project's own
    /// layout of 112 bytes.
    /// </summary>
    public class DriverKeyIdentification : DataModel
    {
        public TimeReal keyIssueDate;
        public string keyHolderSurname;
        public string keyHolderFirstNames;
        public string companyReference;

        internal DriverKeyIdentification(byte[] data) : base(data)
        {
            keyIssueDate = ByteArray.ToTimeReal(data, 0);
            keyHolderSurname = ByteArray.ToString(data, 4, 36);
            keyHolderFirstNames = ByteArray.ToString(data, 40, 36);
            companyReference = ByteArray.ToString(data, 76, 36);
        }
    }
}
