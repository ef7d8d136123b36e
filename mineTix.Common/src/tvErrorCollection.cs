/*
 * Keeps a small list of distinct errors and serializes it as a counted block. Adding skips any
 * error whose message equals one already held, and it empties the list once the list holds more
 * than 20 entries. The reader rebuilds the list through the same Add, so these rules also apply on
 * load.
 */
using System;
using System.Collections;
using System.IO;

namespace mineTix.Common
{
    public class tvErrorCollection : System.Collections.CollectionBase
    {
        public tvErrorCollection()
        { }
        public tvError this[int index]
        {
            get { return (tvError)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Returns -1 for a duplicate message. Example: with 21 errors held, a new distinct error
        /// clears the list and is stored at index 0, so the list never holds more than 21 entries.
        /// </summary>
        public int Add(tvError item)
        {
            foreach (tvError error in List)
            {
                if (error.errorMessage.Equals(item.errorMessage))
                    return -1;
            }
            if (List.Count > 20)
                List.Clear();

            return List.Add(item);
        }
        public void Insert(int index, tvError item)
        {
            List.Insert(index, item);
        }
        public void Remove(tvError item)
        {
            List.Remove(item);
        }
        public int IndexOf(tvError item)
        {
            return List.IndexOf(item);
        }
        public bool Contains(tvError item)
        {
            return List.Contains(item);
        }

        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((Int16)baseConfigPayloadTypes.ERROR_COLLECTION);
            // The count is written as an Int16, and each entry carries its own header and version,
            // as tvError.ToBytes writes them.
            bw.Write((Int16)List.Count);
            foreach (tvError cm in List)
            {
                bw.Write(cm.ToBytes());
            }

            byte[] bytes = ms.ToArray();
            bw.Close();
            ms.Close();

            return bytes;

        }
        /// <summary>
        /// Expects the collection header to have been read already; only entries whose header is
        /// the error type are parsed and passed to Add.
        /// </summary>
        public static tvErrorCollection ErrorCollectionGet(ref BinaryReader br)
        {
            tvErrorCollection retc = new tvErrorCollection();
            Int16 errorCount = br.ReadInt16();

            for (Int16 i = 0; i < errorCount; i++)
            {
                Int16 header = br.ReadInt16();
                if (header == (Int16)baseConfigPayloadTypes.TVERROR)
                    retc.Add(tvError.ErrorGet(ref br));
            }

            return retc;
        }
    }
}
