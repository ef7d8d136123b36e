// Replacement for the outside UsbLibrary, written from the callers in PeltaBex: the open device with the
// vendor and product that UsbHidPort looks for. Reports are written and read through a stream: HidSharp's
// HidStream for a USB HID device, or the stand-in device (StandInDevice.cs).
using System.IO;
using System.Threading;


namespace UsbLibrary
{
    public class SpecifiedDevice
    {
        private readonly UsbHidPort port;
        private readonly Stream stream;
        private readonly int inputReportLength;


        internal SpecifiedDevice(UsbHidPort port, Stream stream, int inputReportLength, string devicePath)
        {
            this.port = port;
            this.stream = stream;
            this.inputReportLength = inputReportLength;
            DevicePath = devicePath;

            // A background thread, so the program still ends when its Main returns.
            Thread reader = new Thread(ReadReports);
            reader.IsBackground = true;
            reader.Start();
        } // SpecifiedDevice


        internal string DevicePath { get; }


        // Writes one output report: byte 0 is the report ID, the report follows.
        public void SendData(byte[] data)
        {
            stream.Write(data, 0, data.Length);
            port.RaiseDataSend();
        } // SendData


        internal void Close()
        {
            stream.Dispose();
        } // Close


        // Reads input reports (report ID at byte 0) until the device is closed or gone.
        private void ReadReports()
        {
            try
            {
                while (true)
                {
                    byte[] report = new byte[inputReportLength];
                    if (stream.Read(report, 0, report.Length) == 0)
                        return;
                    port.RaiseDataReceived(report);
                }
            }
            catch (IOException)
            {
            }
            catch (System.ObjectDisposedException)
            {
            }
        } // ReadReports
    } // Class SpecifiedDevice
} // Namespace UsbLibrary
