/*
 * Typed list of tvTCPMessageClient objects built on CollectionBase. Every member forwards to the
 * inner List, and the indexer casts each item back to tvTCPMessageClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace mineTix.Common.CommunicationService
{
    public class tvTCPMessageClientCollection : CollectionBase
    {
    #region Methods  /*Constructors */
        public tvTCPMessageClientCollection()
        {

        }
    #endregion
    #region Collection Base 

        public tvTCPMessageClient this[int index]
        {
            get { return (tvTCPMessageClient)List[index]; }
            set { List[index] = value; }
        }

        public int Add(tvTCPMessageClient item)
        {
            return List.Add(item);
        }

        public void Insert(int index, tvTCPMessageClient item)
        {
            List.Insert(index, item);
        }

        public void Remove(tvTCPMessageClient item)
        {
            // CollectionBase throws ArgumentException when the item is not in the list.
            List.Remove(item); 
        }

        public int IndexOf(tvTCPMessageClient item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(tvTCPMessageClient item)
        {
            // Matches by reference, because tvTCPMessageClient defines no Equals override; IndexOf
            // matches the same way.
            return List.Contains(item);
        }

        #endregion
    }
}
