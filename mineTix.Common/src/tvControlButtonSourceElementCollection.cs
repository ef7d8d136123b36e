/*
 * Typed wrapper over CollectionBase that holds tvControlButtonSourceElement items. Every member
 * forwards to the base List, so indexes are zero-based and an out-of-range index throws. Remove,
 * IndexOf and Contains match by reference, because the element class does not override Equals.
 */
using System.Collections;

namespace mineTix.Common
{
    public class tvControlButtonSourceElementCollection : CollectionBase
    {
        public tvControlButtonSourceElementCollection()
        {
        }

        public tvControlButtonSourceElement this[int index]
        {
            get
            {
                return (tvControlButtonSourceElement)(this.List[index]);
            }
            set
            {
                this.List[index] = value;
            }
        }

        public int Add(tvControlButtonSourceElement item)
        {
            // Returns the zero-based position the element was stored at.
            return this.List.Add(item);
        }

        public void Insert(int index, tvControlButtonSourceElement item)
        {
            this.List.Insert(index, item);
        }

        public void Remove(tvControlButtonSourceElement item)
        {
            this.List.Remove(item);
        }

        public int IndexOf(tvControlButtonSourceElement item)
        {
            return this.List.IndexOf(item);
        }

        public bool Contains(tvControlButtonSourceElement item)
        {
            return base.List.Contains(item);
        }
    }
}
