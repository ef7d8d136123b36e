/*
 * Typed wrapper over CollectionBase that holds tvControlButtonPanelElement items and serves as the
 * element list of tvControlButtonPanel. Every member forwards to the base List, so indexes are
 * zero-based and an out-of-range index throws. Remove, IndexOf and Contains match by reference,
 * because the element class does not override Equals.
 */
using System.Collections;

namespace mineTix.Common
{
    public class tvControlButtonPanelElementCollection : CollectionBase
    {
        public tvControlButtonPanelElementCollection()
        {
        }

        public tvControlButtonPanelElement this[int index]
        {
            get
            {
                return (tvControlButtonPanelElement)(this.List[index]);
            }
            set
            {
                this.List[index] = value;
            }
        }

        public int Add(tvControlButtonPanelElement item)
        {
            // Returns the zero-based position the element was stored at.
            return this.List.Add(item);
        }

        public void Insert(int index, tvControlButtonPanelElement item)
        {
            this.List.Insert(index, item);
        }

        public void Remove(tvControlButtonPanelElement item)
        {
            this.List.Remove(item);
        }

        public int IndexOf(tvControlButtonPanelElement item)
        {
            return this.List.IndexOf(item);
        }

        public bool Contains(tvControlButtonPanelElement item)
        {
            return base.List.Contains(item);
        }
    }
}
