/*
 * Event data that passes one tvMonitorMap to handlers; the map is fixed at construction and
 * exposed read-only.
 */
using System;

namespace mineTix.Common
{
    public class tvMonitorMapEventArgs : EventArgs
    {
        private tvMonitorMap _map;

        public tvMonitorMapEventArgs(tvMonitorMap map)
        {
            this._map = map;
        }

        public tvMonitorMap Map
        {
            get { return _map; }
        }

    }
}
