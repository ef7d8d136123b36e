///===========================================================================================================
///tvDataServiceIPRange
///===========================================================================================================
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.ObjectModel;

namespace mineTix.Common.DataService
{
    public class tvDataServiceIPRange
    {
        /*======================================================================================================
        tvDataService
        ======================================================================================================*/
        #region tvDataService
        private tvDataServiceIPRange()
        {
        }
        #endregion

        #region DefaultIPRange
        /// <summary>
        /// Builds one scan range for each IPv4 address of the local host, covering ten addresses
        /// either side of the host's last octet while keeping the first three octets. A host with
        /// only IPv6 addresses yields an empty collection, and a failed DNS lookup throws from
        /// GetHostEntry.
        /// </summary>
        public static Collection<tvIPRange> DefaultIPRange()
        {
            
            Collection<tvIPRange> defaultBeginIPAddresses = new Collection<tvIPRange>();
            IPHostEntry iPHostEntry = Dns.GetHostEntry(Dns.GetHostName());
            IPAddress[] ips = iPHostEntry.AddressList;
            byte[] tempByte;
            int minRange = 0;
            int maxRange = 0;
            foreach (IPAddress ip in iPHostEntry.AddressList)
            {
                // Skipping IPv6 addresses means the byte indexes below are read as the four octets
                // of an IPv4 address.
                if (ip.AddressFamily != AddressFamily.InterNetworkV6)
                {
                    tvIPRange tempBeginIP = new tvIPRange();
                    tempByte = ip.GetAddressBytes();
                    //determine the IP Address End 
                    if (tempByte[3] > 10 && tempByte[3] < 245)
                    {
                        // Example: last octet 50 gives 40 to 60; this branch only takes 11 to 244,
                        // so both bounds stay within 0..255.
                        minRange = tempByte[3] - 10;
                        maxRange = tempByte[3] + 10;
                    }
                    else if (tempByte[3] < 10)
                    {
                        // Example: last octet 3 gives 0 to 13, so the lower bound is clamped at
                        // zero.
                        minRange = 0;
                        maxRange = tempByte[3] + 10;
                    }
                    else
                    {
                        // Example: last octet 250 gives 240 to 255, so the upper bound is clamped
                        // at 255.
                        minRange = tempByte[3] - 10;
                        maxRange = 255;
                    }
                    string begin = tempByte[0].ToString() + "." + tempByte[1].ToString() + "." + tempByte[2].ToString() + "." + (minRange).ToString();
                    string end = tempByte[0].ToString() + "." + tempByte[1].ToString() + "." + tempByte[2].ToString() + "." + (maxRange).ToString();
                    tempBeginIP.BeginAddress = begin;
                    tempBeginIP.EndAddress = end;
                    tempBeginIP.Description = "Default Range";
                    // Every generated range gets the same fixed PortPatrol and PassCode values and
                    // the description "Default Range".
                    tempBeginIP.PortPatrol = 5070;
                    tempBeginIP.PassCode = 6373;
                    defaultBeginIPAddresses.Add(tempBeginIP);
                }
            }
            return defaultBeginIPAddresses;
        }

        #endregion
    }
}
