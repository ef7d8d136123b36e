using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections;
using Newtonsoft.Json;

namespace mineTix.Common
{
    /// <summary>
    /// The Collection Class of the tvPortSelector
    /// </summary>
    public class tvPortSelectorCollection : System.Collections.CollectionBase
    {

        /// <summary>
        /// Standard constructor
        /// </summary>
        public tvPortSelectorCollection()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="portSelectorCollection"></param>
        public tvPortSelectorCollection(tvPortSelectorCollection portSelectorCollection)
        {
            // Each selector is deep-copied through its copy constructor, so the two collections
            // share no selector objects.
            foreach (tvPortSelector portSelector in portSelectorCollection)
            {
                this.Add(new tvPortSelector(portSelector));
            }
        }

        #region Properties

        public tvPortSelector this[int index]
        {
            get { return (tvPortSelector)List[index]; }
            set { List[index] = value; }
        }

        #endregion

        #region Methods

        public int Add(tvPortSelector item)
        {
            return List.Add(item);
        }

        public void Insert(int index, tvPortSelector item)
        {
            List.Insert(index, item);
        }

        public void Remove(tvPortSelector item)
        {
            List.Remove(item);
        }

        public int IndexOf(tvPortSelector item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(tvPortSelector item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Tells if the Command has been selected by looking into the Selector
        /// </summary>
        /// <param name="portName">PortName</param>
        /// <param name="commandName">CommandName</param>
        /// <returns>bool</returns>
        public bool IsSelected(string portName, string commandName)
        {
            bool isSelected = false;
            bool foundIt = false;

            foreach (tvPortSelector port in this.List)
            {
                // Only the first enabled selector with this name is searched; a disabled one with
                // the same name is passed over.
                if (port.IsEnabled && port.PortName == portName)
                {
                    foundIt = true;
                    foreach (tvDeviceCommandSelector command in port.Commands)
                    {
                        if (command.Name == commandName)
                        {
                            isSelected = command.IsSelected;
                            break;
                        }
                    }

                    // foundIt is always true at this point, so the outer loop stops after the
                    // first matching port even if the command was not found there.
                    if (foundIt)
                    {
                        break;
                    }
                }
            }

            // False when no enabled port matches or the port has no command with this name.
            return isSelected;

        }

        /// <summary>
        /// Serialize the class
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            // create a memorystream and binarywriter
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // write the class type
            bw.Write((Int16)tvClassTypeShort.tvPortSelectorCollection);

            // write the count
            bw.Write((Int16)List.Count);

            foreach (tvPortSelector item in List)
            {
                bw.Write(item.ToBytes());
            }

            // convert the stream to a byte array
            byte[] tmpArray = ms.ToArray();

            // close the streams
            bw.Close();
            ms.Close();

            // return the array
            return tmpArray;

        }



        /// <summary>
        /// To covert a deserialized class to the tvPortSelectorCollection
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvPortSelectorCollection PortSelectorCollectionGet(ref BinaryReader br)
        {
            tvPortSelectorCollection tmpColl = new tvPortSelectorCollection();

            // Expects the reader positioned after the collection's own class type; a count of zero
            // or less yields an empty collection.
            Int16 tmpCnt = br.ReadInt16();

            // read till we have this count of port selectors
            for (Int16 i = 0; i < tmpCnt; i++)
            {
                // check the class id - should be tvPortSelector
                if (br.ReadInt16() == (Int16)tvClassTypeShort.tvPortSelector)
                {
                    tmpColl.Add(tvPortSelector.PortSelectorGet(ref br));
                }
                else
                {

                    // the class id is incorrect
                    throw (new Exception("Invalid Class Type"));

                }

            }

            return tmpColl;
        }


        #endregion

    }
}
