using System;
using System.Collections;
using System.IO;

namespace mineTix.Common.MonitorConfiguration
{
    public class tvPortConfigurationCollection : CollectionBase
    {
        #region Constructor

        public tvPortConfigurationCollection()
        {
        }

        #endregion

        #region Properties

        public tvPortConfiguration this[int index]
        {
            get { return (tvPortConfiguration)List[index]; }
            set { List[index] = value; }
        }

        #endregion

        #region Methods

        public int Add(tvPortConfiguration item)
        {
            return List.Add(item);
        }

        /// <summary>
        /// Layout: Int16 class type, Int16 count, then each port configuration's own bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // write the class type
            bw.Write((Int16)tvClassTypeShort.tvPortConfigurationCollection);

            // write the number of port configurations
            bw.Write((Int16)List.Count);

            foreach (tvPortConfiguration portConfiguration in List)
            {
                bw.Write(portConfiguration.ToBytes());
            }

            byte[] tmpArray = ms.ToArray();

            bw.Close();
            ms.Close();

            return tmpArray;
        }
        #endregion

        #region PortConfigurationCollection Get
        /// <summary>
        /// Expects the reader positioned after the collection's class type.
        /// </summary>
        public static tvPortConfigurationCollection PortConfigurationCollectionGet(ref BinaryReader br)
        {
            tvPortConfigurationCollection portConfigurations = new tvPortConfigurationCollection();

            // read the count of port configurations
            Int16 tmpCnt = br.ReadInt16();

            for (Int16 i = 0; i < tmpCnt; i++)
            {
                // read the class id - should be tvPortConfiguration
                br.ReadInt16();

                portConfigurations.Add(tvPortConfiguration.PortConfigurationGet(ref br));
            }

            return portConfigurations;
        }
        #endregion
    }
}
