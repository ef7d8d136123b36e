/*
 * Holds tvPort objects in a typed list and turns them into bytes and back. ToBytes writes the
 * collection's class type, an Int16 count, then each port's own bytes. PortCollectionGet reads
 * that layout back but starts at the count, so the caller must already have read the class type.
 * The two lookup methods scan the list in order and return the first matching index, or -1 when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace mineTix.Common
{
    public class tvPortCollection : System.Collections.CollectionBase
    {
        #region Constructor

        public tvPortCollection()
        {
        }

        #endregion

        #region Properties

        public tvPort this[int index]
        {
            get { return (tvPort)List[index]; }
            set { List[index] = value; }
        }

        #endregion

        #region Methods

        public int Add(tvPort item)
        {
            return List.Add(item);
        }

        public void Insert(int index, tvPort item)
        {
            List.Insert(index, item);
        }

        public void Remove(tvPort item)
        {
            List.Remove(item);
        }

        public int IndexOf(tvPort item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Matches on PortNumber alone, so for several ports with number 0 (which tvPort treats as
        /// locally connected) only the first is found.
        /// </summary>
        public int IndexOfPort(int portNumber)
        {
            int tmpIndex = 0;

            foreach (tvPort port in List)
            {
                if (port.PortNumber == portNumber)
                {
                    return tmpIndex;
                }
                tmpIndex++;
            }

            tmpIndex = -1;
            return tmpIndex;
        }

        /// <summary>
        /// The == comparison on strings is ordinal and case-sensitive, so "com1" does not match
        /// "COM1".
        /// </summary>
        public int IndexOfPortName(string portName)
        {
            int tmpIndex = 0;

            foreach (tvPort port in List)
            {
                if (port.PortName == portName)
                {
                    return tmpIndex;
                }
                tmpIndex++;
            }

            tmpIndex = -1;
            return tmpIndex;
        }

        public bool Contains(tvPort item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Converts the collection of ports to bytes
        /// </summary>
        /// <returns>byte[]</returns>
        public byte[] ToBytes()
        {
            // create a memorystream and binarywriter
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // write the class type
            bw.Write((Int16)tvClassTypeShort.tvPortCollection);

            // write the number of ports
            bw.Write((Int16)List.Count);

            // Each port's bytes begin with its own Int16 class type and version byte, which
            // PortCollectionGet skips or reads per port.
            foreach (tvPort port in List)
            {
                bw.Write(port.ToBytes());
            }

            // convert the stream to a byte array
            byte[] tmpArray = ms.ToArray();

            // close the streams
            bw.Close();
            ms.Close();

            // return the array
            return tmpArray;
        }
        #endregion

        #region PortCollection Get
        public static tvPortCollection PortCollectionGet(ref BinaryReader br)
        {
            tvPortCollection ports = new tvPortCollection();

            // read the count of ports;
            Int16 tmpCnt = br.ReadInt16();

            // read till we have this count of ports
            for (Int16 i = 0; i < tmpCnt; i++)
            {
                // read the class id - should be tvPort
                br.ReadInt16();

                // The class id read just above is not compared, and PortGet returns null for any
                // version other than 1, so a null entry is added in that case.
                ports.Add(tvPort.PortGet(ref br));
            }

            return ports;
        }
        #endregion

    }
}
