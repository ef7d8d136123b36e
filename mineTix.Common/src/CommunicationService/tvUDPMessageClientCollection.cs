/*
 * Typed list of tvUDPMessageClient objects built on CollectionBase; txQueItem's second constructor
 * copies one into a Collection, keeping the order. Each member forwards to the inner List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace mineTix.Common.CommunicationService
{
    public class tvUDPMessageClientCollection : CollectionBase
    {
        #region Methods  /*Constructors */
        public tvUDPMessageClientCollection()
        {

        }
    #endregion
    #region Collection Base 

        public tvUDPMessageClient this[int index]
        {
            get { return (tvUDPMessageClient)List[index]; }
            set { List[index] = value; }
        }

        public int Add(tvUDPMessageClient item)
        {
            return List.Add(item);
        }

        public void Insert(int index, tvUDPMessageClient item)
        {
            List.Insert(index, item);
        }

        public void Remove(tvUDPMessageClient item)
        {
            // CollectionBase throws ArgumentException when the item is absent.
            List.Remove(item); 
        }

        public int IndexOf(tvUDPMessageClient item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(tvUDPMessageClient item)
        {
            // Compares by reference, because tvUDPMessageClient has no Equals override; IndexOf
            // matches the same way.
            return List.Contains(item);
        }

        #endregion
    }
}
