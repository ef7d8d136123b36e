// Replacement for the outside UsbLibrary, written from the callers in PeltaBex: finds the USB HID device
// with VendorId and ProductId, writes and reads its reports (SpecifiedDevice), and tells of HID devices
// arriving and leaving. USB HID access is handed on to HidSharp (hidraw on Linux). With the environment
// variable USBLIBRARY_STANDIN_DEVICE set, the stand-in device (StandInDevice.cs) is looked for instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using HidSharp;


namespace UsbLibrary
{
    public class UsbHidPort
    {
        private readonly object sync = new object();
        // Paths of the HID devices seen at the last look; null until CheckDevicePresent starts following them.
        private HashSet<string> devicePaths;


        public int VendorId { get; set; }
        public int ProductId { get; set; }

        // The open device with VendorId and ProductId; null while it is not present.
        public SpecifiedDevice SpecifiedDevice { get; private set; }

        // An input report was read from SpecifiedDevice.
        public event DataReceivedEventHandler OnDataReceived;
        // An output report was written to SpecifiedDevice.
        public event EventHandler OnDataSend;
        // The device with VendorId and ProductId was found and opened, or is gone.
        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;
        // Any HID device joined or left the system (once for each).
        public event EventHandler OnDeviceArrived;
        public event EventHandler OnDeviceRemoved;


        // Looks for the device with VendorId and ProductId and opens it when found. From the first call on,
        // HID devices arriving and leaving are followed, and the device is opened when it arrives later.
        public bool CheckDevicePresent()
        {
            lock (sync)
            {
                string standIn = Environment.GetEnvironmentVariable(StandInDevice.Setting);
                if (!string.IsNullOrEmpty(standIn))
                {
                    StandInDevice device = new StandInDevice(standIn);
                    if (SpecifiedDevice == null && device.VendorId == VendorId && device.ProductId == ProductId)
                        Open(device, StandInDevice.ReportLength, StandInDevice.Setting);
                    return SpecifiedDevice != null;
                }

                if (devicePaths == null)
                {
                    devicePaths = HidDevicePaths();
                    DeviceList.Local.Changed += DeviceListChanged;
                }
                if (SpecifiedDevice == null)
                    OpenHidDevice();
                return SpecifiedDevice != null;
            }
        } // CheckDevicePresent


        internal void RaiseDataReceived(byte[] report)
        {
            OnDataReceived?.Invoke(this, new DataReceivedEventArgs(report));
        } // RaiseDataReceived


        internal void RaiseDataSend()
        {
            OnDataSend?.Invoke(this, EventArgs.Empty);
        } // RaiseDataSend


        private static HashSet<string> HidDevicePaths()
        {
            return new HashSet<string>(DeviceList.Local.GetHidDevices().Select(d => d.DevicePath));
        } // HidDevicePaths


        private void OpenHidDevice()
        {
            foreach (HidDevice device in DeviceList.Local.GetHidDevices(VendorId, ProductId))
            {
                HidStream stream;
                if (device.TryOpen(out stream))
                {
                    stream.ReadTimeout = Timeout.Infinite;
                    Open(stream, device.GetMaxInputReportLength(), device.DevicePath);
                    return;
                }
            }
        } // OpenHidDevice


        private void Open(System.IO.Stream stream, int inputReportLength, string devicePath)
        {
            SpecifiedDevice = new SpecifiedDevice(this, stream, inputReportLength, devicePath);
            OnSpecifiedDeviceArrived?.Invoke(this, EventArgs.Empty);
        } // Open


        private void DeviceListChanged(object sender, DeviceListChangedEventArgs e)
        {
            lock (sync)
            {
                HashSet<string> paths = HidDevicePaths();
                List<string> arrived = paths.Where(p => !devicePaths.Contains(p)).ToList();
                List<string> removed = devicePaths.Where(p => !paths.Contains(p)).ToList();
                devicePaths = paths;

                if (SpecifiedDevice != null && removed.Contains(SpecifiedDevice.DevicePath))
                {
                    SpecifiedDevice.Close();
                    SpecifiedDevice = null;
                    OnSpecifiedDeviceRemoved?.Invoke(this, EventArgs.Empty);
                }
                foreach (string path in removed)
                    OnDeviceRemoved?.Invoke(this, EventArgs.Empty);

                foreach (string path in arrived)
                    OnDeviceArrived?.Invoke(this, EventArgs.Empty);
                if (SpecifiedDevice == null && arrived.Count > 0)
                    OpenHidDevice();
            }
        } // DeviceListChanged
    } // Class UsbHidPort
} // Namespace UsbLibrary
