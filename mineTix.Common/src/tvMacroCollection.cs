using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace mineTix.Common
{
    /// <summary>
    /// Class representing a list of tvMacros.
    /// </summary>
    public class tvMacroCollection : CollectionBase
    {
        public tvMacroCollection()
        { 
        }

        /// <summary>
        /// Copy constructor that makes a copy of the Macros in a macro collection.
        /// </summary>
        /// <param name="tmc"></param>
        public tvMacroCollection(tvMacroCollection tmc)
        {
            // Each macro is copied through its copy constructor, so edits to the copy do not reach
            // the source collection.
            foreach (tvMacro item in tmc)
            {
                tvMacro nitem = new tvMacro(item);
                this.List.Add(nitem);
            }
        }

        /// <summary>
        /// An Indexer that returns a ScriptCommand at the specified Index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public tvMacro this[int index]
        {
            get
            {
                return (tvMacro)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Initial implementation of List Add method.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int Add(tvMacro item)
        {
            // Null items are refused and -1 is returned instead of an index.
            if (item != null)
                return List.Add(item);
            return -1;
        }

        /// <summary>
        /// Initial implementation of List Insert method.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public void Insert(int index, tvMacro item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// Initial implementation of List Remove method.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public void Remove(tvMacro item)
        {
            List.Remove(item);
        }

        /// <summary>
        /// Initial implementation of IndexOf List Remove method.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(tvMacro item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Initial implementation of Contains List Remove method.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(tvMacro item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // The collection stream starts with its own class tag and a 16-bit count, then each
            // macro's file bytes, which begin with the macro's own tag.
            bw.Write((short)tvClassTypeShort.tvMacroCollection);

            bw.Write((short)List.Count);
            foreach (tvMacro m in List)
            {
                bw.Write(m.ToBytes_a());
            }
            
            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        /// <summary>
        /// Get a list of ScriptCommand from a .scr file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvMacroCollection MacroCollectionGet(ref BinaryReader br)
        {
            tvMacroCollection macroCollection = new tvMacroCollection();

            // The count is a signed 16-bit value; zero or a negative count yields an empty
            // collection.
            Int16 loop = br.ReadInt16();
            for (Int16 i = 0; i < loop; i++)
            {
                // Skips the class tag that each macro's ToBytes_a writes ahead of its body, so
                // MacroGet starts at the version byte.
                br.ReadInt16();
                macroCollection.Add(tvMacro.MacroGet(ref br));
            }
            return macroCollection;
        }

        /// <summary>
        /// Get a the first maxMacros number of ScriptCommand from a .scr file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvMacroCollection MacroCollectionGet(ref BinaryReader br, int maxMacros)
        {
            tvMacroCollection macroCollection = new tvMacroCollection();

            Int16 loop = br.ReadInt16();
            for (Int16 i = 0; i < loop; i++)
            {
                br.ReadInt16();
                macroCollection.Add(tvMacro.MacroGet(ref br));
            }

            // If the file has less macros than the macro file
            // load the collection with Undefined macros.
            for (Int16 i = loop; i < maxMacros; i++)
            {
                macroCollection.Add(new tvMacro("Undefined"));
            }
            return macroCollection;
        }
    }
}
