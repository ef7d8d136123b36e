using System;
using System.IO;
using System.Collections;

namespace mineTix.Common
{
    /// <summary>
    /// Class representing a list of IMacroElement objects.
    /// </summary>
    public class tvMacroElementCollection : CollectionBase
    {
        public tvMacroElementCollection()
        { 
        }

        /// <summary>
        /// Indexer that returns a IMacroElement at the specified Index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IMacroElement this[int index]
        {
            get
            {
                return (IMacroElement)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Adds an IMacroElement to this collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int Add(IMacroElement item)
        {
            return List.Add(item);
        }

        /// <summary>
        /// Replaces an IMacroElement in this collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public void Replace(tvMacroElement item)
        {
            // If no element has a matching command name, iStep ends at Count and the item is appended.
            // Every item in the list must be a tvMacroElement or the cast throws.
            int iStep;
            for (iStep = 0; iStep < List.Count; iStep++)
            {
                if (((tvMacroElement)List[iStep]).CommandName == item.CommandName) break;
            }

            if (iStep < List.Count) List.RemoveAt(iStep);
            List.Insert(iStep, item);
        }

        /// <summary>
        /// Inserts an IMacroElement in this collection.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public void Insert(int index, IMacroElement item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// Removes an IMacroElement from this collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public void Remove(IMacroElement item)
        {
            if (List.Contains(item))
            {
                List.Remove(item);
            }
        }

        /// <summary>
        /// Gets the index of an item in this collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(IMacroElement item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Checks to see if an IMacroElement is contained in this collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(IMacroElement item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Moves an element in the collection up one.
        /// </summary>
        /// <param name="item"></param>
        public void MoveUp(IMacroElement item)
        {
            // Moving the first item up, or an item not in the list, does nothing.
            if (List.Count == 1) return;
            int index = List.IndexOf(item);
            if (index < 1) return;
            List.Remove(item);
            List.Insert(index - 1, item);
        }

        /// <summary>
        /// Moves an element in the collection down one.
        /// </summary>
        /// <param name="item"></param>
        public void MoveDown(IMacroElement item)
        {
            if (List.Count == 1) return;
            int index = List.IndexOf(item);
            // Moving the last item down does nothing; an item not in the list gets index -1 and is
            // then removed and reinserted at 0.
            if (index == List.Count - 1) return;
            List.Remove(item);
            List.Insert(index + 1, item);
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // Each element writes its own class tag, which the reader switches on.
            bw.Write((Int16)tvClassTypeShort.tvMacroElementCollection);
            bw.Write((Int16)List.Count);
            foreach (IMacroElement element in List)
            {
                bw.Write(element.ToBytes_a());
            }

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        /// <summary>
        /// Gets a tvMacroElementCollection from the input file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvMacroElementCollection MacroElementCollectionGet(ref BinaryReader br)
        {
            tvMacroElementCollection elementCollection = new tvMacroElementCollection();

            Int16 criteria = br.ReadInt16();
            for (Int16 ii = 0; ii < criteria; ii++)
            {
                Int16 classType = br.ReadInt16();
                switch ((tvClassTypeShort)classType)
                {
                    case tvClassTypeShort.tvMacroElement:
                        {
                            elementCollection.Add(tvMacroElement.MacroElementGet(ref br));
                            break;
                        }
                    case tvClassTypeShort.tvMacroElementCondition:
                        {
                            elementCollection.Add(tvMacroElementCondition.MacroElementConditionGet(ref br));
                            break;
                        }
                    case tvClassTypeShort.tvMacroElementWait:
                        {
                            elementCollection.Add(tvMacroElementWait.MacroElementWaitGet(ref br));
                            break;
                        }
                    case tvClassTypeShort.tvMacroElementEnd:
                        {
                            elementCollection.Add(tvMacroElementEnd.MacroElementEndGet(ref br));
                            break;
                        }
                    case tvClassTypeShort.tvMacroElementMail:
                        {
                            elementCollection.Add(tvMacroElementMail.MacroElementMailGet(ref br));
                            break;
                        }
                }
            }

            return elementCollection;
        }
    }
}
