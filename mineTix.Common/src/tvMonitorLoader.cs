/*
 * Pushes firmware, driver and configuration files to a monitor device over TFTP, resets the device
 * and checks its status after each transfer, and reports progress through events. A caller stores
 * the target monitor, phantom, driver path and driver file list with MonitorLoadSet and the
 * template settings with MonitorLoadTemplateSet. MonitorLoadStart then runs LoadMonitor
 * synchronously and raises MonitorLoaded with the outcome. LoadMonitor claims both serial numbers
 * in a static in-process list, validates and fills in the driver file names, and branches on the
 * LoadOption. Each branch sends through SendTftpFile, resets with WaitForResetProcess, reads
 * device status and retries when a known error string appears. Claimed serial numbers are released
 * by ShutdownOnError on failure and at the end of LoadMonitor on success, while a text log builds
 * up in a StringBuilder exposed as LoadLog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using Helpers = mineTix.Common.Helpers;
using mineTix.Common.CommunicationService;
using mineTix.Common.Driver;
using mineTix.Common.DriverFile;
using mineTix.Common.DataService;
using System.IO.Compression;

namespace mineTix.Common
{
   #region TekMonitor Load Base Class
   /// <summary>
   /// Keeps the state of a load in instance fields, so one instance runs one load at a time. Only
   /// the in-process serial list is static, and it is shared by every instance.
   /// </summary>
   public class tvMonitorLoader
   {
      #region Constants
      private const int LOCATION_MAX_SIZE = 3200;
      private const int DEVCMDS_MAX_SIZE = 24576;
      /// <summary>
      /// Each name starts with a directory separator so it can be appended straight onto a driver
      /// path that has no trailing separator, as in driverPath + FILENAME_ROM.
      /// </summary>
      private static readonly string FILENAME_ROM = Path.DirectorySeparatorChar + "Tek1.rom";
      private static readonly string FILENAME_RMX = Path.DirectorySeparatorChar + "Tek1.cob";
      private static readonly string FILENAME_ROM2 = Path.DirectorySeparatorChar + "Tek2.cry";
      private static readonly string FILENAME_ROM3 = Path.DirectorySeparatorChar + "Tek3.cry";
      private static readonly string FILENAME_ROM3B = Path.DirectorySeparatorChar + "Tek3B.cry";
      private const int WAIT_ONE_SECOND = 1000;
      private const int WAIT_TWO_SECONDS = 2000;
      private const int WAIT_THREE_SECONDS = 3000;
      private const int WAIT_FOR_RETRY = 500;
      /// <summary>
      /// Bounds the polling loop in IsMonitorAlive. With this value the device is tested up to 22
      /// times before the loop gives up.
      /// </summary>
      private const int MAX_RETRIES = 20;

      /// <summary>
      /// Retry loops increment count and then test count &gt; MAX_CMD_RETRIES, so a step gets at
      /// most three attempts: failures one and two retry, and the third gives up.
      /// </summary>
      private const int MAX_CMD_RETRIES = 2;
      #endregion

      #region Public Enumerations
      /// <summary>
      /// The order of members matters. LoadSerialDriver1 through LoadIODriver2 and
      /// LoadTekBusDriver1 through LoadTekBusDriver4 must stay contiguous because LoadMonitor
      /// subtracts the first of each run to get an index. validateLoaderData treats every value
      /// from LoadTekBusDriver1 onward, the LoadJSDriver values included, as a TekBus load.
      /// </summary>
      public enum LoadOption
      {
         LoadAll,
         LoadAllDrivers,
         LoadROM,
         LoadPrimaryDriver,
         LoadSerialDriver1,
         LoadSerialDriver2,
         LoadSerialDriver3,
         LoadIODriver1,
         LoadIODriver2,
         LoadNetworkDriver1,
         LoadNetworkDriver2,
         LoadNetworkDriver3,
         LoadNetworkDriver4,
         LoadNetworkDriver5,
         LoadNetworkDriver6,
         LoadNetworkDriver7,
         LoadNetworkDriver8,
         LoadTekBusDriver1,
         LoadTekBusDriver2,
         LoadTekBusDriver3,
         LoadTekBusDriver4,
         LoadJSDriver1,
         LoadJSDriver2,
         LoadJSDriver3,
         LoadJSDriver4
      };
      #endregion

      #region Event Listeners
      /// <summary>
      /// Raised only from MonitorLoadStart. A direct call to LoadMonitor reports only through its
      /// return value and LastError.
      /// </summary>
      public event tvMonitorLoadEventHandler MonitorLoaded;
      /// <summary>
      /// Raised for each load step with a "TekMonitor Loading: " prefix. It is also attached to
      /// every TFTP service this class creates, so transfer progress reaches the same handlers.
      /// </summary>
      public event tvProgressEventHandler LoadProgress;
      #endregion

      #region Constructors & Destructors
      public tvMonitorLoader()
      {
         // Service
         udpService = new tvCommunicationServiceUDP();
         udpService.QueueShutDown(true);


         // retryStats is a struct field, so these assignments set its counters in place.
         // locationRetries keeps its default of zero.
         retryStats.tftpRetries = 0;
         retryStats.tftpInnerRetries = 0;
         retryStats.driverRetries = 0;
         retryStats.romRetries = 0;
         retryStats.rmxRetries = 0;
      }
      #endregion

      #region Public Properties
      /// <summary>
      /// LoadROM uses this as the TFTP sector name when it sends TekBus firmware for indexes '1' to
      /// '4', so it must be set before any LoadTekBusDriver option runs.
      /// </summary>
      public string TekBusID
      {
         get { return _tekBusID; }
         set { _tekBusID = value; }
      }

      /// <summary>
      /// Set by validation, by TFTP failures and by the server-info step. LoadMonitor does not
      /// clear it when a new load starts.
      /// </summary>
      public string LastError
      {
         get { return _lastError; }
      }

      /// <summary>
      /// Returns an empty string before the first load. Afterwards it returns only the latest run's
      /// log, because LoadMonitor replaces _sb each time.
      /// </summary>
      public string LoadLog
      {
         get
         {
            string data = string.Empty;

            if (_sb != null) {
               data = _sb.ToString();
            }

            return data;
         }
      }
      #endregion

      #region Public Interface
      /// <summary>
      /// Runs one load of the kind given by loadType and returns true on success. active and
      /// phantom are passed by ref because resets copy the phantom's passcode and network settings
      /// into active. SendTftpFile reads _monitor and LoadROM reads _deviceSettings, so
      /// MonitorLoadSet and MonitorLoadTemplateSet must be called first.
      /// </summary>
      public bool LoadMonitor(ref tvMonitorActive active, ref tvMonitorPhantom phantom, string driverPath, LoadOption loadType)
      {
         string fileNameROM = "";
         string fileNameRMX = driverPath + FILENAME_RMX;
         _ = string.Empty;
         byte[] dcc = null;
         byte[] inf = null;
         string message = "";

         _sb = new System.Text.StringBuilder();

         int count = 0;
         bool isValidROM = true;

         // A check that passes also adds the serial number to the shared list. The phantom and
         // active monitors must therefore have different serial numbers, or the second check finds
         // the number the first one added.
         if (this.CheckForMonitorInProcess(phantom)) {
            _lastError = "Phantom already being loaded";
            return false;
         }

         if (this.CheckForMonitorInProcess(active)) {
            _lastError = "Monitor already being loaded";
            return false;
         }

         // The ROM file is chosen by model number. Models other than 1 to 3 get an empty name
         // here, and validateLoaderData picks its own file for them.
         if (active.ModelNumber == 1) {
            fileNameROM = driverPath + FILENAME_ROM;
         }
         else if (active.ModelNumber == 2) {
            fileNameROM = driverPath + FILENAME_ROM2;
         }
         else if (active.ModelNumber == 3) {
            // Reads the digits from the fourth character onward, so "XXA650" gives 650. A tail
            // that is not numeric makes int.Parse throw.
            int serNum = int.Parse(active.SerialNumber.Substring(3, active.SerialNumber.Length - 3));

            // Tek3B is chosen when hardware bits 0xC0 equal 0x80, when the third character is 'B',
            // or when the number is 700 or more. For example "XXA650" with hardware 0x00 falls
            // through to the next test, where 650 < 700 and 'A' select Tek3.
            if ((active.HardwareVersion & 0xc0) == 0x80 || (((serNum >= 700) && active.SerialNumber[2] != 'B') || active.SerialNumber[2] == 'B')) {
               fileNameROM = driverPath + FILENAME_ROM3B;
            }
            else if ((active.HardwareVersion & 0xc0) == 0x40 || ((serNum < 700) && active.SerialNumber[2] == 'A')) {
               fileNameROM = driverPath + FILENAME_ROM3;
            }
            else {
               _lastError = "Invalid Hardware # " + active.HardwareVersion;
               return false;
            }
         }
         else {
            fileNameROM = "";
         }

         // Packs "major.minor" into one number: "2.15" gives 2 * 100 + 15 = 215. A missing or
         // non-numeric part is caught and gives 0.
         string[] versions = active.SoftwareVersion.Split('.');
         uint version;

         try {
            version = (uint.Parse(versions[0]) * 100) + uint.Parse(versions[1]);
         }
         catch {
            version = 0;
         }

         tvDataServiceLogger.LogEventString(ref _sb, "\r\n");
         tvDataServiceLogger.LogEventString(ref _sb, "MONITOR LOAD BEGIN" + "\r\n");

         //  Do Data Validation
         if (!validateLoaderData(ref phantom, ref dcc, ref inf, driverPath, loadType, active.ModelNumber, active.HardwareVersion, active.SerialNumber)) {
            // Besides checking that the files exist, validateLoaderData fills dcc and inf and may
            // rewrite _drvFileNames with default entries. _lastError holds the reason shown here.
            MessageBox.Show("Data Validation Error: " + _lastError, "PrivaLia");
            return ShutdownOnError(ref active, ref phantom, "Data Validation Error");
         }

         tvDataServiceLogger.LogEventString(ref _sb, "SEND FILES BEGIN" + "\r\n");

         // Clear Errors
         if (active.ModelNumber >= 2) {
            // Only models 2 and above get an error clear before files are sent.
            udpService.MonitorErrorsClear(ref active);
         }

         switch (loadType) {
            // Sends every secondary driver, then the primary driver with its template and server
            // info. For models 4 and up it also uploads the IP driver configurations.
            case LoadOption.LoadAllDrivers:
               // Clear Driver Slots
               if (active.ModelNumber >= 3) {
                  // Drivers are handled positionally by their prefix then index.
                  udpService.MonitorClearDrivers(ref active);
               }

               // Secondary drivers are loaded before the primary driver
               if (active.ModelNumber >= 2) {
                  char cchDrvIndex = 'A';   // device needs a unique A->F character for each driver file
                  foreach (string rhsData in _drvFileNames) {
                     // Stopping at 'F' limits the loop to five secondary drivers, lettered A
                     // through E, however many names _drvFileNames holds. A 17-entry model-3
                     // default list therefore sends only its first five.
                     if (cchDrvIndex >= 'F') {
                        break;
                     }
                     if (!LoadSecondaryDriver(ref active, ref phantom, rhsData, cchDrvIndex++, false)) {
                        return false;
                     }
                  }
               }

               // The primary driver is sent after the secondary drivers. Its closing reset and
               // status refresh then cover everything loaded before it.
               if (!LoadPrimaryDriver(ref active, ref phantom, dcc, inf, ref message, version)) {
                  return false;
               }

               // Upload the IP driver configurations
               if (active.ModelNumber >= 4) {
                  int driverIndex = 1;
                  // Ports 79 to 82 map to sectors JSN1 to JSN4. driverIndex advances even when a
                  // port is missing or disabled, so port 81 always goes to JSN3.
                  for (int i = 79; i <= 82; i++) {
                     int index = _deviceSettings.PlatformConfiguration.FindPort(i, false);             // See MineTix Function Defines.pdf for valid codes.
                     // FindPort results of zero or below are treated as not found.
                     if (index > 0) {
                        tvDeviceIP ip = (tvDeviceIP)_deviceSettings.PlatformConfiguration.PortConfigurations[index].Driver;

                        if (_deviceSettings.PlatformConfiguration.PortConfigurations[index].IsEnabled) { // install the configuration unless it is "default.js"
                           string jsonFile = ip.JsonFile;
                           if (!jsonFile.Equals("default.js")) {
                              LoadIpDriverConfig(active.IPAddress, active.SerialNumber, "JSN" + (driverIndex).ToString(), jsonFile, active.ModelNumber, ip.DeviceIPAddress);
                           }
                        }
                     }
                     driverIndex++;
                  }
               }
               break;

            case LoadOption.LoadPrimaryDriver:

               if (!LoadPrimaryDriver(ref active, ref phantom, dcc, inf, ref message, version)) {
                  return false;
               }
               break;

            case LoadOption.LoadSerialDriver1:
            case LoadOption.LoadSerialDriver2:
            case LoadOption.LoadSerialDriver3:
            case LoadOption.LoadIODriver1:
            case LoadOption.LoadIODriver2:
               if (_drvFileNames.Length > 0) {
                  // The offset from LoadSerialDriver1 selects the file: LoadIODriver1 reads
                  // _drvFileNames[3]. A single driver is always lettered 'A' and followed by a
                  // forced reset.
                  if (!LoadSecondaryDriver(ref active, ref phantom, _drvFileNames[loadType - LoadOption.LoadSerialDriver1], 'A', true)) {
                     return false;
                  }
               }
               break;

            case LoadOption.LoadROM:
               // Model 1 needs its RMX file sent and given two seconds before the ROM goes out.
               if (active.ModelNumber == 1) {
                  OnMonitorLoadProgress(active.SerialNumber, "RMX File Loading");
                  if (!LoadRMX(ref active, fileNameRMX)) {
                     return ShutdownOnError(ref active, ref phantom, "RMX Load Error");
                  }
                  System.Threading.Thread.Sleep(WAIT_TWO_SECONDS);
               }

               // Each pass clears device errors, sends the ROM and then resets. A failed send
               // prompts the user and forces a reset before trying again. A successful send is
               // followed by a status read, and a "Bad Code Load" error counts as a failure.
               do {
                  OnMonitorLoadProgress(active.SerialNumber, "ROM File Loading");
                  udpService.MonitorErrorsClear(ref active);
                  active.Errors.Clear();

                  if (!LoadROM(ref active, fileNameROM, false, 'A')) {
                     isValidROM = false;

                     count++;

                     // Cancel in the prompt, or a third failed send, ends the load at once.
                     if ((count > MAX_CMD_RETRIES) || ((MessageBox.Show("Load failure encountered - Retry?", "WARNING", MessageBoxButtons.OKCancel)) == DialogResult.Cancel)) {
                        return ShutdownOnError(ref active, ref phantom, "ROM Load Error");
                     }

                     // A forced reset before the retry gives the device a clean start for the next
                     // transfer.
                     if (!WaitForResetProcess(ref active, ref phantom, true, true, false, true)) {
                        return ShutdownOnError(ref active, ref phantom, "Reset Error");
                     }
                  }
                  else {
                     isValidROM = true;

                     System.Threading.Thread.Sleep(WAIT_TWO_SECONDS); // allow time for file to be processed before reset
                     // After a good send the device is only waited for and refreshed, not reset,
                     // so it can finish processing the file.
                     if (!WaitForResetProcess(ref active, ref phantom, false, true, false, true)) {
                        return ShutdownOnError(ref active, ref phantom, "Reset Error");
                     }

                     // Wait for finalization as described in section 4.17 of the protocol manual.
                     // Read back status messages to verify success
                     udpService.GetDeviceStatus(ref active);

                     // An error reported in status after a good transfer still uses up an attempt,
                     // without a prompt.
                     if (LoadError(ref active, "Bad Code Load")) {
                        isValidROM = false;
                        count++;
                     }
                  }
               } while (!isValidROM && count <= MAX_CMD_RETRIES);

               // Reached when three attempts were used up by status errors rather than by failed
               // sends.
               if (count > MAX_CMD_RETRIES) {
                  return ShutdownOnError(ref active, ref phantom, "ROM CRC Error");
               }

               break;

            case LoadOption.LoadTekBusDriver1:
            case LoadOption.LoadTekBusDriver2:
            case LoadOption.LoadTekBusDriver3:
            case LoadOption.LoadTekBusDriver4:
               // The option's offset becomes a digit character: LoadTekBusDriver3 gives '3'.
               // LoadROM then sends the TekBus firmware instead of the ROM.
               char drvIndex = (char)(loadType - LoadOption.LoadTekBusDriver1 + '1');

               do {
                  OnMonitorLoadProgress(active.SerialNumber, "TekBus File Loading");
                  udpService.MonitorErrorsClear(ref active);
                  active.Errors.Clear();

                  // The pass-through commands are sent again on every attempt, after errors are
                  // cleared and before the file goes out.
                  if (_switcherPassThru) {
                     udpService.MonitorSwitcherPassThru(ref active);
                  }

                  if (_1201MVPassThru) {
                     udpService.Monitor1201MVPassThru(ref active);
                  }

                  // Every TekBus option sends the first driver file name, whichever slot the
                  // option names.
                  if (!LoadROM(ref active, _drvFileNames[0], false, drvIndex)) {
                     isValidROM = false;

                     count++;

                     if ((count > MAX_CMD_RETRIES) || ((MessageBox.Show("Load failure encountered - Retry?", "WARNING", MessageBoxButtons.OKCancel)) == DialogResult.Cancel)) {
                        return ShutdownOnError(ref active, ref phantom, "TekBus Load Error");
                     }

                     if (!WaitForResetProcess(ref active, ref phantom, true, true, false, true)) {
                        return ShutdownOnError(ref active, ref phantom, "Reset Error");
                     }

                  }
                  else {
                     isValidROM = true;

                     System.Threading.Thread.Sleep(WAIT_TWO_SECONDS); // allow time for file to be processed before reset
                     if (!WaitForResetProcess(ref active, ref phantom, false, true, false, true)) {
                        return ShutdownOnError(ref active, ref phantom, "Reset Error");
                     }

                     // Wait for finalization as described in section 4.17 of the protocol manual.
                     // Read back status messages to verify success
                     udpService.GetDeviceStatus(ref active);
                     if (LoadError(ref active, "Bad Code Load")) {
                        isValidROM = false;
                        count++;
                     }
                  }
               } while (!isValidROM && count <= MAX_CMD_RETRIES);

               // A forced reset follows the loop whatever its outcome. Its failure is reported
               // before the retry count is checked.
               if (!WaitForResetProcess(ref active, ref phantom, true, true, false, true)) {
                  return ShutdownOnError(ref active, ref phantom, "Reset Error");
               }
               else if (count > MAX_CMD_RETRIES) {
                  return ShutdownOnError(ref active, ref phantom, "TekBus Load Error");
               }
               break;

            case LoadOption.LoadAll:
            // LoadAll and every option with no case of its own, the network and JS driver options
            // among them, send nothing here. They only log the end, send the models 4 to 6 RSET
            // transfer, release the serial numbers and return true.
            default:
               tvDataServiceLogger.LogEventString(ref _sb, "SEND FILES END" + "\r\n");
               tvDataServiceLogger.LogEventString(ref _sb, "MONITOR LOAD END" + "\r\n");
               if (active.ModelNumber == 5 || active.ModelNumber == 4 || active.ModelNumber == 6) {
                  // Sends an RSET transfer of 512 zero bytes with validation off, then reports the
                  // retry counters as the final progress text.
                  this.SendTftpFile(active.IPAddress, "RSET", "RSET", string.Empty, new byte[512], false);
                  this.OnMonitorLoadProgress(active.SerialNumber, "Load Complete: v." + active.SoftwareVersion + "  L:" + retryStats.locationRetries.ToString() + " D:" + retryStats.driverRetries.ToString() + " X:" + retryStats.rmxRetries.ToString() + " R:" + retryStats.romRetries.ToString());
               }

               RemoveMonitorsInProcess(active, phantom);
               return true;
         }

         // The branches that break out of the switch all finish here with the same close-out as
         // the default branch.
         tvDataServiceLogger.LogEventString(ref _sb, "SEND FILES END" + "\r\n");
         tvDataServiceLogger.LogEventString(ref _sb, "MONITOR LOAD END" + "\r\n");
         if (active.ModelNumber == 5 || active.ModelNumber == 4 || active.ModelNumber == 6) {
            this.SendTftpFile(active.IPAddress, "RSET", "RSET", string.Empty, new byte[512], false);
            this.OnMonitorLoadProgress(active.SerialNumber, "Load Complete: v." + active.SoftwareVersion + "  L:" + retryStats.locationRetries.ToString() + " D:" + retryStats.driverRetries.ToString() + " X:" + retryStats.rmxRetries.ToString() + " R:" + retryStats.romRetries.ToString());
         }

         RemoveMonitorsInProcess(active, phantom);
         return true;
      }

      /// <summary>
      /// Returns true when any error on the monitor contains errorString as a case-sensitive
      /// substring. An empty error list gives false.
      /// </summary>
      bool LoadError(ref tvMonitorActive monitor, string errorString)
      {
         foreach (tvError error in monitor.Errors) {
            if (error.errorMessage.IndexOf(errorString) >= 0) {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Sends the DCC/INF group with retries, then the template for models 2 and up, then the
      /// server information, and ends with a forced reset. Every failure goes through
      /// ShutdownOnError, so a false return has already released the serial numbers.
      /// </summary>
      bool LoadPrimaryDriver(ref tvMonitorActive active, ref tvMonitorPhantom phantom, byte[] dcc, byte[] inf, ref string message, uint softareVersion)
      {
         int count = 0;
         bool isValidDriver = true;

         do {
            this.OnMonitorLoadProgress(active.SerialNumber, "Driver 1 File Loading");

            if (active.ModelNumber >= 2) {
               udpService.MonitorErrorsClear(ref active);
               active.Errors.Clear();
            }

            if (!LoadDriver(ref active, ref phantom, dcc, inf, softareVersion)) {
               count++;
               isValidDriver = false;

               if ((count > MAX_CMD_RETRIES) || ((MessageBox.Show("Load failure encountered - Retry?", "WARNING", MessageBoxButtons.OKCancel)) == DialogResult.Cancel)) {
                  return ShutdownOnError(ref active, ref phantom, "Driver Load Error");
               }

               if (!WaitForResetProcess(ref active, ref phantom, true, true, false, true)) {
                  return ShutdownOnError(ref active, ref phantom, "Reset Error");
               }
            }
            else {
               // Model 1 leaves the loop on its first good send, with no status read or retry.
               if (active.ModelNumber == 1) {
                  break;
               }
               isValidDriver = true;

               System.Threading.Thread.Sleep(WAIT_TWO_SECONDS); // allow time for file to be processed before reset

               // Wait for finalization as described in section 4.17 of the protocol manual.
               // Read back status messages to verify success
               udpService.GetDeviceStatus(ref active);

               // Either error string in status means the device rejected the driver, so it is
               // reset and the send is tried again.
               if (LoadError(ref active, "Driver Load Error") || LoadError(ref active, "Bad DCC Load")) {
                  this.OnMonitorLoadProgress(active.SerialNumber, "Driver Load Retry");

                  count++;

                  if (!WaitForResetProcess(ref active, ref phantom, true, true, false, true)) {
                     return ShutdownOnError(ref active, ref phantom, "Reset Error");
                  }

                  isValidDriver = false;
               }
            }
         } while (!isValidDriver && count <= MAX_CMD_RETRIES);

         if (count > MAX_CMD_RETRIES) {
            return ShutdownOnError(ref active, ref phantom, "Driver 1 CRC Error");
         }

         // The template loop keeps the same count as the driver loop, so attempts used on the
         // driver leave fewer for the template. A failed template send retries after a reset
         // without prompting.
         if (active.ModelNumber >= 2) {
            do {
               this.OnMonitorLoadProgress(active.SerialNumber, "Template Loading");
               udpService.MonitorErrorsClear(ref active);
               active.Errors.Clear();

               if (!LoadTemplate(ref active, ref phantom, softareVersion)) {
                  count++;
                  isValidDriver = false;

                  if (!WaitForResetProcess(ref active, ref phantom, true, true, false, true)) {
                     return ShutdownOnError(ref active, ref phantom, "Reset Error");
                  }
               }
               else {
                  isValidDriver = true;
                  System.Threading.Thread.Sleep(WAIT_TWO_SECONDS); // allow time for file to be processed before reset

                  // Wait for finalization as described in section 4.17 of the protocol manual.
                  // Read back status messages to verify success
                  this.udpService.GetDeviceStatus(ref active);

                  if (LoadError(ref active, "Template Load Error")) {
                     this.OnMonitorLoadProgress(active.SerialNumber, "Template Load Retry");

                     count++;

                     if (!WaitForResetProcess(ref active, ref phantom, true, true, false, true)) {
                        return ShutdownOnError(ref active, ref phantom, "Reset Error");
                     }

                     isValidDriver = false;
                  }
               }
            } while (!isValidDriver && count <= MAX_CMD_RETRIES);
         }

         this.OnMonitorLoadProgress(active.SerialNumber, "Server Info Loading");
         System.Threading.Thread.Sleep(WAIT_TWO_SECONDS); // allow time for file to be processed before reset

         // Server info goes out two seconds after the last file so the device has time to process
         // that file.
         if (!LoadServerInfo(ref active, ref phantom, ref message, softareVersion)) {
            return ShutdownOnError(ref active, ref phantom, "Server Info Error");
         }

         System.Threading.Thread.Sleep(WAIT_THREE_SECONDS); // allow time for file to be processed before reset
         // A successful final reset short-circuits the ||. Otherwise ShutdownOnError runs and its
         // false becomes the result.
         return WaitForResetProcess(ref active, ref phantom, true, true, (active.ModelNumber >= 2), true) || ShutdownOnError(ref active, ref phantom, "Reset Error");
      }

      /// <summary>
      /// Sends one secondary driver, lettered by index, with up to three attempts. Model 1 has no
      /// secondary drivers, and the call returns false without a progress message.
      /// </summary>
      bool LoadSecondaryDriver(ref tvMonitorActive active, ref tvMonitorPhantom phantom, string fileName, char index, bool forceReset)
      {

         if (active.ModelNumber >= 2) {
            int count = 0;
            bool isValidDriver = true;

            // Model 2 always labels its single secondary driver as "2" in progress text.
            string[] driverID = { "2" };
            // string.Replace changes every "tvd" in the path, so "Lift.tvd" becomes "Lift.drv".
            string driverFileName = fileName.Replace("tvd", "drv");

            // The directory part of the name is expected to be "<id>~<folder>". The name is
            // rebuilt so LoadROM can split the id back out: "s1~C:\Drivers\MineTix Default.drv"
            // becomes "C:\Drivers\s1~Tek3 MineTix Default.drv", with id "s1".
            if (active.ModelNumber >= 3) {
               string currentFile = Path.GetFileName(driverFileName);
               driverID = Path.GetDirectoryName(driverFileName).Split('~');

               driverFileName = driverID[1] + Path.DirectorySeparatorChar + driverID[0] + "~Tek3 " + currentFile;
            }

            do {
               this.OnMonitorLoadProgress(active.SerialNumber, "Driver " + driverID[0] + " File Loading");
               udpService.MonitorErrorsClear(ref active);
               active.Errors.Clear();

               if (!LoadROM(ref active, driverFileName, true, index)) {
                  count++;
                  if ((count > MAX_CMD_RETRIES) || ((MessageBox.Show("Load failure encountered for driver: " + driverID[0] + " - Retry?", "WARNING", MessageBoxButtons.OKCancel)) == DialogResult.Cancel)) {
                     return ShutdownOnError(ref active, ref phantom, "Driver2 Load Error");
                  }

                  if (!WaitForResetProcess(ref active, ref phantom, true, true, false, true)) {
                     return ShutdownOnError(ref active, ref phantom, "Reset Error");
                  }

                  isValidDriver = false;
               }
               else {
                  isValidDriver = true;

                  System.Threading.Thread.Sleep(WAIT_ONE_SECOND); // allow time for file to be processed before reset
                  // forceReset comes from the caller, and isDriverLoad is true. On a DHCP unit the
                  // 15-second wait in WaitForResetProcess is therefore skipped unless the reset is
                  // forced or the model is 2.
                  if (!WaitForResetProcess(ref active, ref phantom, forceReset, true, true, true)) {
                     return ShutdownOnError(ref active, ref phantom, "Reset Error");
                  }

                  // Wait for finalization as described in section 4.17 of the protocol manual.
                  // Read back status messages to verify success
                  udpService.GetDeviceStatus(ref active);

                  if (LoadError(ref active, "Bad Code Load")) {
                     count++;
                     isValidDriver = false;
                  }
               }
            }
            while (!isValidDriver && count <= MAX_CMD_RETRIES);

            if (count > MAX_CMD_RETRIES) {
               return ShutdownOnError(ref active, ref phantom, "Driver CRC Error");
            }
         }
         else {
            return false;
         }

         return true;
      }

      /// <summary>
      /// Sends a driver file from disk to a named sector of the device at IPAddress. It uses its
      /// own TFTP service built for modelNumber, with validation off and no retry.
      /// </summary>
      public bool LoadMonitorIpDriver(string IPAddress, string serialNumber, string dataSector, string fileName, int modelNumber)
      {
         var ftpService = new trivialFileTransferProtocolService((byte)modelNumber) {
            SerialNumber = serialNumber,
            Header = "Driver File"
         };

         ftpService.tftpProgress += LoadProgress;
         this.OnMonitorLoadProgress(serialNumber, "Driver " + dataSector + " File Loading");
         return ftpService.putFile(IPAddress, dataSector, fileName, false);
      }

      /// <summary>
      /// Reads a JSON driver configuration and points its device at driverIP. The number comes from
      /// the sector name, JSN1 to JSN4 giving "1" to "4" and any other sector leaving it empty. The
      /// rewritten JSON goes to a temp file, which is then sent to that sector.
      /// </summary>
      public bool LoadIpDriverConfig(string IPAddress, string serialNumber, string dataSector, string fileName, int modelNumber, string driverIP)
      {
         var ftpService = new trivialFileTransferProtocolService((byte)modelNumber);

         ftpService.SerialNumber = serialNumber;
         ftpService.Header = "Driver File";
         ftpService.tftpProgress += LoadProgress;

         var data = System.IO.File.ReadAllText(fileName);
         // Parsed as dynamic JSON, so the file must have a top-level device object for the
         // assignments below to work.
         dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject(data);

         // point the device at the driver IP address and renumber it
         json.device.ip = driverIP;
         json.device.number = "";

         switch (dataSector) {
            case "JSN1":
               json.device.number = "1"; break;

            case "JSN2":
               json.device.number = "2"; break;

            case "JSN3":
               json.device.number = "3"; break;

            case "JSN4":
               json.device.number = "4"; break;
         }

         data = Newtonsoft.Json.JsonConvert.SerializeObject(json);

         // copy the file to the MineTix Driver Temp Folder
         string path = Path.Combine(this._pathDrivers, "Tmp");

         // The temp folder sits under _pathDrivers, which MonitorLoadSet sets, and not under a
         // path passed to this method.
         if (!System.IO.Directory.Exists(path)) {
            System.IO.Directory.CreateDirectory(path);
         }

         // One temp file per sector, such as "JSN2-tmp.json", overwritten on each upload.
         var tmp = Path.Combine(path, dataSector + "-tmp.json");

         System.IO.File.WriteAllText(tmp, data);



         // upload this information
         this.OnMonitorLoadProgress(serialNumber, "Driver " + dataSector + " File Loading");
         return ftpService.putFile(IPAddress, dataSector, tmp, false);
      }

      /// <summary>
      /// Wraps each COB entry with GetCOBData, packs the entries into one file group and sends the
      /// group's bytes to the sector with validation on.
      /// </summary>
      public bool MonitorCOBLoad(string IPAddress, string serialNumber, string dataSector, COBData[] cobData, int modelNumber)
      {
         var ftpService = new trivialFileTransferProtocolService((byte)modelNumber) {
            SerialNumber = serialNumber,
            Header = "Driver File"
         };
         ftpService.tftpProgress += this.LoadProgress;

         tvFileGroup file = new tvFileGroup();
         foreach (COBData cob in cobData) {
            file.FileAdd(cob.FileName, GetCOBData(cob.FileData));
         }

         return ftpService.putFile(IPAddress, dataSector, file.ToBytes(), true);
      }

      /// <summary>
      /// Stores the settings that later loads read. LoadDriver and LoadTemplate use them to build
      /// the template files, LoadROM fills in the device model number, and LoadAllDrivers reads the
      /// IP driver ports.
      /// </summary>
      public void MonitorLoadTemplateSet(ref tvMonitorSettings monitorSettings, ref tvDeviceSettings deviceSettings)
      {
         this._monitorSettings = monitorSettings;
         this._deviceSettings = deviceSettings;
      }

      /// <summary>
      /// Stores everything MonitorLoadStart needs. It must be called before a load because
      /// SendTftpFile takes the model and serial number from the stored monitor.
      /// </summary>
      public void MonitorLoadSet(ref tvMonitorActive monitor, ref tvMonitorPhantom phantom, string driverPath, string logFileName, string cobFileName, string[] drvFileNames, LoadOption options, bool ThrottleEnabled, bool SwitcherPassThru, bool MVPassThru)
      {
         _monitor = monitor;
         _phantom = phantom;
         _pathDrivers = driverPath;
         _logFileName = logFileName;
         _cobFileName = cobFileName;
         _drvFileNames = drvFileNames;
         _options = options;
         _throttleEnabled = ThrottleEnabled;
         _switcherPassThru = SwitcherPassThru;
         _1201MVPassThru = MVPassThru;
      }

      /// <summary>
      /// Leaves the throttle and pass-through flags as they were and always selects LoadAllDrivers.
      /// </summary>
      public void MonitorLoadSet(ref tvMonitorActive monitor, ref tvMonitorPhantom phantom, string driverPath, string logFileName, string cobFileName, string[] drvFileNames)
      {
         _monitor = monitor;
         _phantom = phantom;
         _pathDrivers = driverPath;
         _logFileName = logFileName;
         _cobFileName = cobFileName;
         _drvFileNames = drvFileNames;
         _options = LoadOption.LoadAllDrivers;
      }

      /// <summary>
      /// Runs on the calling thread and can block on message boxes and reset waits. On failure the
      /// event carries _lastError as its message.
      /// </summary>
      public void MonitorLoadStart()
      {
         bool isValid = LoadMonitor(ref _monitor, ref _phantom, _pathDrivers, _options);

         if (isValid) {
            this.OnMonitorLoadComplete(_phantom, _monitor, isValid);
         }
         else {
            this.OnMonitorLoadComplete(_phantom, _monitor, isValid, _lastError);
         }
      }

      /// <summary>
      /// romRetries, rmxRetries and driverRetries are snapshots of tftpRetries plus
      /// tftpInnerRetries taken after each transfer. tftpInnerRetries is only zeroed in the
      /// constructor, so these snapshots grow over the life of the loader.
      /// </summary>
      public struct RetryStats
      {
         public int locationRetries;
         public int tftpRetries;
         public int tftpInnerRetries;
         public int driverRetries;
         public int rmxRetries;
         public int romRetries;
      }

      public RetryStats retryStats;

      #endregion Public Interface

      #region Private Helpers
      /// <summary>
      /// Optionally resets the device, waits for it to answer, and optionally refreshes its status
      /// into active. It returns false only when a static-IP unit does not come back or a refresh
      /// finds it absent. DHCP units always count as OK after a refresh, because their address may
      /// have changed.
      /// </summary>
      bool WaitForResetProcess(ref tvMonitorActive active, ref tvMonitorPhantom phantom, bool forceReset, bool refreshData, bool isDriverLoad, bool enablePrompt)
      {
         if (forceReset) {
            // Waits until the device answers before sending the reset command.
            this.IsMonitorAlive(ref active, WAIT_ONE_SECOND);
            this.udpService.MonitorReset(ref active);
            tvDataServiceLogger.LogEventString(ref _sb, "WAIT FOR RESTART BEGIN" + "\r\n");

            this.OnMonitorLoadProgress(active.SerialNumber, "Resetting Server");
            // After the reset the device takes the phantom's passcode and network settings. They
            // are copied into active so later traffic uses the new address.
            active.PassCode = phantom.PassCode;
            active.DHCPEnabled = phantom.DHCPEnabled;
            if (!phantom.DHCPEnabled) {
               active.IPAddress = phantom.IPAddress;
               active.Subnet = phantom.Subnet;
               active.Gateway = phantom.Gateway;
            }
         }

         tvDataServiceLogger.LogEventString(ref _sb, "WAIT FOR SYSTEM RESPONSE" + "\r\n");
         if (enablePrompt) {
            this.OnMonitorLoadProgress(active.SerialNumber, "Waiting for Server response");
         }

         // Only static-IP units are polled here, since a DHCP unit may come back at a different
         // address.
         if (!phantom.DHCPEnabled && !this.IsMonitorAlive(ref active, WAIT_TWO_SECONDS)) {
            tvDataServiceLogger.LogEventString(ref _sb, "Failure:  TekMonitor is Offline");
            this.OnMonitorLoadProgress(active.SerialNumber, "Unit Offline");
            return false;
         }

         bool isOK;
         if (refreshData) {
            // DHCP units sleep 15 seconds before the refresh unless this is an unforced
            // driver-load reset on a model other than 2.
            if (phantom.DHCPEnabled) {
               if (!isDriverLoad) {
                  System.Threading.Thread.Sleep(15000);
                  IsMonitorAlive(ref active, WAIT_TWO_SECONDS);
               }
               else if (forceReset) {
                  System.Threading.Thread.Sleep(15000);
                  IsMonitorAlive(ref active, WAIT_TWO_SECONDS);
               }
               else if (active.ModelNumber == 2) {
                  System.Threading.Thread.Sleep(15000);
                  IsMonitorAlive(ref active, WAIT_TWO_SECONDS);
               }
            }

            tvDataServiceLogger.LogEventString(ref _sb, "Refresh Status" + "\r\n");
            if (enablePrompt) {
               this.OnMonitorLoadProgress(active.SerialNumber, "Refresh Server Status");
            }

            isOK = true;

            bool isPresent = udpService.MonitorRefresh(ref active, true, true);


            // With DHCP, a missing device still counts as OK, and its version then reads "?.?".
            isOK = isPresent || phantom.DHCPEnabled;

            if (isOK) {
               // A good refresh drops the control administrator list and restores the phantom's
               // host links and the default port selector.
               active.ControlAdministrator.Clear();
               active.HostLinks = new ArrayList(phantom.HostLinks);
               active.SetDefaultPortSelector();

               tvDataServiceLogger.LogEventString(ref _sb, "Success:  TekMonitor is Online");

               if (!isPresent) {
                  active.SoftwareVersion = "?.?";
               }
               if (enablePrompt) {
                  this.OnMonitorLoadProgress(active.SerialNumber, "Load Complete: v." + active.SoftwareVersion + "  L:" + retryStats.locationRetries.ToString() + " D:" + retryStats.driverRetries.ToString() + " X:" + retryStats.rmxRetries.ToString() + " R:" + retryStats.romRetries.ToString());
               }
            }
            else {
               tvDataServiceLogger.LogEventString(ref _sb, "Failure:  TekMonitor is Offline");
               this.OnMonitorLoadProgress(active.SerialNumber, "Unit Offline");
            }
         }
         else {
            isOK = true;
         }

         if (forceReset) {
            tvDataServiceLogger.LogEventString(ref _sb, "WAIT FOR RESTART END" + "\r\n");
         }

         return isOK;
      }

      /// <summary>
      /// Sends one firmware or driver image. Model 1 uses sector X2 without validation. Drivers for
      /// model 3 and up come out of a zip archive and go to sector "DRV" plus the index. Model 2
      /// drivers and ROM files go to SEG1, and TekBus indexes '1' to '4' go to the TekBusID sector.
      /// </summary>
      private bool LoadROM(ref tvMonitorActive active, string fileNameROM, bool isDriver, char index)
      {
         bool result = true;

         // Fills in a missing model number, which LoadDriver and LoadTemplate then read from the
         // settings.
         if (_deviceSettings.ModelNumber == 0) {
            _deviceSettings.ModelNumber = active.ModelNumber;
         }

         if (active.ModelNumber == 1) {
            tvDataServiceLogger.LogEventString(ref _sb, "Send Rom File");
            result = this.SendTftpFile(active.IPAddress, "X2", "ROM File", fileNameROM, null, false);
            retryStats.romRetries = retryStats.tftpRetries + retryStats.tftpInnerRetries;
         }
         else {
            if (isDriver) {
               MemoryStream memZip = new MemoryStream();
               string sent = "Driver File";

               // For "C:\Drivers\s1~Tek3 MineTix Default.drv" the name splits into "s1" and "Tek3
               // MineTix Default.drv". The archive opened is "C:\Drivers\Tek3 MineTix
               // Default.zip", and progress reads "Driver s1 File".
               if (active.ModelNumber >= 3) {
                  string entryName = Path.GetFileName(fileNameROM);
                  string bufferName = Path.GetDirectoryName(fileNameROM);
                  string[] temp = entryName.Split('~');
                  string zipFile = Path.Combine(bufferName, temp[1]);

                  zipFile = zipFile.Replace("drv", "zip");
                  sent = "Driver " + temp[0] + " File";

                  try {
                     using (ZipArchive archive = ZipFile.Open(zipFile, ZipArchiveMode.Read)) {
                        foreach (ZipArchiveEntry zae in archive.Entries) {
                           // The archive entry must be named exactly like the full file name,
                           // "s1~" prefix included.
                           if (zae.Name == entryName) {
                              zae.Open().CopyTo(memZip);
                              tvDataServiceLogger.LogEventString(ref _sb, "Send " + sent);
                              // The sector name combines "DRV" with the driver letter, so index
                              // 'B' goes to "DRVB".
                              result = this.SendTftpFile(active.IPAddress, "DRV" + index.ToString(), sent, string.Empty, memZip.ToArray(), true);
                              break;
                           }
                        }
                     }
                  }
                  catch (Exception ex) {
                     // Archive errors are shown and returned as a failed send, which the caller's
                     // retry loop counts.
                     MessageBox.Show("Driver not loaded: " + ex.Message);
                     return false;
                  }
               }
               else {
                  tvDataServiceLogger.LogEventString(ref _sb, "Send " + sent);
                  result = this.SendTftpFile(active.IPAddress, "SEG1", sent, fileNameROM, null, true);
               }
            }
            else {
               switch (index) {
                  case '1':
                  case '2':
                  case '3':
                  case '4':
                     tvDataServiceLogger.LogEventString(ref _sb, "Send TekBus Firmware");
                     result = this.SendTftpFile(active.IPAddress, _tekBusID, "TekBus File", _drvFileNames[0], null, true);
                     break;
                  default:
                     tvDataServiceLogger.LogEventString(ref _sb, "Send Rom File");
                     result = this.SendTftpFile(active.IPAddress, "SEG1", "ROM File", fileNameROM, null, true);
                     break;
               }
            }

            retryStats.romRetries = retryStats.tftpRetries + retryStats.tftpInnerRetries;
         }

         return result;
      }

      /// <summary>
      /// Sends the model 1 RMX file to sector WEB1 without validation and records the retry
      /// snapshot.
      /// </summary>
      private bool LoadRMX(ref tvMonitorActive active, string fileNameRMX)
      {
         tvDataServiceLogger.LogEventString(ref _sb, "Send Rmx Cob File");
         bool result = this.SendTftpFile(active.IPAddress, "WEB1", "RMX File", fileNameRMX, null, false);

         retryStats.rmxRetries = retryStats.tftpRetries + retryStats.tftpInnerRetries;
         return result;
      }

      /// <summary>
      /// Reports errorMsg as progress, releases both serial numbers and returns false, so callers
      /// can write return ShutdownOnError(...). RemoveMonitorsInProcess then sends an empty
      /// progress message for the active monitor.
      /// </summary>
      private bool ShutdownOnError(ref tvMonitorActive active, ref tvMonitorPhantom phantom, string errorMsg)
      {
         this.OnMonitorLoadProgress(active.SerialNumber, errorMsg);
         this.RemoveMonitorsInProcess(active, phantom);
         return false;
      }

      /// <summary>
      /// Sends the server and location settings with MonitorSet. For models 2 and up, a "Server
      /// Info Error" in status also counts as a failure. Each failure prompts the user and forces a
      /// reset.
      /// </summary>
      private bool LoadServerInfo(ref tvMonitorActive active, ref tvMonitorPhantom phantom, ref string message, uint softwareVersion)
      {
         bool result = true;

         tvDataServiceLogger.LogEventString(ref _sb, "Send Location/Server File");

         retryStats.locationRetries = 0;
         do {
            if (!result) {
               this.OnMonitorLoadProgress(active.SerialNumber, "Server Info Retry");
            }


            // Clear Errors
            if (active.ModelNumber >= 2) {
               udpService.MonitorErrorsClear(ref active);
               active.Errors.Clear();
            }

            // The timeout is set before every attempt because resets and refreshes rewrite active.
            active.TimeOut = 14;
            result = udpService.MonitorSet(ref active, ref phantom, softwareVersion);
            if (active.ModelNumber >= 2) {

               udpService.GetDeviceStatus(ref active);
               if (LoadError(ref active, "Server Info Error")) {
                  result = false;
               }
            }

            if (!result) {
               if ((MessageBox.Show("Load error encountered, retry?", "WARNING", MessageBoxButtons.OKCancel)) == DialogResult.Cancel) {
                  return ShutdownOnError(ref active, ref phantom, "Server Info Load Error");
               }
               // locationRetries limits this to two attempts: the first failure makes it 1 and the
               // loop runs again, and the second makes it 2 and the loop ends.
               retryStats.locationRetries++;

               if (!WaitForResetProcess(ref active, ref phantom, true, true, (active.ModelNumber >= 2), true)) {
                  return ShutdownOnError(ref active, ref phantom, "Reset Error");
               }
            }
         } while (!result && retryStats.locationRetries < 2);

         // On final failure the message goes to the log and to _lastError, and both serial numbers
         // are released here as well as by the caller.
         if (!result) {
            message = "Unable to Transfer Location/Server Information ";
            tvDataServiceLogger.LogEventString(ref _sb, message + "EXIT");
            this._lastError = message;
            RemoveMonitorsInProcess(active, phantom);
         }
         return result;
      }

      /// <summary>
      /// Builds a file group holding device.dcc and device.inf, plus command files when both
      /// settings objects are set, and sends it to sector WEB2 with validation.
      /// </summary>
      private bool LoadDriver(ref tvMonitorActive active, ref tvMonitorPhantom phantom, byte[] dcc, byte[] inf, uint softwareVersion)
      {
         tvFileGroup cobData = new tvFileGroup();

         cobData.FileAdd("device.dcc", dcc);
         cobData.FileAdd("device.inf", inf);

         if (this._monitorSettings != null && this._deviceSettings != null) {
            var tmp = this._deviceSettings.CommandMonitors.ToCmds();
            GetCOBData(this._monitorSettings.ToBytes());
            GetCOBData(this._deviceSettings.ToBytes());

            // Chosen by the settings' model number, not active's. Models 2 and up send only the
            // command monitors and leave the templates to LoadTemplate, while model 1 includes
            // both template files here.
            if (this._deviceSettings.ModelNumber >= 2) {
               cobData.FileAdd("command.mon", GetCOBData(tmp));
            }
            else {
               cobData.FileAdd("monitor.tmp", GetCOBData(this._monitorSettings.ToBytes()));
               cobData.FileAdd("device.tmp", GetCOBData(this._deviceSettings.ToBytes()));
            }
         }

         tvDataServiceLogger.LogEventString(ref _sb, "Send Dcc/Inf Cob File");
         bool result = this.SendTftpFile(active.IPAddress, "WEB2", "Driver File", string.Empty, cobData.ToBytes(), true);

         retryStats.driverRetries = retryStats.tftpRetries + retryStats.tftpInnerRetries;
         return result;
      }

      /// <summary>
      /// Models 2 and up send monitor.tmp and device.tmp to sector WEB7. Lower models send nothing
      /// and return true. _monitorSettings must be set, because it is read without a null check.
      /// </summary>
      private bool LoadTemplate(ref tvMonitorActive active, ref tvMonitorPhantom phantom, uint softwareVersion)
      {
         bool result = false;

         tvFileGroup cobData = new tvFileGroup();

         if (this._deviceSettings.ModelNumber >= 2) {
            cobData.FileAdd("monitor.tmp", GetCOBData(this._monitorSettings.ToBytes()));
            cobData.FileAdd("device.tmp", GetCOBData(this._deviceSettings.ToBytes()));

            tvDataServiceLogger.LogEventString(ref _sb, "Send Dcc/Inf Cob File");
            result = this.SendTftpFile(active.IPAddress, "WEB7", "Template File", string.Empty, cobData.ToBytes(), true);

            retryStats.driverRetries = retryStats.tftpRetries + retryStats.tftpInnerRetries;
         }
         else {
            result = true;
         }

         return result;
      }

      /// <summary>
      /// Writes two zero bytes followed by the source bytes, with no length prefix. The helper then
      /// writes the total length into the array, so a 100-byte source gives a 102-byte result and
      /// the value 102.
      /// </summary>
      private byte[] GetCOBData(byte[] sourceData)
      {
         MemoryStream stream = new MemoryStream();
         BinaryWriter packet = new BinaryWriter(stream);

         packet.Write(false);
         packet.Write(false);
         packet.Write(sourceData);

         byte[] cobData = stream.ToArray();
         packet.Close();
         stream.Close();

         Helpers.tvByteArrayHelper.SetWordFromInteger(ref cobData, cobData.Length);

         return cobData;
      }

      /// <summary>
      /// Returns true if the serial number is already listed. Otherwise it adds the number and
      /// returns false, so a passing check also claims the monitor.
      /// </summary>
      private bool CheckForMonitorInProcess(tvMonitorStandard monitor)
      {
         lock (_monitorsInProcess) {
            if (_monitorsInProcess.Contains(monitor.SerialNumber)) {
               return true;
            }
         }
         lock (_monitorsInProcess) {
            _monitorsInProcess.Add(monitor.SerialNumber);
         }

         return false;
      }

      /// <summary>
      /// Removing a serial number that is not listed does nothing, so repeated calls on the same
      /// failure path do no harm. Only the active monitor's removal sends the empty progress
      /// message.
      /// </summary>
      private void RemoveMonitorsInProcess(tvMonitorStandard monitor, tvMonitorStandard phantom)
      {
         lock (_monitorsInProcess) {
            if (_monitorsInProcess.Contains(monitor.SerialNumber)) {
               _monitorsInProcess.Remove(monitor.SerialNumber);
               this.OnMonitorLoadProgress(monitor.SerialNumber, string.Empty);
            }

            if (_monitorsInProcess.Contains(phantom.SerialNumber)) {
               _monitorsInProcess.Remove(phantom.SerialNumber);
            }
         }
      }


      /// <summary>
      /// Clears every claim, including those held by other loader instances.
      /// </summary>
      public static void ClearMonitorsInProcess()
      {
         lock (_monitorsInProcess) {
            _monitorsInProcess.Clear();
         }
      }

      /// <summary>
      /// Static, so a serial number claimed by one loader blocks loads of the same unit by every
      /// other instance until it is released.
      /// </summary>
      private static ArrayList _monitorsInProcess = new ArrayList();

      /// <summary>
      /// Checks that the driver path and firmware files exist, supplies default driver names, and
      /// for models 2 and up checks or prepares each driver file. It also fills dcc and inf from
      /// the phantom for the options that send the primary driver. It returns false with _lastError
      /// set, except for the early returns, which leave _lastError untouched.
      /// </summary>
      private bool validateLoaderData(ref tvMonitorPhantom phantom, ref byte[] dcc, ref byte[] inf, string driverPath, LoadOption loadType, int modelNumber, int hardwareVersion, string tekSerialNumber)
      {
         string fileName;
         string fileNameROM;
         string fileNameRMX = driverPath + FILENAME_RMX;
         string tCurrentSetupFile = string.Empty;
         string tFilenameDrv = string.Empty;
         string defaultFile = "MineTix Default.drv";

         // TekBus and JS options only need a driver name. dcc and inf stay null and no files are
         // checked.
         if (loadType >= LoadOption.LoadTekBusDriver1) {
            if (_drvFileNames == null || _drvFileNames.Length == 0) {
               return false;
            }
            return true;
         }
         if (modelNumber == 1) {
            fileNameROM = driverPath + FILENAME_ROM;
         }
         else if (modelNumber == 2) {
            fileNameROM = driverPath + FILENAME_ROM2;
         }
         else if (modelNumber == 3) {
            int serNum = int.Parse(tekSerialNumber.Substring(3, tekSerialNumber.Length - 3));

            if ((hardwareVersion & 0xc0) == 0x80 || (((serNum >= 700) && tekSerialNumber[2] != 'B') || tekSerialNumber[2] == 'B')) {
               fileNameROM = driverPath + FILENAME_ROM3B;
            }
            else if ((hardwareVersion & 0xc0) == 0x40 || ((serNum < 700) && tekSerialNumber[2] == 'A')) {
               fileNameROM = driverPath + FILENAME_ROM3;
            }
            else {
               return false;
            }
         }
         else if (modelNumber == 5 || modelNumber == 4 || modelNumber == 6) {
            // Models 4 to 6 use the Tek3B file for the existence check.
            fileNameROM = driverPath + FILENAME_ROM3B;
         }
         else {
            // Any other model gets an empty name, which File.Exists rejects below, so validation
            // fails with "Firmware Not Found (B)".
            fileNameROM = "";
         }

         // A missing list, an empty list or a single empty name is replaced by defaults built from
         // driverPath.
         if (_drvFileNames == null || _drvFileNames.Length == 0 || (_drvFileNames.Length == 1 && _drvFileNames[0] == string.Empty)) {
            if (modelNumber == 3) {
               defaultFile = @"\MineTix Default.drv";
               // Model 3 gets 17 entries with serial, IO, network and TekBus prefixes, each
               // pointing at the default driver.
               _drvFileNames = new string[] {
                     "\\" + "s1~" + driverPath + defaultFile,
                     "\\" + "s2~" + driverPath + defaultFile,
                     "\\" + "s3~" + driverPath + defaultFile,
                     "\\" + "i4~" + driverPath + defaultFile,
                     "\\" + "i5~" + driverPath + defaultFile,
                     "\\" + "n6~" + driverPath + defaultFile,
                     "\\" + "n7~" + driverPath + defaultFile,
                     "\\" + "n8~" + driverPath + defaultFile,
                     "\\" + "n9~" + driverPath + defaultFile,
                     "\\" + "n10~" + driverPath + defaultFile,
                     "\\" + "n11~" + driverPath + defaultFile,
                     "\\" + "n12~" + driverPath + defaultFile,
                     "\\" + "n13~" + driverPath + defaultFile,
                     "\\" + "t14~" + driverPath + defaultFile,
                     "\\" + "t15~" + driverPath + defaultFile,
                     "\\" + "t16~" + driverPath + defaultFile,
                     "\\" + "t17~" + driverPath + defaultFile,
                  };
               // defaultFile is set again here, but the copy below only uses it for models under
               // 3.
               defaultFile = "\\Tek3 MineTix Default.zip";
            }
            else if (modelNumber > 3) {
               defaultFile = @"\MineTix Default.drv";
               // Models above 3 get 18 entries, one more than model 3 because of the extra serial
               // slot s4.
               _drvFileNames = new string[] {
                     "\\" + "s1~" + driverPath + defaultFile,
                     "\\" + "s2~" + driverPath + defaultFile,
                     "\\" + "s3~" + driverPath + defaultFile,
                     "\\" + "s4~" + driverPath + defaultFile,
                     "\\" + "i4~" + driverPath + defaultFile,
                     "\\" + "i5~" + driverPath + defaultFile,
                     "\\" + "n6~" + driverPath + defaultFile,
                     "\\" + "n7~" + driverPath + defaultFile,
                     "\\" + "n8~" + driverPath + defaultFile,
                     "\\" + "n9~" + driverPath + defaultFile,
                     "\\" + "n10~" + driverPath + defaultFile,
                     "\\" + "n11~" + driverPath + defaultFile,
                     "\\" + "n12~" + driverPath + defaultFile,
                     "\\" + "n13~" + driverPath + defaultFile,
                     "\\" + "t14~" + driverPath + defaultFile,
                     "\\" + "t15~" + driverPath + defaultFile,
                     "\\" + "t16~" + driverPath + defaultFile,
                     "\\" + "t17~" + driverPath + defaultFile,
                  };
               defaultFile = "\\Tek3 MineTix Default.zip";
            }
            else {
               // Models 1 and 2 get a single default path with no "~" prefix.
               _drvFileNames = new string[] {
                     Path.Combine(driverPath, defaultFile),
                  };
            }

         }

         tvDataServiceLogger.LogEventString(ref _sb, "VALIDATION BEGIN" + "\r\n");

         // Driver Path
         if (!Directory.Exists(driverPath)) {
            // fileName is reused to hold the error text in each of these checks.
            fileName = "Driver Path Not Found";
            tvDataServiceLogger.LogEventString(ref _sb, fileName);
            this._lastError = fileName;
            tvDataServiceLogger.LogEventString(ref _sb, "VALIDATION END" + "\r\n");
            return false;
         }

         // ROM or CRY file
         if (!System.IO.File.Exists(fileNameROM)) {
            // Also fails for models that got an empty firmware name above.
            fileName = "Firmware Not Found (B)";
            tvDataServiceLogger.LogEventString(ref _sb, fileName);
            this._lastError = fileName;
            tvDataServiceLogger.LogEventString(ref _sb, "VALIDATION END" + "\r\n");
            return false;
         }

         // RMX or COB file
         if (!System.IO.File.Exists(fileNameRMX) && modelNumber == 1) {
            // Only model 1 needs the RMX file.
            fileName = "Firmware Not Found (A)";
            tvDataServiceLogger.LogEventString(ref _sb, fileName);
            this._lastError = fileName;
            tvDataServiceLogger.LogEventString(ref _sb, "VALIDATION END" + "\r\n");
            return false;
         }

         // Driver
         if (this._drvFileNames != null && this._drvFileNames.Length > 0) {
            for (int drvIndex = 0; drvIndex < this._drvFileNames.Length; drvIndex++) {
               string drvFileName = this._drvFileNames[drvIndex];
               if (drvFileName != null && drvFileName != string.Empty) {
                  if (modelNumber >= 3) { // model 3 (emerald) and beyond
                     // For "s1~C:\Drivers\Lift.tvd", temp[1] is the setup file and the packaged
                     // driver expected next to it is "C:\Drivers\Tek3 Lift.zip".
                     string[] temp = drvFileName.Split('~');

                     fileName = Path.GetFileName(temp[1]);
                     tFilenameDrv = Path.Combine(Path.GetDirectoryName(temp[1]), "Tek3 " + fileName.Replace("tvd", "zip"));
                     tCurrentSetupFile = temp[1];
                  }
                  else {       // model 2 (TekMonitor-II)
                     Path.GetDirectoryName(drvFileName);
                     tCurrentSetupFile = drvFileName;
                     // Model 2 expects the driver next to the setup file with "tvd" changed to
                     // "drv".
                     tFilenameDrv = tCurrentSetupFile.Replace("tvd", "drv");
                  }

                  // ROM loads and model 1 skip the driver file checks.
                  if (modelNumber >= 2 && (loadType != LoadOption.LoadROM)) {
                     // Action is taken only when the setup file exists but its driver file does
                     // not.
                     if (System.IO.File.Exists(tCurrentSetupFile) && !System.IO.File.Exists(tFilenameDrv)) {
                        try {
                           if (modelNumber < 3) {
                              // Model 2 gets a copy of the default driver under the expected name.
                              // File.Copy throws if the default file is absent, and that ends
                              // validation with a message box.
                              System.IO.File.Copy(Path.Combine(_pathDrivers, defaultFile), tFilenameDrv);
                           }
                           else {
                              // Model 3 and up blank the slot instead. The slot-filling loop below
                              // refills the first 13 slots with the default driver.
                              _drvFileNames[drvIndex] = string.Empty;
                           }
                        }
                        catch {
                           MessageBox.Show("Default driver not found");
                           return false;
                        }
                        // Confirms the copy produced the file before going on.
                        if (modelNumber <= 2 && !System.IO.File.Exists(tFilenameDrv)) {
                           fileName = "Driver 2 Firmware Not Found (A)";
                           tvDataServiceLogger.LogEventString(ref _sb, fileName);
                           this._lastError = fileName;
                           tvDataServiceLogger.LogEventString(ref _sb, "VALIDATION END" + "\r\n");
                           return false;
                        }
                     }
                  }
               }
            }
            // Makes sure the first 13 slots are filled: 0-2 become s1-s3, 3-4 i4-i5, 5-8 n6-n9,
            // and 9-12 t14-t17 (index + 5). For example, slot 10 becomes "t15~<path>\MineTix
            // Default.drv".
            if (modelNumber >= 3) {
               for (int tCnt = 0; tCnt < 13; tCnt++) {
                  char name1;
                  if (tCnt >= 9) {
                     name1 = 't';
                  }
                  else if (tCnt >= 5) {
                     name1 = 'n';
                  }
                  else if (tCnt >= 3) {
                     name1 = 'i';
                  }
                  else {
                     name1 = 's';
                  }

                  if (tCnt >= _drvFileNames.Length || _drvFileNames[tCnt] == null || _drvFileNames[tCnt] == string.Empty) {
                     if (tCnt >= _drvFileNames.Length) {
                        // The array grows one slot at a time, so a list shorter than 13 ends with
                        // exactly 13 entries.
                        Array.Resize(ref _drvFileNames, tCnt + 1);
                     }
                     if (tCnt > 8) {
                        _drvFileNames[tCnt] = name1.ToString() + (tCnt + 5).ToString() + "~" + Path.Combine(driverPath, "MineTix Default.drv");
                     }
                     else {
                        _drvFileNames[tCnt] = name1.ToString() + (tCnt + 1).ToString() + "~" + Path.Combine(driverPath, "MineTix Default.drv");
                     }
                  }
               }
            }
         }
         // Options that do not send the primary driver leave dcc and inf null.
         dcc = null;
         inf = null;

         switch (loadType) {
            case LoadOption.LoadAll:
            case LoadOption.LoadPrimaryDriver:
            case LoadOption.LoadAllDrivers:
               dcc = phantom.PlatformConfiguration.ToDCC();
               inf = phantom.PlatformConfiguration.ToINF();
               break;
         }
         tvDataServiceLogger.LogEventString(ref _sb, "VALIDATION END" + "\r\n");

         return true;
      }

      #endregion

      #region Private Controller
      /// <summary>
      /// Sends a file from disk, or transmitData when fileName is empty, to a sector. It tries at
      /// most twice, waiting two seconds after the first failure. tftpRetries is zeroed per call,
      /// while tftpInnerRetries gathers the service's own retries across calls.
      /// </summary>
      private bool SendTftpFile(string ipAddress, string protocol, string transferDescriptor, string fileName, byte[] transmitData, bool validate)
      {
         this.retryStats.tftpRetries = 0;

         bool result;
         string temp;

         // Model and serial number come from the stored _monitor, not from the monitor a caller
         // passes in, so MonitorLoadSet must have run.
         var tftpService = new trivialFileTransferProtocolService((byte)this._monitor.ModelNumber);
         tftpService.ThrottleEnabled = this._throttleEnabled;
         tftpService.SerialNumber = _monitor.SerialNumber;
         tftpService.Header = transferDescriptor;
         tftpService.tftpProgress += LoadProgress;



         do {
            if (fileName == string.Empty) {
               result = tftpService.putFile(ipAddress, protocol, transmitData, validate);
            }
            else {
               result = tftpService.putFile(ipAddress, protocol, fileName, validate);
            }

            // Added on every attempt, whether or not it succeeds.
            this.retryStats.tftpInnerRetries += tftpService.RetryCount;
            tvDataServiceLogger.LogEventString(ref _sb, tftpService.TranferLog);

            if (!result) {
               this.retryStats.tftpRetries++;

               temp = "Unable to Transfer: " + transferDescriptor;

               // The first failure makes tftpRetries 1, which logs, waits and retries. The second
               // makes it 2 and returns false with the service's error.
               if (this.retryStats.tftpRetries >= 2) {
                  tvDataServiceLogger.LogEventString(ref _sb, tftpService.LastError);
                  this._lastError = tftpService.LastError;
                  return false;
               }

               tvDataServiceLogger.LogEventString(ref _sb, temp + this.retryStats.tftpRetries.ToString());
               tvDataServiceLogger.LogEventString(ref _sb, tftpService.LastError);

               System.Threading.Thread.Sleep(WAIT_TWO_SECONDS);

               tvDataServiceLogger.LogEventString(ref _sb, "Waited " + WAIT_TWO_SECONDS.ToString() + " ms");
            }
         } while (!result);

         return true;
      }

      /// <summary>
      /// Sleeps tick milliseconds before each test. The post-increment check allows up to 22 tests,
      /// about 22 seconds with a one-second tick or 44 with two. The last test's result is
      /// returned.
      /// </summary>
      private bool IsMonitorAlive(ref tvMonitorActive monitor, int tick)
      {
         bool connection = false;
         int count = 0;

         do {
            System.Threading.Thread.Sleep(tick);
            connection = this.udpService.MonitorTest(ref monitor);
         }
         while (count++ <= MAX_RETRIES && !connection);

         return connection;
      }
      #endregion

      #region Private Event Renderer
      /// <summary>
      /// Raised only when handlers are attached. Handlers run on the thread that called
      /// MonitorLoadStart.
      /// </summary>
      private void OnMonitorLoadComplete(tvMonitorPhantom phantom, tvMonitorActive active, bool success)
      {
         if (MonitorLoaded != null) {
            MonitorLoaded(this, new tvMonitorLoadEventArgs(phantom, active, success));
         }
      }

      private void OnMonitorLoadComplete(tvMonitorPhantom phantom, tvMonitorActive active, bool success, string errorMessage)
      {

         if (MonitorLoaded != null) {
            MonitorLoaded(this, new tvMonitorLoadEventArgs(phantom, active, success, errorMessage));
         }
      }

      /// <summary>
      /// Exceptions thrown by progress handlers are swallowed so display errors cannot stop a load.
      /// </summary>
      private void OnMonitorLoadProgress(string owner, string locationInfo)
      {
         if (LoadProgress != null) {
            try {
               LoadProgress(this, new tvProgressEventArgs(owner, "TekMonitor Loading: ", locationInfo));
            }
            catch (Exception) {

            }
         }
      }
      #endregion

      #region Private Properties
      /// <summary>
      /// Set by MonitorLoadSet. SendTftpFile reads its model and serial number on every transfer.
      /// </summary>
      private tvMonitorActive _monitor;
      private tvMonitorPhantom _phantom;
      private tvMonitorSettings _monitorSettings;
      private tvDeviceSettings _deviceSettings;
      private string _pathDrivers;
      private string _logFileName;
      private string _cobFileName;

      /// <summary>
      /// For model 3 and up, entries have the form "&lt;id&gt;~&lt;path&gt;". validateLoaderData
      /// may replace, blank or extend this array during a load.
      /// </summary>
      private string[] _drvFileNames;

      private string _lastError;
      private string _tekBusID;
      private LoadOption _options;
      #endregion

      #region Private Members
      private tvCommunicationServiceUDP udpService;
      /// <summary>
      /// Replaced at the start of each LoadMonitor call and appended to through the logger by every
      /// step.
      /// </summary>
      private System.Text.StringBuilder _sb;
      /// <summary>
      /// Passed to every TFTP service that SendTftpFile creates.
      /// </summary>
      private bool _throttleEnabled;
      /// <summary>
      /// When set, LoadTekBusDriver options send the matching pass-through command before each
      /// firmware attempt; the next flag works the same way.
      /// </summary>
      private bool _switcherPassThru;
      private bool _1201MVPassThru;
      #endregion
   }
   #endregion
}
