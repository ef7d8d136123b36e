/*
 * Typed list of tvProject objects that can be filled from a binary stream in which each project
 * record is preceded by the 16-bit marker 24064.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace mineTix.Common
{
    public class tvProjectCollection : System.Collections.CollectionBase
    {
        public tvProjectCollection()
        {
        }
        #region "Generic List Members"
        public tvProject this[int index]
        {
            get { return ((tvProject)List[index]); }
            set { List[index] = value; }
        }
        public int Add(tvProject item)
        {
            return (List.Add(item));
        }
        public void Insert(int index, tvProject item)
        {
            List.Insert(index, item);
        }
        public void Remove(tvProject item)
        {
            List.Remove(item);
        }
        public int IndexOf(tvProject item)
        {
            return (List.IndexOf(item));
        }
        public bool Contains(tvProject item)
        {
            return (List.Contains(item));
        }
        #endregion
        /// <summary>
        /// Reads a 16-bit count, then up to that many records. It stops at the first wrong marker,
        /// which has already been consumed, so with a count of 3 and a bad second marker only one
        /// project is returned.
        /// </summary>
        public static tvProjectCollection ProjectCollectionGet(ref BinaryReader br)
        {
            tvProjectCollection projects = new tvProjectCollection();
            short cnt = br.ReadInt16();
            for (int i = 0; i < cnt; i++)
            {
                if (br.ReadInt16() != 24064)
                {
                    break;
                }
                projects.Add(tvProject.ProjectGet(ref br));
            }
            return projects;
        }
    }
}
