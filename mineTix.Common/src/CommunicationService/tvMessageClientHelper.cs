/*
 * Static factories that build the UDP client messages sent to a monitor. Each pairs a
 * tvUDPPacketClient, built from the monitor for one operational command, with a tvUDPMessageClient
 * that is often wrapped in a one-item collection. In GetLocationInfo the message command
 * (getLocationOne) differs from the command the packet was built for (getServerInfo). SetTime
 * builds a time message through tvMessageHelper instead of a packet.
 */
using System;
using System.Collections.ObjectModel;

namespace mineTix.Common.CommunicationService
{
    public class tvMessageClientHelper
    {
        /// <summary>
        /// Same content as GetRefresh: a collection holding one getOpstat message.
        /// </summary>
        public static Collection<tvUDPMessageClient> GetTestFirst(ref tvMonitorActive monitor)
        {
            Collection<tvUDPMessageClient> umsgs = new Collection<tvUDPMessageClient>();
            umsgs.Add(GetOpStatMessage(ref monitor));
            return umsgs;
        }

        public static Collection<tvUDPMessageClient> GetRefresh(ref tvMonitorActive monitor)
        {
            Collection<tvUDPMessageClient> umsgs = new Collection<tvUDPMessageClient>();
            umsgs.Add(GetOpStatMessage(ref monitor));
            return umsgs;
        }

        public static Collection<tvUDPMessageClient> GetDeviceStatus(ref tvMonitorActive monitor)
        {
            // The packet and the message both use getControlAll.
            tvUDPPacketClient upkt = new tvUDPPacketClient(ref monitor,tvServerOperationalCommand.getControlAll);
            tvUDPMessageClient umsg = new tvUDPMessageClient(tvServerOperationalCommand.getControlAll, upkt.ToBytes());
            Collection<tvUDPMessageClient> umsgs = new Collection<tvUDPMessageClient>();
             umsgs.Add(umsg);
            return umsgs;
        }


        private static tvUDPMessageClient GetOpStatMessage(ref tvMonitorActive monitor)
        {
            tvUDPPacketClient upkt = new tvUDPPacketClient(ref monitor, tvServerOperationalCommand.getOpstat);
            return new tvUDPMessageClient(tvServerOperationalCommand.getOpstat, upkt.ToBytes());
        }

        private static tvUDPMessageClient GetDeviceMessage(ref tvMonitorActive monitor)
        {
            tvUDPPacketClient upkt = new tvUDPPacketClient(ref monitor, tvServerOperationalCommand.getOpstat);
            return new tvUDPMessageClient(tvServerOperationalCommand.getDeviceOne, upkt.ToBytes());
        }

        /// <summary>
        /// Returns a single message, while GetSearchIPRange wraps the same getServerInfo message in
        /// a collection.
        /// </summary>
        public static tvUDPMessageClient GetSearchIP(ref tvMonitorActive monitor)
        {
            tvUDPPacketClient upkt = new tvUDPPacketClient(ref monitor, tvServerOperationalCommand.getServerInfo);
            return new tvUDPMessageClient(tvServerOperationalCommand.getServerInfo, upkt.ToBytes());
        }

        public static Collection<tvUDPMessageClient> GetSearchIPRange(ref tvMonitorActive monitor)
        {
            tvUDPPacketClient upkt = new tvUDPPacketClient(ref monitor, tvServerOperationalCommand.getServerInfo);
            tvUDPMessageClient umsg = new tvUDPMessageClient(tvServerOperationalCommand.getServerInfo, upkt.ToBytes());
            Collection<tvUDPMessageClient> umsgs = new Collection<tvUDPMessageClient>();
            umsgs.Add(umsg);
            return umsgs;
        }

        public static Collection<tvUDPMessageClient> GetLocationInfo(ref tvMonitorActive monitor)
        {
            tvUDPPacketClient upkt = new tvUDPPacketClient(ref monitor, tvServerOperationalCommand.getServerInfo);
            // The message is labelled getLocationOne although its packet was built for
            // getServerInfo.
            tvUDPMessageClient umsg = new tvUDPMessageClient(tvServerOperationalCommand.getLocationOne, upkt.ToBytes());
            Collection<tvUDPMessageClient> umsgs = new Collection<tvUDPMessageClient>();
            umsgs.Add(umsg);
            return umsgs;
        }

        public static Collection<tvUDPMessageClient> SetTime(ref tvMonitorActive monitor)
        {

            DateTime now = DateTime.Now;
            bool isDLS = TimeZone.CurrentTimeZone.IsDaylightSavingTime(now);
            // Shifts local time by monitor.UTCOffset hours, plus one when the monitor adjusts for
            // daylight saving and the local machine is in it; for example, offset -5 during
            // daylight saving gives -4 hours.
            now = now.AddHours(monitor.UTCOffset + (monitor.AdjustForDaylightSavings & isDLS ? 1 : 0));

            
            Collection<tvUDPMessageClient> messageClients = new Collection<tvUDPMessageClient>();
            // The shifted value keeps DateTimeKind.Local, so ToUniversalTime also applies the
            // machine's own UTC offset before the message is built.
            tvUDPMessageClient messageClient = tvMessageHelper.Instance.GetMessageClientSpecial("Time", now.ToUniversalTime());
            messageClients.Add(messageClient);
            return messageClients;

        }
    }
}
