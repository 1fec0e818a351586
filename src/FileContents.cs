/*
 * Holds file sections in a NameObjectCollectionBase under a string key built from file id, record
 * type and occurrence. Add rejects a second section with the same key. Lookups without a record
 * type use the empty string, and the RecordType overloads use the enum member's name. The index
 * indexer and the enumerator go by insertion position. TREPs is created empty in the constructor.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Valnenix.Files.Properties;

namespace Valnenix.Files
{
    public class FileContents : NameObjectCollectionBase
    {
        internal FileContents()
        {
            TREPs = new TREPDictionary();
        }

        internal void Add(FileContent item)
        {
            var key = getItemKey(item);
            // BaseGetAllKeys copies all the keys, so each Add scans every existing key.
            if (BaseGetAllKeys().Contains(key)) {
                string fileAndOccurrence;
                // The error text leaves out the record type when it is empty.
                if (string.IsNullOrEmpty(item.recordType))
                    fileAndOccurrence = string.Format("{0}, {1}", item.fileID, item.fileOccurrence);
                else
                    fileAndOccurrence = string.Format("{0}, {1}, {2}", item.fileID, item.recordType, item.fileOccurrence);
                throw new DuplicateSectionException(string.Format(Resources.DuplicateSectionException, fileAndOccurrence));
            }
            BaseAdd(key, item);
        }

        public bool Contains(string fileID, string recordType, int fileOccurrence)
        {
            return BaseGetAllKeys().Contains(getItemKey(fileID, recordType, fileOccurrence));
        }

        public bool Contains(string fileID, RecordType recordType, int fileOccurrence)
        {
            // RecordType.ToString gives the member name, so keys stored with that name text match
            // these lookups.
            return Contains(fileID, recordType.ToString(), fileOccurrence);
        }

        public bool Contains(string fileID, int fileOccurrence)
        {
            return BaseGetAllKeys().Contains(getItemKey(fileID, fileOccurrence));
        }

        public FileContent this[string fileID, string recordType, int fileOccurrence]
        {
            get { return (FileContent)BaseGet(getItemKey(fileID, recordType, fileOccurrence)); }
        }

        public FileContent this[string fileID, RecordType recordType, int fileOccurrence]
        {
            get { return (FileContent)BaseGet(getItemKey(fileID, recordType.ToString(), fileOccurrence)); }
        }

        public FileContent this[string fileID, int fileOccurrence]
        {
            get { return (FileContent)BaseGet(getItemKey(fileID, fileOccurrence)); }
        }

        public FileContent this[int index]
        {
            get { return (FileContent)BaseGet(index); }
        }

        public FileContentsEnumerator GetEnumerator()
        {
            return new FileContentsEnumerator(this);
        }

        private string getItemKey(FileContent item)
        {
            return getItemKey(item.fileID, item.recordType, item.fileOccurrence);
        }

        private string getItemKey(string fileID, int fileOccurrence)
        {
            return getItemKey(fileID, "", fileOccurrence);
        }

        private string getItemKey(string fileID, string recordType, int fileOccurrence)
        {
            // Example: file "0504" with no record type and occurrence 3 gives the key "05040003".
            return fileID + recordType + string.Format("{0:0000}", fileOccurrence);
        }

        public TREPDictionary TREPs { get; private set; }
    }

    // Declare that it is specifically for FileContents
    public class FileContentsEnumerator : IEnumerator<FileContent>
    {
        /// <summary>
        /// Starts at -1 so that the first MoveNext moves to index 0.
        /// </summary>
        private int index = -1;
        private FileContents collection;

        internal FileContentsEnumerator(FileContents collection)
        {
            this.collection = collection;
            Current = null;
        }

        public FileContent Current { get; private set; }

        object global::System.Collections.IEnumerator.Current { get { return Current; } }

        void global::System.IDisposable.Dispose() { }

        public bool MoveNext()
        {
            index++;
            // Count is read on every call, so the enumeration covers items added during it.
            if (index >= collection.Count)
                return false;
            Current = collection[index];
            return true;
        }

        public void Reset()
        {
            // Current keeps the last item until the next MoveNext.
            index = -1;
        }
    }

    /// <summary>
    /// Record types by TREP; a card file has none, so it stays empty.
    /// </summary>
    public class TREPDictionary : Dictionary<byte, string> { }
}
