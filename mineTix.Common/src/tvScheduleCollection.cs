/*
 * Holds tvSchedule items in a typed list and converts the whole list to and from a binary form.
 * ToBytes writes an Int16 marker, an Int16 item count and then each schedule's own bytes in list
 * order. ScheduleCollectionGet reads that form back but starts at the count, so the caller must
 * have read the marker first.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Security.Cryptography;

namespace mineTix.Common
{
    public class tvScheduleCollection : CollectionBase
    {
        // Constructor
        public tvScheduleCollection()
        {	// Nothing right now.
        }

        // Methods

        // Look-up Methods
        public tvSchedule this[int index]
        {
            get { return (tvSchedule)(this.List[index]); }
            set { this.List[index] = value; }
        }

        /// <summary>
        /// Returns the index the item was stored at, which is the count before the add.
        /// </summary>
        public int Add(tvSchedule item)
        {	// Wraps CollectionBase.List.Add
            return (this.List.Add(item));
        }
        public void Insert(int index, tvSchedule item)
        {	// Wraps CollectionBase.List.Insert
            this.List.Insert(index, item);
        }
        public void Remove(tvSchedule item)
        {	// Wraps CollectionBase.List.Remove
            this.List.Remove(item);
        }
        public int IndexOf(tvSchedule item)
        {	// Wraps CollectionBase.List.IndexOf
            return (List.IndexOf(item));
        }
        public bool Contains(tvSchedule item)
        {	// Wraps CollectionBase.List.Contains
            return (List.Contains(item));
        }

        // Conversions
        public byte[] ToBytes()
        {
            MemoryStream stream1 = new MemoryStream();
            BinaryWriter writer1 = new System.IO.BinaryWriter(stream1);
            writer1.Write((Int16)(0x6A90));
            // The count is written as an Int16, so the format holds at most 32767 schedules.
            writer1.Write((Int16)(List.Count));
            foreach (tvSchedule sched in List)
            {
                writer1.Write(sched.ToBytes_a());
            }
            byte[] returnBytes = stream1.ToArray();
            writer1.Close();
            stream1.Close();
            return returnBytes;
        } // ToBytes()

        public static tvScheduleCollection ScheduleCollectionGet(ref BinaryReader br)
        {
            tvScheduleCollection returnCol = new tvScheduleCollection();
            Int16 tempCount = br.ReadInt16();
            for (Int16 i = 0; i < tempCount; ++i)
            {
                // Each entry is preceded by an Int16 that is read and discarded before
                // tvSchedule.ScheduleGet parses the schedule from the same reader position.
                br.ReadInt16(); // Get rid of limiter
                returnCol.Add(tvSchedule.ScheduleGet(ref br));
            }
            return returnCol;
        }

    }
}
