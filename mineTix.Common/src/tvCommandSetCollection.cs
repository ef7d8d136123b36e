/*
 * Typed wrapper over CollectionBase for tvCommandSet items. Every member forwards to the base
 * List, so indexes are zero-based and out-of-range access throws. Remove, IndexOf and Contains
 * match by reference, because tvCommandSet does not override Equals.
 */
using System.Collections;

namespace mineTix.Common
{
    public class tvCommandSetCollection : CollectionBase
    {
        public tvCommandSetCollection()
        {
        }

        public tvCommandSet this[int index]
        {
            get
            {
                return (tvCommandSet)(this.List[index]);
            }
            set
            {
                this.List[index] = value;
            }
        }

        public int Add(tvCommandSet item)
        {
            // Returns the zero-based position the item was stored at.
            return this.List.Add(item);
        }

        public void Insert(int index, tvCommandSet item)
        {
            this.List.Insert(index, item);
        }

        public void Remove(tvCommandSet item)
        {
            this.List.Remove(item);
        }

        public int IndexOf(tvCommandSet item)
        {
            return this.List.IndexOf(item);
        }

        public bool Contains(tvCommandSet item)
        {
            return base.List.Contains(item);
        }
    }
}
