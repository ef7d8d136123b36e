/*
 * Turns a transmit request for one monitor into a queue item. The request picks which
 * tvMessageClientHelper method builds the UDP message clients, and the request, the monitor and
 * those clients go into a new txQueItem. Log-related requests and any request not listed throw an
 * Exception with the same message.
 */
using System;
using mineTix.Common.CommunicationService;
using mineTix.Common.Driver;

namespace mineTix.Common.Helpers
{
    public class txQueItemBuilder
    {
        /// <summary>
        /// The monitor is passed by ref through the helper, so if the helper reassigns it, both the
        /// txQueItem and the caller receive the reassigned reference.
        /// </summary>
        public static txQueItem GetQueItem(tvTransmitRequest action, ref tvMonitorActive monitor)
        {
            //get the message client to build a queue item for the monitor
            System.Collections.ObjectModel.Collection<tvUDPMessageClient> messageClient = null;
            switch(action)
            {
                case tvTransmitRequest.Refresh:
                case tvTransmitRequest.RefreshAll:
                    messageClient = tvMessageClientHelper.GetRefresh(ref monitor);
                    break;
                case tvTransmitRequest.RefreshStatus:
                    messageClient = tvMessageClientHelper.GetDeviceStatus(ref monitor);
                    break;
                case tvTransmitRequest.TestFirst:
                    messageClient = tvMessageClientHelper.GetTestFirst(ref monitor);
                    break;
                case tvTransmitRequest.SetTime:
                    messageClient = tvMessageClientHelper.SetTime(ref monitor);
                    break;
                case tvTransmitRequest.SearchIPAddressForMonitor:
                // All three search requests build their clients with the same range search helper.
                case tvTransmitRequest.SearchIPRangeForMonitors:
                case tvTransmitRequest.SearchForLostMonitor:
                    messageClient = tvMessageClientHelper.GetSearchIPRange(ref monitor);
                    break;
                case tvTransmitRequest.ClearLog:
                case tvTransmitRequest.DownloadLog:
                case tvTransmitRequest.DownloadMessageLog:
                case tvTransmitRequest.ClearMessageLog:
                    throw new Exception("txQueItemBuilder: Request Not Handled");
                default:            
                    throw new Exception("txQueItemBuilder: Request Not Handled");
            }
            return new txQueItem(action, ref monitor, messageClient);
        }
    }
}
