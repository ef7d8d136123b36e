/*
 * Event-argument types for the search: rxQueItemArgs carries one received rxQueItem to handlers,
 * and tvEventArgsSearching carries no data.
 */
using System;

namespace mineTix.Common.CommunicationService
{
    public class rxQueItemArgs : EventArgs
    {
    // Fields
    private rxQueItem _rxItem;

    // Methods
    public rxQueItemArgs(rxQueItem rxItem)
        {
            _rxItem = rxItem;
        }

    // Properties
    public rxQueItem rxData
        {   get {   return _rxItem; } }
    }

    public class tvEventArgsSearching
    {   public tvEventArgsSearching() {   }   }   
}
