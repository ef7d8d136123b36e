/*
 * Handles the port-related events of the hardware information wizard control. Users pick device
 * drivers for serial ports 4–6 and three IP driver ports, switch each port between the default
 * driver and a chosen one, and view a driver's notes. A numbered select handler opens
 * frmDriverWizard and stores the result in a field. If the result is not null, the handler passes
 * it to that port's configuration object, updates the port's text box, calls FormControlsShow and
 * then raises OnPortChanged. The checkbox handlers clear the port's driver file name in
 * _settings.PlatformConfiguration when unchecked, and raise OnPortChanged only once _infoLoaded is
 * set. The tab handlers refresh the status or external-control views when their pages are shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using mineTix.Common.Driver;
using mineTix.Common.MonitorConfiguration;

namespace mineTix.Common.WinControls
{
    public partial class ucWizardHardwareInformation : UserControl
    {
        /// <summary>
        /// Unlike the numbered serial handlers, this one only stores the wizard's result in the
        /// shared secondarySerialDevice field. It updates no port configuration or text box and
        /// raises no change notification, and the next numbered serial selection overwrites that
        /// field.
        /// </summary>
        private void btnNetSelect_Click(object sender, EventArgs e)
        {
            frmDriverWizard driverWiz = new frmDriverWizard();
            secondarySerialDevice = driverWiz.SelectDriver(_pathDrivers, ".tvd");
        }

        private void cboTekBus_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnTekBusLoad_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// SelectedIndexChanged does not fire when focus returns to the tab control without a page
        /// change, so this Enter handler refreshes the status page when it is already the visible,
        /// selected page.
        /// </summary>
        private void tabcontrol_Enter(object sender, EventArgs e)
        {
            if ((tabcontrol.Visible == true) && (tabcontrol.SelectedTab == tabPageStatusCtrl))
            {
                // Passing by ref lets ShowStatusPortConfiguration assign a new object to
                // _statusConfiguration as well as read it.
                this.ShowStatusPortConfiguration(ref _statusConfiguration);
            }
        }

        private void tabcontrol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pages are looked up by their Name key here, while the Enter handler compares against
            // the field directly; both refer to the same status page only if its Name is
            // "tabPageStatusCtrl".
            if (tabcontrol.SelectedTab == tabcontrol.TabPages["tabPageStatusCtrl"])
            {
                this.ShowStatusPortConfiguration(ref _statusConfiguration);
            }
            if (tabcontrol.SelectedTab == tabcontrol.TabPages["tabPageTekEzLink"])
            {
                // The external-control view receives the whole port list from the platform
                // configuration, not just the port edited on this page.
                this.ExtControlShow(this._settings.PlatformConfiguration.Ports);
            }
        }

        public void SelectTab(string tabName)
        {
            // Assigning a different page raises SelectedIndexChanged, so selecting the status or
            // external-control page this way also runs the refresh logic above.
            this.tabcontrol.SelectedTab = tabcontrol.TabPages[tabName];
        }

        #region Serial Port 4 Configuration

        //
        // Update the Configuration for Serial Port 4
        //
        private void buttonSerialSelect4_Click(object sender, EventArgs e)
        {
            //
            // Select a driver for the 4th serial port
            //
            frmDriverWizard driverWiz = new frmDriverWizard();
            // This writes the same secondarySerialDevice field that ports 5 and 6 use, so it holds
            // only the most recent serial selection. A null result leaves serialConfiguration4
            // unchanged and just disables the notes button.
            secondarySerialDevice = driverWiz.SelectDriver(_pathDrivers, ".tvd");

            if (secondarySerialDevice != null)
            {
                // The driver is attached first, and then PortName is set to the manufacturer
                // string. The text box shows manufacturer and model joined by one space; for
                // example, manufacturer "A" and model "B" display as "A B".
                serialConfiguration4.SetDriver(secondarySerialDevice);
                serialConfiguration4.PortName = secondarySerialDevice.Manufacturer;

                this.txtSerial4.Text = secondarySerialDevice.Manufacturer + " " + secondarySerialDevice.SelectedModel;
                this.txtSerial4.ReadOnly = false;
                this.btnSerial4Notes.Enabled = true;
                // The form layout is refreshed before OnPortChanged is raised, so handlers of that
                // event run after the controls already reflect the new driver.
                FormControlsShow();
                this.OnPortChanged();
            }
            else
            {
                this.btnSerial4Notes.Enabled = false;
            }

            driverWiz = null;
        }
        private void chkSerial4_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking reverts the port to the default driver text and locks both the text box
            // and the select button. Configuration port numbers are one higher than the UI numbers
            // here: serial 4 is looked up as port 5, serial 5 as 6 and serial 6 as 7.
            if (this.chkSerial4.Checked != true)
            {
                //
                // Set to STANDARD Driver and prevent changes to Driver Port
                //
                this.txtSerial4.Text = _defaultDriver;
                this.txtSerial4.ReadOnly = true;
                this.buttonSerialSelect4.Enabled = false;

                int index = _settings.PlatformConfiguration.FindPort(5, false);
                // The stored driver file name is cleared only when ModelNumber is at least 4 and
                // FindPort found the port; an index of -1 means no match. serialConfiguration4
                // keeps its driver object either way.
                if ((_settings.ModelNumber >= 4) && (index != -1))
                {
                    _settings.PlatformConfiguration.PortConfigurations[index].DeviceDriverFileName = "";
                }
            }
            else
            {
                //
                // Allow changing port driver selection
                //
                this.txtSerial4.ReadOnly = false;
                this.buttonSerialSelect4.Enabled = true;
            }
            FormControlsShow();

            // While _infoLoaded is false, for example as checkboxes are set during loading,
            // toggling updates the controls but raises no port change.
            if (_infoLoaded)
            {
                this.OnPortChanged();
            }
        }
        private void btnSerial4Notes_Click(object sender, EventArgs e)
        {
            // Notes appear only once a driver is attached. The text is the driver's notes, a blank
            // line, then the driver file name. The window is shown modelessly, so each click opens
            // another window.
            if (serialConfiguration4.Driver != null)
            {
                frmHardwareInformationNotes drvNote = new frmHardwareInformationNotes();
                String driverNote = serialConfiguration4.Driver.DeviceNotes + "\r\n\r\n" +
                                    serialConfiguration4.DeviceDriverFileName;
                drvNote.DriverNotes(driverNote, serialConfiguration4.Driver.Manufacturer, serialConfiguration4.Driver.DriverName);
                drvNote.Show();
            }
        }
        #endregion

        #region Serial Port 5 Configuration


        /// <summary>
        /// Same flow as port 4, but the result goes to serialConfiguration5 and its controls, again
        /// through the shared secondarySerialDevice field.
        /// </summary>
        private void buttonSerialSelect5_Click(object sender, EventArgs e)
        {
            //
            // Select a driver for the 5th serial port
            //
            frmDriverWizard driverWiz = new frmDriverWizard();
            secondarySerialDevice = driverWiz.SelectDriver(_pathDrivers, ".tvd");

            if (secondarySerialDevice != null)
            {
                serialConfiguration5.SetDriver(secondarySerialDevice);
                serialConfiguration5.PortName = secondarySerialDevice.Manufacturer;

                this.txtSerial5.Text = secondarySerialDevice.Manufacturer + " " + secondarySerialDevice.SelectedModel;
                this.txtSerial5.ReadOnly = false;
                this.btnSerial5Notes.Enabled = true;
                FormControlsShow();
                this.OnPortChanged();
            }
            else
            {
                this.btnSerial5Notes.Enabled = false;
            }

            driverWiz = null;
        }
        private void chkSerial5_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkSerial5.Checked != true)
            {
                //
                // Set to STANDARD Driver and prevent changes to Driver Port
                //
                this.txtSerial5.Text = _defaultDriver;
                this.txtSerial5.ReadOnly = true;
                this.buttonSerialSelect5.Enabled = false;

                // Serial port 5 corresponds to configuration port 6.
                int index = _settings.PlatformConfiguration.FindPort(6, false);
                if ((_settings.ModelNumber >= 4) && (index != -1))
                {
                    _settings.PlatformConfiguration.PortConfigurations[index].DeviceDriverFileName = "";
                }
            }
            else
            {
                //
                // Allow changing port driver selection
                //
                this.txtSerial5.ReadOnly = false;
                this.buttonSerialSelect5.Enabled = true;
            }

            FormControlsShow();
            
            if (_infoLoaded)
            {
                this.OnPortChanged();
            }
        }
        /// <summary>
        /// Builds the same note text as port 4 from serialConfiguration5; nothing opens while no
        /// driver is attached.
        /// </summary>
        private void btnSerial5Notes_Click(object sender, EventArgs e)
        {
            if (serialConfiguration5.Driver != null)
            {
                frmHardwareInformationNotes drvNote = new frmHardwareInformationNotes();
                String driverNote = serialConfiguration5.Driver.DeviceNotes + "\r\n\r\n" +
                                    serialConfiguration5.DeviceDriverFileName;
                drvNote.DriverNotes(driverNote, serialConfiguration5.Driver.Manufacturer, serialConfiguration5.Driver.DriverName);
                drvNote.Show();
            }
        }
        #endregion

        #region Serial Port 6 Configuration

        /// <summary>
        /// Same flow as ports 4 and 5, storing the result in serialConfiguration6 and its controls.
        /// </summary>
        private void buttonSerialSelect6_Click(object sender, EventArgs e)
        {
            //
            // Select a driver for the 6th serial port
            //
            frmDriverWizard driverWiz = new frmDriverWizard();
            secondarySerialDevice = driverWiz.SelectDriver(_pathDrivers, ".tvd");

            if (secondarySerialDevice != null)
            {
                serialConfiguration6.SetDriver(secondarySerialDevice);
                serialConfiguration6.PortName = secondarySerialDevice.Manufacturer;

                this.txtSerial6.Text = secondarySerialDevice.Manufacturer + " " + secondarySerialDevice.SelectedModel;
                this.txtSerial6.ReadOnly = false;
                this.btnSerial6Notes.Enabled = true;
                FormControlsShow();
                this.OnPortChanged();

            }
            else
            {
                this.btnSerial6Notes.Enabled = false;
            }

            driverWiz = null;
        }
        private void chkSerial6_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkSerial6.Checked != true)
            {
                //
                // Set to STANDARD Driver and prevent changes to Driver Port
                //
                this.txtSerial6.Text = _defaultDriver;
                this.txtSerial6.ReadOnly = true;
                this.buttonSerialSelect6.Enabled = false;

                // Serial port 6 corresponds to configuration port 7.
                int index = _settings.PlatformConfiguration.FindPort(7, false);
                if ((_settings.ModelNumber >= 4) && (index != -1))
                {
                    _settings.PlatformConfiguration.PortConfigurations[index].DeviceDriverFileName = "";
                }
            }
            else
            {
                //
                // Allow changing port driver selection
                //
                this.txtSerial6.ReadOnly = false;
                this.buttonSerialSelect6.Enabled = true;
            }
            FormControlsShow();

            if (_infoLoaded)
            {
                this.OnPortChanged();
            }
        }
        /// <summary>
        /// Builds the same note text as the other serial ports from serialConfiguration6.
        /// </summary>
        private void btnSerial6Notes_Click(object sender, EventArgs e)
        {
            if (serialConfiguration6.Driver != null)
            {
                frmHardwareInformationNotes drvNote = new frmHardwareInformationNotes();
                String driverNote = serialConfiguration6.Driver.DeviceNotes + "\r\n\r\n" +
                                    serialConfiguration6.DeviceDriverFileName;
                drvNote.DriverNotes(driverNote, serialConfiguration6.Driver.Manufacturer, serialConfiguration6.Driver.DriverName);
                drvNote.Show();
            }
        }
        #endregion

        #region tvIP Port 1 Configuration

        /// <summary>
        /// IP drivers come from SelectIPDriver with a ".json" filter rather than ".tvd". Each IP
        /// port keeps its own device field, so the three IP selections do not overwrite each other.
        /// </summary>
        private void btnIPSelect1_Click(object sender, EventArgs e)
        {
            //
            // Select a driver for the #1 ip driver  port
            //
            frmDriverWizard driverWiz = new frmDriverWizard();
            ipDevice1 = driverWiz.SelectIPDriver(_pathDrivers, ".json");

            // On a null result nothing changes. Unlike the serial handlers, this one leaves
            // ReadOnly and the notes button as they are, because the checkbox handler controls
            // those.
            if (ipDevice1 != null)
            {
                ipConfiguration1.SetDriver(ipDevice1);
                ipConfiguration1.PortName = ipDevice1.Manufacturer;

                this.txtIPDriverName1.Text = ipDevice1.Manufacturer + " " + ipDevice1.SelectedModel;
                FormControlsShow();
                this.OnPortChanged();
            }

            driverWiz = null;
        }
        /// <summary>
        /// Unchecking writes the default driver into the name text box but makes txtDriverIP1
        /// read-only, and it disables both the select and notes buttons. Unlike the serial
        /// checkboxes, it does not call FormControlsShow.
        /// </summary>
        private void chkIPDev1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkIPDev1.Checked != true)
            {
                //
                // Set to STANDARD Driver and prevent changes to Driver Port
                //
                this.txtIPDriverName1.Text = _defaultDriver;
                this.txtDriverIP1.ReadOnly = true;
                this.btnIPSelect1.Enabled = false;
                this.btnIPNotes1.Enabled = false;

                // IP port 1 is looked up as configuration port 79. The clearing is guarded by the
                // same ModelNumber and index checks as the serial ports.
                int index = _settings.PlatformConfiguration.FindPort(79, false);
                if ((_settings.ModelNumber >= 4) && (index != -1))
                {
                    _settings.PlatformConfiguration.PortConfigurations[index].DeviceDriverFileName = "";
                }
            }
            else
            {
                //
                // Allow changing port driver selection
                //
                this.txtDriverIP1.ReadOnly = false;
                this.btnIPSelect1.Enabled = true;
                this.btnIPNotes1.Enabled = true;
            }

            // As with the serial ports, the change is raised only after loading has finished.
            if (_infoLoaded)
            {
                this.OnPortChanged();
            }
        }

        /// <summary>
        /// The note text has the same layout as the serial ports: the driver's notes, a blank line,
        /// then the driver file name.
        /// </summary>
        private void btnIPNotes1_Click(object sender, EventArgs e)
        {
            if (ipConfiguration1.Driver != null)
            {
                frmHardwareInformationNotes drvNote = new frmHardwareInformationNotes();
                String driverNote = ipConfiguration1.Driver.DeviceNotes + "\r\n\r\n" +
                                    ipConfiguration1.DeviceDriverFileName;
                drvNote.DriverNotes(driverNote, ipConfiguration1.Driver.Manufacturer, ipConfiguration1.Driver.DriverName);
                drvNote.Show();
            }
        }
        #endregion

        #region tvIP Port 2 Configuration

        /// <summary>
        /// Same flow as IP port 1, storing the result in ipDevice2 and ipConfiguration2.
        /// </summary>
        private void btnIPSelect2_Click(object sender, EventArgs e)
        {
            //
            // Select a driver for the #2 ip driver port
            //
            frmDriverWizard driverWiz = new frmDriverWizard();
            ipDevice2 = driverWiz.SelectIPDriver(_pathDrivers, ".json");

            if (ipDevice2 != null)
            {
                ipConfiguration2.SetDriver(ipDevice2);
                ipConfiguration2.PortName = ipDevice2.Manufacturer;

                this.txtIPDriverName2.Text = ipDevice2.Manufacturer + " " + ipDevice2.SelectedModel;
                FormControlsShow();
                this.OnPortChanged();
            }

            driverWiz = null;
        }
        private void chkIPDev2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkIPDev2.Checked != true)
            {
                //
                // Set to STANDARD Driver and prevent changes to Driver Port
                //
                this.txtIPDriverName2.Text = _defaultDriver;
                this.txtDriverIP2.ReadOnly = true;
                this.btnIPSelect2.Enabled = false;
                this.btnIPNotes2.Enabled = false;

                // IP port 2 is looked up as configuration port 80.
                int index = _settings.PlatformConfiguration.FindPort(80, false);
                if ((_settings.ModelNumber >= 4) && (index != -1))
                {
                    _settings.PlatformConfiguration.PortConfigurations[index].DeviceDriverFileName = "";
                }
            }
            else
            {
                //
                // Allow changing port driver selection
                //
                this.txtDriverIP2.ReadOnly = false;
                this.btnIPSelect2.Enabled = true;
                this.btnIPNotes2.Enabled = true;
            }

            if (_infoLoaded)
            {
                this.OnPortChanged();
            }
        }
        /// <summary>
        /// Shows the notes for ipConfiguration2 when it has a driver; otherwise the click has no
        /// effect.
        /// </summary>
        private void btnIPNotes2_Click(object sender, EventArgs e)
        {
            if (ipConfiguration2.Driver != null)
            {
                frmHardwareInformationNotes drvNote = new frmHardwareInformationNotes();
                String driverNote = ipConfiguration2.Driver.DeviceNotes + "\r\n\r\n" +
                                    ipConfiguration2.DeviceDriverFileName;
                drvNote.DriverNotes(driverNote, ipConfiguration2.Driver.Manufacturer, ipConfiguration2.Driver.DriverName);
                drvNote.Show();
            }

        }
        #endregion

        #region tvIP Port 3 Configuration

        /// <summary>
        /// Same flow as IP ports 1 and 2, storing the result in ipDevice3 and ipConfiguration3.
        /// </summary>
        private void btnIPSelect3_Click(object sender, EventArgs e)
        {
            //
            // Select a driver for the #3 ip driver port
            //
            frmDriverWizard driverWiz = new frmDriverWizard();
            ipDevice3 = driverWiz.SelectIPDriver(_pathDrivers, ".json");

            if (ipDevice3 != null)
            {
                ipConfiguration3.SetDriver(ipDevice3);
                ipConfiguration3.PortName = ipDevice3.Manufacturer;

                this.txtIPDriverName3.Text = ipDevice3.Manufacturer + " " + ipDevice3.SelectedModel;
                FormControlsShow();
                this.OnPortChanged();
            }

            driverWiz = null;
        }
        private void chkIPDev3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkIPDev3.Checked != true)
            {
                //
                // Set to STANDARD Driver and prevent changes to Driver Port
                //
                this.txtIPDriverName3.Text = _defaultDriver;
                this.txtDriverIP3.ReadOnly = true;
                this.btnIPSelect3.Enabled = false;
                this.btnIPNotes3.Enabled = false;

                // IP port 3 is looked up as configuration port 81.
                int index = _settings.PlatformConfiguration.FindPort(81, false);
                if ((_settings.ModelNumber >= 4) && (index != -1))
                {
                    _settings.PlatformConfiguration.PortConfigurations[index].DeviceDriverFileName = "";
                }
            }
            else
            {
                //
                // Allow changing port driver selection
                //
                this.txtDriverIP3.ReadOnly = false;
                this.btnIPSelect3.Enabled = true;
                this.btnIPNotes3.Enabled = true;
            }

            if (_infoLoaded)
            {
                this.OnPortChanged();
            }
        }
        /// <summary>
        /// Shows the notes for ipConfiguration3 when it has a driver; otherwise the click has no
        /// effect.
        /// </summary>
        private void btnIPNotes3_Click(object sender, EventArgs e)
        {
            if (ipConfiguration3.Driver != null)
            {
                frmHardwareInformationNotes drvNote = new frmHardwareInformationNotes();
                String driverNote = ipConfiguration3.Driver.DeviceNotes + "\r\n\r\n" +
                                    ipConfiguration3.DeviceDriverFileName;
                drvNote.DriverNotes(driverNote, ipConfiguration3.Driver.Manufacturer, ipConfiguration3.Driver.DriverName);
                drvNote.Show();
            }
        }
        #endregion

        /// <summary>
        /// The components container is disposed only on an explicit Dispose call (disposing true)
        /// and only if it exists. The base call runs in every case, so the control's own handle and
        /// child controls are released too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
