// Replacement for the outside UsbLibrary, written from the callers in PeltaBex: the arguments of the
// OnDataReceived event of UsbHidPort.
using System;


namespace UsbLibrary
{
    public delegate void DataReceivedEventHandler(object sender, DataReceivedEventArgs args);


    public class DataReceivedEventArgs : EventArgs
    {
        // One input report as read from the device; byte 0 is the report ID.
        public byte[] data;

        public DataReceivedEventArgs(byte[] data)
        {
            this.data = data;
        }
    } // Class DataReceivedEventArgs
} // Namespace UsbLibrary
