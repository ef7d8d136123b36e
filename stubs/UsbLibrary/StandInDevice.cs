// Stand-in for the USB HID device, in the replacement for the outside UsbLibrary. It is switched on by the
// environment variable USBLIBRARY_STANDIN_DEVICE=VVVV:PPPP (vendor and product ID in hex, e.g. 04D8:7020);
// UsbHidPort then looks for it instead of a USB device. It has the vendor and product it is given, reports
// of 65 bytes (report ID and 64 bytes), and answers each output report written to it with one input report:
// report ID 0, then the ASCII text of the report's bytes after the report ID in decimal, up to the last
// non-zero one, and CR LF (a report carrying 65 at byte 1 is answered with "65\r\n").
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;


namespace UsbLibrary
{
    internal class StandInDevice : Stream
    {
        internal const string Setting = "USBLIBRARY_STANDIN_DEVICE";
        internal const int ReportLength = 65;

        private readonly BlockingCollection<byte[]> answers = new BlockingCollection<byte[]>();


        internal StandInDevice(string setting)
        {
            string[] ids = setting.Split(':');
            VendorId = Convert.ToInt32(ids[0], 16);
            ProductId = Convert.ToInt32(ids[1], 16);
        } // StandInDevice


        internal int VendorId { get; }
        internal int ProductId { get; }


        public override void Write(byte[] buffer, int offset, int count)
        {
            int last = count - 1;
            while (last > 0 && buffer[offset + last] == 0)
                last--;

            StringBuilder text = new StringBuilder();
            for (int i = 1; i <= last; i++)
                text.Append(i > 1 ? " " : "").Append(buffer[offset + i]);
            text.Append("\r\n");

            byte[] answer = new byte[ReportLength];
            Encoding.ASCII.GetBytes(text.ToString(), 0, Math.Min(text.Length, ReportLength - 1), answer, 1);
            answers.Add(answer);
        } // Write


        // Waits for the next answer.
        public override int Read(byte[] buffer, int offset, int count)
        {
            byte[] answer = answers.Take();
            int length = Math.Min(count, answer.Length);
            Array.Copy(answer, 0, buffer, offset, length);
            return length;
        } // Read


        public override bool CanRead => true;
        public override bool CanWrite => true;
        public override bool CanSeek => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    } // Class StandInDevice
} // Namespace UsbLibrary
