using System;
using System.Linq;
using System.Text;
using UsbLibrary;


namespace PeltaBex
{
    class Program
    {
        //Event handler. Called by the UsbHidPort when data is received from the USB HidDevice.
        static void usb_OnDataReceived(object sender, DataReceivedEventArgs args)
        {
            // Byte 0 of the received buffer is skipped as the report ID, and the next 64 bytes are
            // decoded as ASCII. Trailing NUL padding is trimmed so short messages print cleanly.
            Console.Write(Encoding.ASCII.GetString(args.data, 1, 64).TrimEnd('\0'));
        } // usb_OnDataReceived


        //Event handler. Called by the UsbHidPort when a connection is made with the HidDevice.
        static void usb_OnDeviceArrived(object sender, EventArgs e)
        {
            Console.WriteLine("Found a Device\r\n");
        } // usb_OnDeviceArrived


        //Event handler. Called by the UsbHidPort when the device is removed.
        static void usb_OnDeviceRemoved(object sender, EventArgs e)
        {
            Console.WriteLine("BeltaraMonitor Offline\r\n");
            // Removal ends the whole process, so the Escape loop in Main never finishes on its own
            // in that case.
            System.Environment.Exit(0);

        } // usb_OnDeviceRemoved


        //Event handler. Called by the UsbHidPort when the specified device is removed.
        static void usb_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            Console.WriteLine("BeltaraMonitor removed\r\n");
        } // usb_OnSpecifiedDeviceRemoved


        static void usb_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
             Console.WriteLine("BeltaraMonitor found\r\n");

        }

        //Event handler. Called by the UsbHidPort when data is sent to the USB HidDevice.
        static void usb_OnDataSend(object sender, EventArgs e)
        {
        } // usb_OnDataSend


        static void Main(string[] args)
        {

            ConsoleKeyInfo cki = new ConsoleKeyInfo();
            // 65 bytes: one report ID byte plus a 64-byte report.
            byte[] outBuffer = new byte[65];
            int vendorID = 0x04d8;
            int productID = 0x7020;

            //Create new USB port, register the event handlers and set the desired Vid and Pid
            UsbHidPort usb = new UsbHidPort();

            usb.OnDataReceived += new DataReceivedEventHandler(usb_OnDataReceived);
            usb.OnSpecifiedDeviceRemoved += new EventHandler(usb_OnSpecifiedDeviceRemoved);
            usb.OnDeviceArrived += new EventHandler(usb_OnDeviceArrived);
            usb.OnDeviceRemoved += new EventHandler(usb_OnDeviceRemoved);
            usb.OnDataSend += new EventHandler(usb_OnDataSend);
            usb.OnSpecifiedDeviceArrived += new EventHandler(usb_OnSpecifiedDeviceArrived);

            try
            {
                usb.VendorId = vendorID;
                usb.ProductId = productID;

                // Failing to find the device here only prints a message and goes on. The key loop
                // still runs and reports absence on each press.
                if (!usb.CheckDevicePresent())
                    throw new Exception("BeltaraMonitor Not Found.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Device Error: " + ex.Message);
            }

            do
            {
                // The Escape key itself is also sent before the loop ends.
                cki = Console.ReadKey();
                                
                // SpecifiedDevice is checked on every key, so a device that arrives after startup
                // starts getting data without a restart.
                if (usb.SpecifiedDevice != null)
                {
                    // Byte 0 stays zero as the report ID. Only byte 1 carries data: the ConsoleKey
                    // enum value, not the typed character. Bytes 2 to 64 stay zero for the whole
                    // run.
                    outBuffer[1] = (byte)cki.Key;
                    usb.SpecifiedDevice.SendData(outBuffer);
                }
                else
                {
                    Console.WriteLine("Sorry but your device is not present. Plug it in!! ");
                }

            } while (cki.Key != ConsoleKey.Escape);
            


        } // Main
    } // Class Program
} // Namespace PeltaBex
