/*
 * A typed list of tvMonitorSettings built on CollectionBase, whose indexer and list methods pass
 * straight through to the inner List, plus a static reader that builds a new collection from a
 * binary stream.
 */
#region using

using System;

using System.Xml.Serialization;

using System.IO;

using System.Collections;
using System.Collections.Generic;

using mineTix.Common;

#endregion //using

namespace mineTix.Common
{
    public class tvMonitorSettingsCollection : System.Collections.CollectionBase
    {
        #region constructors

        public tvMonitorSettingsCollection() : base()
        {
        }

        #endregion //constructors

        #region properties

        public tvMonitorSettings this[int index]
        {
            get
            {
                return (tvMonitorSettings)this.List[index];
            }

            set
            {
                this.List[index] = (tvMonitorSettings)value;
            }
        }

        #endregion //properties

        #region methods

        public int Add(tvMonitorSettings item)
        {
            return this.List.Add(item);
        }

        public void Insert(int index, tvMonitorSettings item)
        {
            this.List.Insert(index, item);
        }

        public void Remove(tvMonitorSettings item)
        {
            this.List.Remove(item);
        }

        public int IndexOf(tvMonitorSettings item)
        {
            return this.List.IndexOf(item);
        }

        public bool Contains(tvMonitorSettings item)
        {
            return this.List.Contains(item);
        }

        /// <summary>
        /// Reads a 16-bit count, then for each entry a 16-bit marker that must equal 21504 before
        /// tvMonitorSettings.MonitorSettingsGet reads the entry itself. A wrong marker stops the
        /// loop and returns the entries read so far, so a count of 3 with a bad second marker
        /// yields one item. A zero or negative count yields an empty collection. The reader is left
        /// past everything consumed, including the failing marker.
        /// </summary>
        public static tvMonitorSettingsCollection MonitorSettingsCollectionGet(ref System.IO.BinaryReader br)
        {
            tvMonitorSettingsCollection settings = new tvMonitorSettingsCollection();

            int numSettings = br.ReadInt16();
            for (int settingCount = 0; settingCount < numSettings; ++settingCount)
            {
                if (br.ReadInt16() != 21504)
                {
                    break;
                }
                settings.Add(tvMonitorSettings.MonitorSettingsGet(ref br));
            }

            return settings;
        }

        #endregion //methods
    }
}
