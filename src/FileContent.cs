/*
 * Describes one file section by id, record type, occurrence, record count and length. Its contents
 * bytes are set later through the internal setter.
 */
namespace Valnenix.Files
{
    public class FileContent
    {
        public string fileID { get; private set; }
        public string recordType { get; private set; }
        public int fileOccurrence { get; private set; }
        public int noOfRecords { get; private set; }
        public int fileLength { get; private set; }

        public byte[] contents { get; internal set; }

        /// <summary>
        /// Uses an empty record type and one record.
        /// </summary>
        public FileContent(string fileID, int fileOccurrence, int fileLength)
            : this(fileID, "", fileOccurrence, 1, fileLength) { }

        /// <summary>
        /// Uses occurrence 0 and one record.
        /// </summary>
        public FileContent(string fileID, string recordType, int fileLength)
            : this(fileID, recordType, 0, 1, fileLength) { }

        /// <summary>
        /// Uses occurrence 0.
        /// </summary>
        public FileContent(string fileID, string recordType, int noOfRecords, int fileLength)
            : this(fileID, recordType, 0, noOfRecords, fileLength) { }

        public FileContent(string fileID, string recordType, int occurrence, int noOfRecords, int fileLength)
        {
            this.fileID = fileID;
            this.recordType = recordType;
            fileOccurrence = occurrence;
            this.noOfRecords = noOfRecords;
            this.fileLength = fileLength;
        }
    }
}
