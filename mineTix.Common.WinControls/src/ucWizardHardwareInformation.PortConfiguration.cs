/*
 * Moves the hardware page's port settings between the on-screen controls and the device settings.
 * MonitorUpdate first applies the chosen model, then writes the serial, digital input, digital
 * output, status and IP ports into the platform configuration. The *Show methods load one port's
 * data into its controls. Ports are found either by fixed slot in PortConfigurations or by port
 * number through FindPort, and optional ports that are missing are appended from this control's
 * own configuration objects. Button and check-box handlers pick serial drivers, show driver notes
 * and toggle ports, raising PortChanged once _infoLoaded is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using mineTix.Common.Driver;
using mineTix.Common.MonitorConfiguration;


namespace mineTix.Common.WinControls
{
    public partial class ucWizardHardwareInformation : UserControl
    {
        #region MonitorUpdate
        /// <summary>
        /// Updates the monitor settings with the controls on the screen
        /// </summary>
        /// <param name="monitorSettings">Monitor Settings Object to update</param>
        /// <param name="settings">Device Settings Object to update</param>
        public bool MonitorUpdate(ref tvMonitorSettings monitorSettings, ref tvDeviceSettings settings)
        {
            // Variables
            tvPortConfiguration port = null;
            // Reused for each FindPort result; the code treats -1 as "port number not in the
            // collection". ModelUpdate runs before any port is touched, so every
            // settings.ModelNumber test below sees the model just picked in cboModel.
            int portIndex = 0;

            // update the model
            ModelUpdate(ref settings);

            // update the other settings
            monitorSettings.EnableTekBus = this.chkTekBus.Checked;


            // Update the serial driver
            port = settings.PlatformConfiguration.PortConfigurations[1];
            // Slot 1 is taken as the first serial port by position. SerialPortUpdate still chooses
            // its branch by port.PortNumber, and only a number outside 3 to 7 reaches the branch
            // that reads chkSerial1 and txtSerial1.
            SerialPortUpdate(ref port);

            //Update the extended configuration data
            port = this.serialConfiguration1;


            // update the Digital Inputs
            port = settings.PlatformConfiguration.PortConfigurations[2];
            // Slots 2 to 5 are inputs 1 to 4 by position. The collection must hold these slots,
            // and their drivers must be tvDeviceInput, because DigitalInputUpdate casts them
            // directly.
            DigitalInputUpdate(ref port, 1);

            port = settings.PlatformConfiguration.PortConfigurations[3];
            DigitalInputUpdate(ref port, 2);

            port = settings.PlatformConfiguration.PortConfigurations[4];
            DigitalInputUpdate(ref port, 3);

            port = settings.PlatformConfiguration.PortConfigurations[5];
            DigitalInputUpdate(ref port, 4);

            // Input 5 has no fixed slot and is looked up by port number 54.
            portIndex = settings.PlatformConfiguration.FindPort(54, false);
            if (portIndex > -1)
            {
                port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                DigitalInputUpdate(ref port, 5);
            }
            else
            {
                // This tests the _modelNumber field, not the settings.ModelNumber that ModelUpdate
                // has just written. The appended port 54 gets a tvDeviceInput driver named "Input
                // 5", but the input 5 check boxes and name are not copied onto it in this call.
                if (_modelNumber == 6)
                {
                    // Add returns the index of the new entry, which is used at once to attach the
                    // driver.
                    int portIdex = settings.PlatformConfiguration.PortConfigurations.Add(new tvPortConfiguration(tvPortType.DigitalInput, 54));
                    settings.PlatformConfiguration.PortConfigurations[portIdex].SetDriver(
                        new mineTix.Common.Driver.tvDeviceInput(54, _modelNumber), "Input 5");
                }
            }

            // update the Digital Outputs
            port = settings.PlatformConfiguration.PortConfigurations[6];
            // Slots 6 to 9 are outputs 1 to 4 by position and are passed with indexes 1 to 4.
            DigitalOuputUpdate(ref port, 1);

            port = settings.PlatformConfiguration.PortConfigurations[7];
            DigitalOuputUpdate(ref port, 2);

            port = settings.PlatformConfiguration.PortConfigurations[8];
            DigitalOuputUpdate(ref port, 3);

            port = settings.PlatformConfiguration.PortConfigurations[9];
            DigitalOuputUpdate(ref port, 4);

            // Outputs 5 and 6 live at port numbers 30 and 31 and are only updated when present.
            // Unlike input 5, nothing is added when they are missing.
            portIndex = settings.PlatformConfiguration.FindPort(30, false);
            if(portIndex > -1)
            {
                port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                DigitalOuputUpdate(ref port, 5);
            }

            portIndex = settings.PlatformConfiguration.FindPort(31, false);
            if (portIndex > -1)
            {
                port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                DigitalOuputUpdate(ref port, 6);
            }
            // update the Status Driver
            if (this._statusConfiguration != null)
            {
                // The _statusConfiguration object itself replaces the port 74 entry, or is
                // appended when there is none. The settings then share that object with this
                // control, so later changes to it show in the settings too.
                portIndex = settings.PlatformConfiguration.FindPort(74, false);
                if (portIndex != -1)
                {
                    settings.PlatformConfiguration.PortConfigurations[portIndex] = this._statusConfiguration;
                }
                else
                {
                    settings.PlatformConfiguration.PortConfigurations.Add(this._statusConfiguration);
                }
            }

            // update the Serial Port 2
            if (this.serialConfiguration2 != null && settings.ModelNumber >= 2)
            {
                // Serial 2 is port number 3 and needs model 2 or higher. Ports 4, 5, 6 and 7
                // follow for serial 3 to 6: serial 3 needs model 3, and the rest need model 4.
                // Models 5 and 6 pass every test, so cboModel index 3 (model 5) enables all of
                // them.
                portIndex = settings.PlatformConfiguration.FindPort(3, false);
                if (portIndex != -1)
                {
                    port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                    // For an existing port only the enabled state and the suffixed name come from
                    // the screen.
                    SerialPortUpdate(ref port);
                    port = this.serialConfiguration2;
                }
                else
                {
                    // When the port is missing, the configuration object itself is appended,
                    // carrying the driver and manufacturer name set by the select button. The
                    // check box and text box are not applied to it in this call.
                    settings.PlatformConfiguration.PortConfigurations.Add(this.serialConfiguration2);
                }
            }

            // update the Serial Port 3
            if (this.serialConfiguration3 != null && settings.ModelNumber >= 3)
            {
                // Port number 4 is serial 3; it is handled like serial 2.
                portIndex = settings.PlatformConfiguration.FindPort(4, false);
                if (portIndex != -1)
                {
                    port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                    SerialPortUpdate(ref port);
                    port = this.serialConfiguration3;
                }
                else
                {
                    settings.PlatformConfiguration.PortConfigurations.Add(this.serialConfiguration3);
                }
            }
            
            // update port 4
            if (serialConfiguration4 != null && settings.ModelNumber >= 4)
            {
                // Port numbers 5, 6 and 7 are serial 4, 5 and 6, and each needs model 4 or higher.
                portIndex = settings.PlatformConfiguration.FindPort(5, false);
                if (portIndex != -1)
                {
                    port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                    SerialPortUpdate(ref port);
                    port = this.serialConfiguration4;
                }
                else
                {
                    settings.PlatformConfiguration.PortConfigurations.Add(this.serialConfiguration4);
                }
            }
            
            // update port 5
            if (serialConfiguration5 != null && settings.ModelNumber >= 4)
            {
                portIndex = settings.PlatformConfiguration.FindPort(6, false);
                if (portIndex != -1)
                {
                    port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                    SerialPortUpdate(ref port);
                    port = this.serialConfiguration5;
                }
                else
                {
                    settings.PlatformConfiguration.PortConfigurations.Add(this.serialConfiguration5);
                }
            }
            
            // update port 6
            if (serialConfiguration6 != null && settings.ModelNumber >= 4)
            {
                portIndex = settings.PlatformConfiguration.FindPort(7, false);
                if (portIndex != -1)
                {
                    port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                    SerialPortUpdate(ref port);
                    port = this.serialConfiguration6;
                }
                else
                {
                    settings.PlatformConfiguration.PortConfigurations.Add(this.serialConfiguration6);
                }
            }
            
            // update port 7
            if (ipConfiguration1 != null && settings.ModelNumber >= 4)
            {
                // IP ports 79, 80 and 81 are filled by IpPortUpdate. When one is missing, its
                // ipConfiguration object is appended as it stands.
                portIndex = settings.PlatformConfiguration.FindPort(79, false);
                if (portIndex != -1)
                {
                    port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                    this.IpPortUpdate(ref port);
                    port = this.ipConfiguration1;
                }
                else
                {
                    settings.PlatformConfiguration.PortConfigurations.Add(this.ipConfiguration1);
                }
            }
            
            // update port 8
            if (ipConfiguration2 != null && settings.ModelNumber >= 4)
            {
                portIndex = settings.PlatformConfiguration.FindPort(80, false);
                if (portIndex != -1)
                {
                    port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                    this.IpPortUpdate(ref port);
                    port = this.ipConfiguration2;
                }
                else
                {
                    settings.PlatformConfiguration.PortConfigurations.Add(this.ipConfiguration2);
                }
            }
            
            // update port 9
            if (ipConfiguration3 != null && settings.ModelNumber >= 4)
            {
                portIndex = settings.PlatformConfiguration.FindPort(81, false);
                if (portIndex != -1)
                {
                    port = settings.PlatformConfiguration.PortConfigurations[portIndex];
                    this.IpPortUpdate(ref port);
                    port = this.ipConfiguration3;
                }
                else
                {
                    settings.PlatformConfiguration.PortConfigurations.Add(this.ipConfiguration3);
                }
            }

            // Always true; no screen value is rejected here.
            return true;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the folder that every serial select button passes to frmDriverWizard.SelectDriver,
        /// so it must be called before a driver is picked.
        /// </summary>
        public void DriverPathSet(string path)
        {
            _pathDrivers = path;
        }

        #endregion

        #region Events

        private void btnSerialSelect_Click(object sender, EventArgs e)
        {
            frmDriverWizard select = new frmDriverWizard();

            // Get Driver
            tvDeviceSerial device = null;
            // SelectDriver gets the driver folder and the ".tvd" extension and returns the chosen
            // driver or null.
            device = select.SelectDriver(this._pathDrivers, ".tvd");

            

            // A null result leaves serialConfiguration1's current driver in place and only
            // disables the notes button.
            if (device != null)
            {
                serialConfiguration1.SetDriver(device);
                // The port name starts as the driver's manufacturer. The text box shows
                // manufacturer and selected model joined by a space, for example "M" and "X2" give
                // "M X2", and it becomes editable.
                serialConfiguration1.PortName = ((tvDeviceBase)device).Manufacturer;
                this.txtSerial1.Text = ((tvDeviceBase)device).Manufacturer + " " + ((tvDeviceBase)device).SelectedModel;
                this.txtSerial1.ReadOnly = false;
                FormControlsShow();
                // A picked driver raises PortChanged even before _infoLoaded is set, unlike the
                // check-box handlers.
                OnPortChanged();

                this.btnSerialNotes.Enabled = true;
            }
            else
            {
                btnSerialNotes.Enabled = false;
            }
        }

        private void buttonSerialSelect2_Click(object sender, EventArgs e)
        {
            frmDriverWizard select = new frmDriverWizard();

            // Get Driver
            secondarySerialDevice = select.SelectDriver(this._pathDrivers, ".tvd"); 
            // Buttons 2 and 3 both store their result in the shared secondarySerialDevice field,
            // so it holds the last result from either button, including null.
            if (secondarySerialDevice != null)
            {
                serialConfiguration2.SetDriver(secondarySerialDevice);
                serialConfiguration2.PortName = ((tvDeviceBase)secondarySerialDevice).Manufacturer;
                this.txtSerial2.Text = ((tvDeviceBase)secondarySerialDevice).Manufacturer + " " + ((tvDeviceBase)secondarySerialDevice).SelectedModel;
                this.txtSerial2.ReadOnly = false;
                btnSerial2Notes.Enabled = true;
                FormControlsShow();
                OnPortChanged();
            }
            else
            {
                btnSerial2Notes.Enabled = false;
            }
            select = null;
        }

        private void buttonSerialSelect3_Click(object sender, EventArgs e)
        {
            frmDriverWizard select = new frmDriverWizard();

            // Get Driver
            secondarySerialDevice = select.SelectDriver(this._pathDrivers, ".tvd");
            if (secondarySerialDevice != null)
            {
                serialConfiguration3.SetDriver(secondarySerialDevice);
                serialConfiguration3.PortName = ((tvDeviceBase)secondarySerialDevice).Manufacturer;
                this.txtSerial3.Text = ((tvDeviceBase)secondarySerialDevice).Manufacturer + " " + ((tvDeviceBase)secondarySerialDevice).SelectedModel;
                this.txtSerial3.ReadOnly = false;
                btnSerial3Notes.Enabled = true;
                FormControlsShow();
                OnPortChanged();
            }
            else
            {
                btnSerial3Notes.Enabled = false;
            }
            select = null;
        }

        private void btnSerialNotes_Click(object sender, EventArgs e)
        {
            if (serialConfiguration1.Driver != null)
            {
                frmHardwareInformationNotes notes = new frmHardwareInformationNotes();
                // The notes text is the driver's DeviceNotes, a blank line, then the driver file
                // name. Each click opens a new window with Show, so several notes windows can be
                // open at once.
                string strNotes = serialConfiguration1.Driver.DeviceNotes + "\r\n\r\n" + serialConfiguration1.DeviceDriverFileName;
                notes.DriverNotes(strNotes,
                    serialConfiguration1.Driver.Manufacturer,
                    serialConfiguration1.Driver.DriverName);
                notes.Show();
            }
        }

        private void btnSerial2Notes_Click(object sender, EventArgs e)
        {
            if (serialConfiguration2.Driver != null)
            {
                frmHardwareInformationNotes notes = new frmHardwareInformationNotes();
                string strNotes = serialConfiguration2.Driver.DeviceNotes + "\r\n\r\n" + serialConfiguration2.DeviceDriverFileName;
                notes.DriverNotes(strNotes,
                    serialConfiguration2.Driver.Manufacturer,
                    serialConfiguration2.Driver.DriverName);
                notes.Show();
            }
        }

        private void btnSerial3Notes_Click(object sender, EventArgs e)
        {
            if (serialConfiguration3.Driver != null)
            {
                frmHardwareInformationNotes notes = new frmHardwareInformationNotes();
                string strNotes = serialConfiguration3.Driver.DeviceNotes + "\r\n\r\n" + serialConfiguration3.DeviceDriverFileName;
                notes.DriverNotes(strNotes,
                    serialConfiguration3.Driver.Manufacturer,
                    serialConfiguration3.Driver.DriverName);
                notes.Show();
            }
        }


        private void chkSerial1_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkSerial1.Checked)
            {
                // Unchecking puts _defaultDriver back in the text box and drops the driver.
                // Checking again does not bring the driver back; one has to be picked with the
                // select button.
                this.txtSerial1.Text = _defaultDriver;
                serialConfiguration1.ClearDriver();
            }
            FormControlsShow();

            // If this is just the initial change don't trigger the check
            if (_infoLoaded == true)
            {
                OnPortChanged();
            }
        }

        private void chkSerial2_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkSerial2.Checked)
            {
                // Unchecking serial 2 also locks its text box and select button; checking unlocks
                // both.
                this.txtSerial2.Text = _defaultDriver;
                this.txtSerial2.ReadOnly = true;
                this.buttonSerialSelect2.Enabled = false;

                // _settings must already be assigned. The stored port 3 loses its driver file name
                // only when the model is 2 or higher and the port exists.
                int port = _settings.PlatformConfiguration.FindPort(3, false);
                if (_settings.ModelNumber >= 2 && port != -1)
                {
                    _settings.PlatformConfiguration.PortConfigurations[port].DeviceDriverFileName = "";
                }
            }
            else
            {
                this.txtSerial2.ReadOnly = false;
                this.buttonSerialSelect2.Enabled = true;
            }
            FormControlsShow();

            // If this is just the initial change don't trigger the check
            if (_infoLoaded == true)
            {
                OnPortChanged();
            }
        }

        private void chkSerial3_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkSerial3.Checked)
            {
                this.txtSerial3.Text = _defaultDriver;
                this.txtSerial3.ReadOnly = true;
                this.buttonSerialSelect3.Enabled = false;

                // Port number 4 is cleared under the same model-2 test used for serial 2.
                int port = _settings.PlatformConfiguration.FindPort(4, false);
                if (_settings.ModelNumber >= 2 && port != -1)
                {
                    _settings.PlatformConfiguration.PortConfigurations[port].DeviceDriverFileName = "";
                }
            }
            else
            {
                this.txtSerial3.ReadOnly = false;
                this.buttonSerialSelect3.Enabled = true;
            }
            FormControlsShow();

            // If this is just the initial change don't trigger the check
            if (_infoLoaded == true)
            {
                OnPortChanged();
            }
        }

        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the remaining port check boxes; it only refreshes the page and, once
            // _infoLoaded is set, raises PortChanged.
            FormControlsShow();

            // If this is just the initial change don't trigger the check
            if (_infoLoaded == true)
            {
                OnPortChanged();
            }
        }

        private void chk_TekBusCheckedChanged(object sender, EventArgs e)
        {
            // Add the tabs if the checkbox is checked
            if (chkTekBus.Checked)
            {
                // The Contains test keeps the TekBus tab from being added twice. Serial 3 is
                // unchecked and locked only on that first add.
                if (!this.tabcontrol.TabPages.Contains(this.tabPageTekBus))
                {
                    tabcontrol.TabPages.Add(tabPageTekBus);

                    this.chkSerial3.Checked = false;
                    this.chkSerial3.Enabled = false;
                    this.txtSerial3.ReadOnly = true;
                    this.btnSerial3Notes.Enabled = false;
                    this.buttonSerialSelect3.Enabled = false;
                }
            }
            else
            {
                // Serial 3's check box is re-enabled but stays unchecked until the user checks it.
                tabcontrol.TabPages.Remove(tabPageTekBus);
                this.chkSerial3.Enabled = true;
            }
        }

        #endregion

        #region Protected

        void OnPortChanged()
        {
            if (PortChanged != null)
            {
                // A new EventArgs is raised each time; nothing happens when no handler is
                // attached.
                PortChanged(this, new EventArgs());
            }
        }

        #endregion

        #region Model

        /// <summary>
        /// Updates the current Model to the selected
        /// </summary>
        private void ModelUpdate(ref tvDeviceSettings settings)
        {
            // Maps the combo position to a model number and macro limit.
            switch (cboModel.SelectedIndex)
            {
                // Index 0 and any index without a case, including -1 when nothing is selected,
                // give model 1 with 20 macros.
                case 0:
                    // model 1
                    // no break

                default:
                    settings.ModelNumber = 1;
                    settings.MaxMacros = 20;
                    break;

                case 1:
                    // modle 2
                    settings.ModelNumber = 2;
                    settings.MaxMacros = 30;
                    break;

                case 2:
                    // Model 3
                    settings.ModelNumber = 3;
                    settings.MaxMacros = 50;
                    break;

                // From here on the list position and the model number differ: index 3 is model 5
                // and index 4 is model 4. ModelShow uses the same crossed mapping.
                case 3:
                    // Model 5
                    settings.ModelNumber = 5;
                    settings.MaxMacros = 80;
                    break;

                case 4:
                    // Model 4
                    settings.ModelNumber = 4;
                    settings.MaxMacros = 80;
                    break;

                case 5:
                    // Model 6
                    settings.ModelNumber = 6;
                    settings.MaxMacros = 80;
                    break;
            }
            // Runs after both ModelNumber and MaxMacros are set, so it sees the new model's
            // values.
            settings.MacroCollectionRePopulate();
        }

        /// <summary>
        /// Show the Current model
        /// </summary>
        private void ModelShow(ref tvDeviceSettings settings)
        {
            // The reverse of ModelUpdate. A model number with no case, such as 7, selects index 1,
            // which ModelUpdate then reads back as model 2.
            switch (settings.ModelNumber)
            {
                case 1:
                    cboModel.SelectedIndex = 0;
                    break;

                case 2:
                    cboModel.SelectedIndex = 1;
                    break;

                case 3:
                    cboModel.SelectedIndex = 2;
                    break;

                case 5:
                    cboModel.SelectedIndex = 3;
                    break;

                case 4:
                    cboModel.SelectedIndex = 4;
                    break;

                case 6:
                    cboModel.SelectedIndex = 5;
                    break;

                default:
                    cboModel.SelectedIndex = 1;
                    break;
            }
        }
        #endregion

        #region Serial

        /// <summary>
        /// Loads the controls from the data
        /// </summary>
        /// <param name="port">Serial port information to load from</param>
        private void SerialPortShow(ref tvPortConfiguration port)
        {
            // Port numbers 3 to 7 are serial 2 to 6; any other number goes to the serial 1
            // controls.
            switch (port.PortNumber)
            {
                // For serial 2 to 6 the box is checked only when the port is enabled and its
                // driver has a non-empty DriverName, so port.Driver must not be null for these
                // ports. Serial 1 follows IsEnabled alone.
                case 3:
                    // Serial 2
                    chkSerial2.Checked = (port.IsEnabled && port.Driver.DriverName != String.Empty);
                    txtSerial2.Text = port.PortName;
                    break;

                case 4:
                    // Serial 3
                    chkSerial3.Checked = (port.IsEnabled && port.Driver.DriverName != String.Empty);
                    txtSerial3.Text = port.PortName;
                    break;

                case 5:
                    // Serial 4
                    chkSerial4.Checked = (port.IsEnabled && port.Driver.DriverName != String.Empty);
                    txtSerial4.Text = port.PortName; 
                    break;

                case 6:
                    // Serial 5
                    chkSerial5.Checked = (port.IsEnabled && port.Driver.DriverName != String.Empty);
                    txtSerial5.Text = port.PortName;
                    break;

                case 7:
                    // Serial
                    chkSerial6.Checked = (port.IsEnabled && port.Driver.DriverName != String.Empty);
                    txtSerial6.Text = port.PortName;
                    break;

                default:
                    chkSerial1.Checked = port.IsEnabled;
                    txtSerial1.Text = port.PortName;
                    break;
            }
        }

        /// <summary>
        /// Update the serial port with th selected option on the screen
        /// </summary>
        /// <param name="port">Serial Port to Update</param>
        private void SerialPortUpdate(ref tvPortConfiguration port)
        {
            // The suffix is the serial number, not the port number: port 3 gets "-2". When the
            // text already ends in the suffix, PortName is not assigned at all. So "Pump" is
            // stored as "Pump-2", while a typed "Pump-2" leaves the stored name as it was.
            switch (port.PortNumber)
            {
                case 3:
                    // Serial 2
                    port.IsEnabled = chkSerial2.Checked;
                    if(!txtSerial2.Text.EndsWith("-2"))
                    {
                       port.PortName = txtSerial2.Text + "-2";
                    }
                    break;

                case 4:
                    // Serial 3
                    port.IsEnabled = chkSerial3.Checked;
                    if (!txtSerial3.Text.EndsWith("-3"))
                    {
                        port.PortName = txtSerial3.Text + "-3";
                    }
                    break;

                case 5:
                    // Serial 4
                    port.IsEnabled = chkSerial4.Checked;
                    if (!txtSerial4.Text.EndsWith("-4"))
                    {
                        port.PortName = txtSerial4.Text + "-4";
                    }
                    break;

                case 6:
                    // Serial 5
                    port.IsEnabled = chkSerial5.Checked;
                    if (!txtSerial5.Text.EndsWith("-5"))
                    {
                        port.PortName = txtSerial5.Text + "-5";
                    }

                    break;

                case 7:
                    // Serial
                    port.IsEnabled = chkSerial6.Checked;
                    if (!txtSerial6.Text.EndsWith("-6"))
                    {
                        port.PortName = txtSerial6.Text + "-6";
                    }

                    break;

                default:
                    // Serial 1 takes the text as typed, with no suffix.
                    port.IsEnabled = chkSerial1.Checked;
                    port.PortName = txtSerial1.Text;
                    break;
            }
        }


        #endregion

        #region IP
        /// <summary>
        /// Loads the controls from the data
        /// </summary>
        /// <param name="port">IP Port Data to load from</param>
        private void IpPortShow(ref tvPortConfiguration port)
        {
            // Only port numbers 79, 80 and 81 have a case; any other port leaves the controls
            // untouched.
            switch (port.PortNumber)
            {

                case 79:
                    // port 7
                    if (port.Driver as tvDeviceIP == null)
                    {
                        // A driver that is not a tvDeviceIP, null included, shows the port
                        // unchecked with a read-only "N/A" address, while the name still comes
                        // from the port.
                        chkIPDev1.Checked = false;
                        txtIPDriverName1.Text = port.PortName;
                        txtDriverIP1.Text = "N/A";
                        txtDriverIP1.ReadOnly = true;
                    }
                    else
                    {
                        chkIPDev1.Checked = port.IsEnabled;
                        txtIPDriverName1.Text = port.PortName;
                        txtDriverIP1.Text = ((tvDeviceIP)port.Driver).DeviceIPAddress;
                        // The address box is editable only while the port is enabled.
                        txtDriverIP1.ReadOnly = !port.IsEnabled;
                    }
                    break;

                case 80:
                    // port 8
                    if (port.Driver as tvDeviceIP == null)
                    {
                        chkIPDev2.Checked = false;
                        txtIPDriverName2.Text = port.PortName;
                        txtDriverIP2.Text = "N/A";
                        txtDriverIP2.ReadOnly = true;
                    }
                    else
                    {
                        chkIPDev2.Checked = port.IsEnabled;
                        txtIPDriverName2.Text = port.PortName;
                        txtDriverIP2.Text = ((tvDeviceIP)port.Driver).DeviceIPAddress;
                        txtDriverIP2.ReadOnly = !port.IsEnabled;
                    }
                    break;

                case 81:
                    // Port 9
                    if (port.Driver as tvDeviceIP == null)
                    {
                        chkIPDev3.Checked = false;
                        txtIPDriverName3.Text = port.PortName;
                        txtDriverIP3.Text = "N/A";
                        txtDriverIP3.ReadOnly = true;
                    }
                    else
                    {
                        chkIPDev3.Checked = port.IsEnabled;
                        txtIPDriverName3.Text = port.PortName;
                        txtDriverIP3.Text = ((tvDeviceIP)port.Driver).DeviceIPAddress;
                        txtDriverIP3.ReadOnly = !port.IsEnabled;
                    }

                    break;
            }
        }
        /// <summary>
        /// Update the IP port with the selected option on the screen
        /// </summary>
        /// <param name="port">IP Port to Update</param>
        private void IpPortUpdate(ref tvPortConfiguration port)
        {
            // Port numbers 79, 80 and 81 are IP devices 1 to 3, and the name suffix is that device
            // number. For example, a port 80 named "Cam" is stored as "Cam-2". As with serial
            // ports, a name that already ends in the suffix is not written.
            switch (port.PortNumber)
            {

                case 79:
                    // port 7
                    port.IsEnabled = chkIPDev1.Checked;
                    if (!txtIPDriverName1.Text.EndsWith("-1"))
                    {
                        port.PortName = txtIPDriverName1.Text + "-1";
                    }
                    // A missing driver is created first so the address has somewhere to go. An
                    // existing driver must be a tvDeviceIP, because the direct cast below throws
                    // for any other type.
                    if (port.Driver == null)
                    {
                        port.Driver = new tvDeviceIP();
                    }
                    ((tvDeviceIP)port.Driver).DeviceIPAddress = txtDriverIP1.Text;
                    break;

                case 80:
                    // port 8
                    port.IsEnabled = chkIPDev2.Checked;
                    if (!txtIPDriverName2.Text.EndsWith("-2"))
                    {
                        port.PortName = txtIPDriverName2.Text + "-2";
                    }
                    if (port.Driver == null)
                    {
                        port.Driver = new tvDeviceIP();
                    }
                    ((tvDeviceIP)port.Driver).DeviceIPAddress = txtDriverIP2.Text;
                    break;

                case 81:
                    // Port 9
                    port.IsEnabled = chkIPDev3.Checked;
                    if (!txtIPDriverName3.Text.EndsWith("-3"))
                    {
                        port.PortName = txtIPDriverName3.Text + "-3";
                    }
                    if (port.Driver == null)
                    {
                        port.Driver = new tvDeviceIP();
                    }
                    ((tvDeviceIP)port.Driver).DeviceIPAddress = txtDriverIP3.Text;
                    break;
            }
        }
        #endregion

        #region Digital Input

        /// <summary>
        /// Loads the controls from the data
        /// </summary>
        /// <param name="port">Digital Input Port data to Load from</param>
        /// <param name="inputIndex">Digital Input port number (1-5)</param>
        private void DigitalInputShow(ref tvPortConfiguration port, int inputIndex)
        {
            // workingPort refers to the same object as port. Every case casts its driver to
            // tvDeviceInput, so the driver must be of that type and not null.
            tvPortConfiguration workingPort = port;
            // Index 1 shows only invert. Index 2 adds pull-down, 12 V and hysteresis. Indexes 3 to
            // 5 show pull-down and invert. A flag counts as set only when it equals 1.
            switch (inputIndex)
            {
                case 1:
                    // Digital In 1
                    txtDigitalIn1.Text = port.PortName;
                    chkIn1.Checked = port.IsEnabled;

                    if (((tvDeviceInput)workingPort.Driver).OnInvert == 1)
                    {
                        chkInv1.Checked = true;
                    }
                    else
                    {
                        chkInv1.Checked = false;
                    }
                    break;

                case 2:
                    // Digital in 2
                    txtDigitalIn2.Text = port.PortName;
                    chkIn2.Checked = port.IsEnabled;

                    if (((tvDeviceInput)workingPort.Driver).OnInvert == 1)
                    {
                        chkInv2.Checked = true;
                    }
                    else
                    {
                        chkInv2.Checked = false;
                    }

                    if (((tvDeviceInput)workingPort.Driver).OnPullDown == 1)
                    {
                        chkPD2.Checked = true;
                    }
                    else
                    {
                        chkPD2.Checked = false;
                    }

                    if (((tvDeviceInput)workingPort.Driver).On_12v == 1)
                    {
                        chk12.Checked = true;
                    }
                    else
                    {
                        chk12.Checked = false;
                    }

                    // The driver's hysteresis byte goes straight into the spinner, which must
                    // accept that range.
                    spnHysteresis.Value = ((tvDeviceInput)workingPort.Driver).On_Hysteresis;

                    break;

                case 3:
                    // Digital in 3
                    txtDigitalIn3.Text = port.PortName;
                    if (((tvDeviceInput)workingPort.Driver).OnPullDown == 1)
                    {
                        chkPD3.Checked = true;
                    }
                    else
                    {
                        chkPD3.Checked = false;
                    }

                    chkIn3.Checked = port.IsEnabled;

                    if (((tvDeviceInput)workingPort.Driver).OnInvert == 1)
                    {
                        chkInv3.Checked = true;
                    }
                    else
                    {
                        chkInv3.Checked = false;
                    }
                    break;

                case 4:
                    // Digital in 4
                    txtDigitalIn4.Text = port.PortName;
                    if (((tvDeviceInput)workingPort.Driver).OnPullDown == 1)
                    {
                        chkPD4.Checked = true;
                    }
                    else
                    {
                        chkPD4.Checked = false;
                    }

                    chkIn4.Checked = port.IsEnabled;

                    if (((tvDeviceInput)workingPort.Driver).OnInvert == 1)
                    {
                        chkInv4.Checked = true;
                    }
                    else
                    {
                        chkInv4.Checked = false;
                    }
                    break;
                case 5:
                    //Digital In 5
                    this.txtDigitalIn5.Text = port.PortName;
                    if (((tvDeviceInput)workingPort.Driver).OnPullDown == 1)
                    {
                        this.chkPD5.Checked = true;
                    }
                    else
                    {
                        this.chkPD5.Checked = false;
                    }

                    this.chkIn5.Checked = port.IsEnabled;

                    if (((tvDeviceInput)workingPort.Driver).OnInvert == 1)
                    {
                        this.chkInv5.Checked = true;
                    }
                    else
                    {
                        this.chkInv5.Checked = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Saves the contents of the controls to the digital input port provided (1-5)
        /// </summary>
        /// <param name="port">Digital Input port to Update</param>
        /// <param name="inputIndex">Digital Input port number</param>
        private void DigitalInputUpdate(ref tvPortConfiguration port, int inputIndex)
        {
            tvPortConfiguration workingPort = port;
            switch (inputIndex)
            {
                // Every case writes enabled state, name and flags, and stamps the _modelNumber
                // field into the driver.
                case 1:
                    // Digital In 1
                    port.IsEnabled = chkIn1.Checked;
                    port.PortName = txtDigitalIn1.Text;

                    // _value is declared here, but the whole switch block is one scope, so later
                    // cases reuse it and each assigns it before reading. A checked box gives 1 and
                    // an unchecked one 0, stored as a byte.
                    sbyte _value = (sbyte)(chkInv1.Checked ? 1 : 0);
                    ((tvDeviceInput)workingPort.Driver).OnInvert = (byte)_value;
                    ((tvDeviceInput)workingPort.Driver).ModelNumber = this._modelNumber;

                    break;

                case 2:
                    // Digital in 2
                    port.IsEnabled = chkIn2.Checked;
                    port.PortName = txtDigitalIn2.Text;

                    _value = (sbyte)(chkInv2.Checked ? 1 : 0);
                    ((tvDeviceInput)workingPort.Driver).OnInvert = (byte)_value;
                    _value = (sbyte)(chkPD2.Checked ? 1 : 0);
                    ((tvDeviceInput)workingPort.Driver).OnPullDown = (byte)_value;

                    // Only input 2 writes the 12 V flag and the hysteresis, which is the spinner
                    // value cast to byte.
                    _value = (sbyte)(chk12.Checked ? 1 : 0);
                    ((tvDeviceInput)workingPort.Driver).On_12v = (byte)_value;

                    ((tvDeviceInput)workingPort.Driver).On_Hysteresis = (byte)spnHysteresis.Value;
                    ((tvDeviceInput)workingPort.Driver).ModelNumber = this._modelNumber;

                    break;

                case 3:
                    // Digital in 3
                    port.IsEnabled = chkIn3.Checked;
                    port.PortName = txtDigitalIn3.Text;

                    _value = (sbyte)(chkPD3.Checked ? 1 : 0);
                    ((tvDeviceInput)workingPort.Driver).OnPullDown = (byte)_value;
                    _value = (sbyte)(chkInv3.Checked ? 1 : 0);
                    ((tvDeviceInput)workingPort.Driver).OnInvert = (byte)_value;
                    ((tvDeviceInput)workingPort.Driver).ModelNumber = this._modelNumber;

                    break;

                case 4:
                    // Digital in 4
                    port.IsEnabled = chkIn4.Checked;
                    port.PortName = txtDigitalIn4.Text;

                    _value = (sbyte)(chkPD4.Checked ? 1 : 0);
                    ((tvDeviceInput)workingPort.Driver).OnPullDown = (byte)_value;
                    _value = (sbyte)(chkInv4.Checked ? 1 : 0);
                    ((tvDeviceInput)workingPort.Driver).OnInvert = (byte)_value;
                    ((tvDeviceInput)workingPort.Driver).ModelNumber = this._modelNumber;

                    break;
                case 5:
                    //Digital in 5
                    port.IsEnabled = this.chkIn5.Checked;
                    port.PortName = this.txtDigitalIn5.Text;
                    // Only input 5 creates a missing driver, built from the port number and
                    // _modelNumber; inputs 1 to 4 need a driver already present.
                    if (workingPort.Driver == null)
                    {
                        workingPort.Driver = new tvDeviceInput(port.PortNumber, this._modelNumber);
                    }
                    _value = (sbyte)(this.chkPD5.Checked ? 1 : 0);
                    ((tvDeviceInput)workingPort.Driver).OnPullDown = (byte)_value;
                    _value = (sbyte)(this.chkInv5.Checked ? 1 : 0);
                    ((tvDeviceInput)workingPort.Driver).OnInvert = (byte)_value;
                    ((tvDeviceInput)workingPort.Driver).ModelNumber = this._modelNumber;

                    break;

            }
        }

        #endregion

        #region Digital Output

        /// <summary>
        /// Loads the controls from the data
        /// </summary>
        /// <param name="port">Digital Output Port data to load from</param>
        /// <param name="outputIndex">Digital Output Port number (1-6)</param>
        private void DigitalOutputShow(ref tvPortConfiguration port, int outputIndex)
        {
            tvPortConfiguration workingPort = port;

            // These options stay freshly constructed when no stored values are found, so the time
            // fields show a new option's Time.
            tvDeviceCommandOptionOutput pulseOption = new tvDeviceCommandOptionOutput();
            tvDeviceCommandOptionOutput oscillateOption = new tvDeviceCommandOptionOutput();

            // The && stops short, so Commands[0] is only read when OnIR is 0. With 5 options,
            // pulse comes from option 3 and oscillate stays default; with 6 or more, oscillate
            // comes from option 5.
            if (((tvDeviceOutput)workingPort.Driver).OnIR == 0 && port.Commands[0].Options.Count > 4)
            {
                pulseOption = ((tvDeviceCommandOptionOutput)port.Commands[0].Options[3]);
                if (port.Commands[0].Options.Count > 5)
                {
                    oscillateOption = ((tvDeviceCommandOptionOutput)port.Commands[0].Options[5]);
                }
            }

            // Indexes 1 and 2 are digital outputs 1 and 2, 3 and 4 are relays 1 and 2, and 5 and 6
            // are the extra digital outputs 3 and 4.
            switch (outputIndex)
            {
                case 1:
                    // Digital out 1
                    txtDigitalOut1.Text = port.PortName;
                    chkDigitalOut1.Checked = port.IsEnabled;
                    
                    ucDO1Pulse.Value = pulseOption.Time;
                    ucDO1Oscillate.Value = oscillateOption.Time;

                    if (((tvDeviceOutput)workingPort.Driver).OnInvert == 1)
                    {
                        chkInvOut1.Checked = true;
                    }
                    else
                    {
                        chkInvOut1.Checked = false;
                    }
                    break;

                case 2:
                    // Digital Out 2
                    txtDigitalOut2.Text = port.PortName;
                    chkDigitalOut2.Checked = port.IsEnabled;
                    
                    ucDO2Pulse.Value = pulseOption.Time;
                    ucDO2Oscillate.Value = oscillateOption.Time;

                    if (((tvDeviceOutput)workingPort.Driver).OnInvert == 1)
                    {
                        chkInvOut2.Checked = true;
                    }
                    else
                    {
                        chkInvOut2.Checked = false;
                    }

                    if (((tvDeviceOutput)workingPort.Driver).OnIR == 1)
                    {
                        chkIR1.Checked = true;
                    }
                    else
                    {
                        chkIR1.Checked = false;
                    }

                    // btnIO1Select is enabled only when chkIR1 is checked and chkDigitalOut1 is
                    // enabled.
                    this.btnIO1Select.Enabled = this.chkIR1.Checked && this.chkDigitalOut1.Enabled;

                    break;

                case 3:
                    // Relay 1
                    txtRelay1.Text = port.PortName;
                    chkRelay1.Checked = port.IsEnabled;
                    
                    ucRelay1Pulse.Value = pulseOption.Time;
                    ucRelay1Oscillate.Value = oscillateOption.Time;

                    if (((tvDeviceOutput)workingPort.Driver).OnInvert == 1)
                    {
                        chkInvOut3.Checked = true;
                    }
                    else
                    {
                        chkInvOut3.Checked = false;
                    }

                    if (((tvDeviceOutput)workingPort.Driver).OnIR == 1)
                    {
                        chkIR2.Checked = true;
                    }
                    else
                    {
                        chkIR2.Checked = false;
                    }

                    // btnIO2Select likewise needs chkIR2 checked and chkRelay1 enabled.
                    this.btnIO2Select.Enabled = this.chkIR2.Checked && this.chkRelay1.Enabled;

                    break;

                case 4:
                    // Relay 2
                    txtRelay2.Text = port.PortName;
                    chkRelay2.Checked = port.IsEnabled;

                    ucRelay2Pulse.Value = pulseOption.Time;
                    ucRelay2Oscillate.Value = oscillateOption.Time;

                    if (((tvDeviceOutput)workingPort.Driver).OnInvert == 1)
                    {
                        chkInvOut4.Checked = true;
                    }
                    else
                    {
                        chkInvOut4.Checked = false;
                    }
                    break;

                case 5:
                    // Extra Digital Out 1
                    txtDigitalOut3.Text = port.PortName;
                    chkDigitalOut3.Checked = port.IsEnabled;

                    // Outputs 5 and 6 show only the pulse time; no oscillate value is displayed
                    // for them.
                    ucDO3Pulse.Value = pulseOption.Time;

                    if (((tvDeviceOutput)workingPort.Driver).OnInvert == 1)
                    {
                        chkInvOut5.Checked = true;
                    }
                    else
                    {
                        chkInvOut5.Checked = false;
                    }
                    break;

                case 6:
                    // Extra Digital Out 2
                    txtDigitalOut4.Text = port.PortName;
                    chkDigitalOut4.Checked = port.IsEnabled;

                    ucDO4Pulse.Value = pulseOption.Time;

                    if (((tvDeviceOutput)workingPort.Driver).OnInvert == 1)
                    {
                        chkInvOut6.Checked = true;
                    }
                    else
                    {
                        chkInvOut6.Checked = false;
                    }
                    break;
            }
        }

        #endregion
    }
}
