using System.Collections;
using System.Collections.Generic;

namespace Valnenix.Files
{
    /// <summary>
    /// Base of every section model; each model reads its fields from the section's bytes in its
    /// own constructor.
    /// </summary>
    public abstract class DataModel
    {
        protected DataModel(byte[] data) { }
    }

    /// <summary>
    /// A section model made of records, which its constructor adds to InnerList.
    /// </summary>
    public abstract class DataModelCollection<T> : DataModel, IEnumerable<T>
    {
        protected readonly List<T> InnerList = new List<T>();

        protected DataModelCollection(byte[] data) : base(data) { }

        public int Count
        {
            get { return InnerList.Count; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
