/*
 * Copies the hardware page's output settings between its controls and the port configurations, and
 * keeps the controls' read-only and enabled states in step with their checkboxes.
 * DigitalOuputUpdate writes one output's checkbox, name, pulse and oscillate values and flags into
 * a port, creating the port's driver first if it has none. FormControlsShow derives which fields
 * and buttons can be used from the checkboxes and the serial configurations. Clearing an IR
 * checkbox resets the driver of port 29 or 26, and a model change reloads the page through
 * ModelUpdate and MonitorShow before OnPortChanged is raised.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using mineTix.Common.Driver;
using mineTix.Common;
using mineTix.Common.MonitorConfiguration;


namespace mineTix.Common.WinControls
{
	public partial class ucWizardHardwareInformation : System.Windows.Forms.UserControl
	{

        /// <summary>
        /// outputIndex picks the set of controls to read: 1 and 2 are digital outputs 1 and 2, 3
        /// and 4 are relays 1 and 2, and 5 and 6 are digital outputs 3 and 4. Any other value only
        /// creates a missing driver and changes nothing else on the port.
        /// </summary>
        private void DigitalOuputUpdate(ref tvPortConfiguration port, int outputIndex)
        {
            tvPortConfiguration action = port;
            // A port without a driver gets a new output driver built from its number and the
            // current _modelNumber, and it keeps its name. action is then read again so that its
            // Driver is the one just set, because each case below casts it to tvDeviceOutput.
            if ((action.Driver == null))
            {
                port.SetDriver(new tvDeviceOutput((port).PortNumber, _modelNumber
                ), (port).PortName);
                action = port;
            }
            // The three options start as new objects that the port does not hold. They are swapped
            // for the port's own option entries 4, 3 and 5 only when the test below passes;
            // otherwise the Time values set in the switch do not reach the port.
            tvDeviceCommandOptionOutput cmdOptOn = new tvDeviceCommandOptionOutput();
            tvDeviceCommandOptionOutput cmdOptOff = new tvDeviceCommandOptionOutput();
            tvDeviceCommandOptionOutput cmdOptOscillate = new tvDeviceCommandOptionOutput();
            // OnIR is read here, before cases 2 and 3 write it. A change to chkIR1 or chkIR2
            // therefore decides which options are used only from the next call on.
            if ((((tvDeviceOutput)action.Driver).OnIR == 0 
                        && ((System.Collections.CollectionBase)(port.Commands[0].Options)).Count >= 6))
            {
                // Index 5 is read just below, so Options needs at least six entries here.
                cmdOptOn = (tvDeviceCommandOptionOutput)port.Commands[0].Options[4];
                cmdOptOff = (tvDeviceCommandOptionOutput)port.Commands[0].Options[3];
                cmdOptOscillate = (tvDeviceCommandOptionOutput)port.Commands[0].Options[5];

            }

            switch (outputIndex)
            {
                case 1:
                    {
                        port.IsEnabled = chkDigitalOut1.Checked;
                        port.PortName = txtDigitalOut1.Text;
                        // On and off share one pulse value, so a pulse of 500 goes into both
                        // option 4 and option 3.
                        cmdOptOn.Time = ucDO1Pulse.Value;
                        cmdOptOff.Time = ucDO1Pulse.Value;
                        cmdOptOscillate.Time = ucDO1Oscillate.Value;
                        ((tvDeviceOutput)action.Driver).OnInvert = chkInvOut1.Checked ? (byte)1 : (byte)0;
                        ((tvDeviceOutput)action.Driver).ModelNumber = _modelNumber; ;

                        break;
                    }
                case 2:
                    {
                        port.IsEnabled = chkDigitalOut2.Checked;
                        port.PortName = txtDigitalOut2.Text;
                        cmdOptOn.Time = ucDO2Pulse.Value;
                        cmdOptOff.Time = ucDO2Pulse.Value;
                        cmdOptOscillate.Time = ucDO2Oscillate.Value;
                        ((tvDeviceOutput)action.Driver).OnInvert = chkInvOut2.Checked ? (byte)1 : (byte)0;
                        ((tvDeviceOutput)action.Driver).OnIR = chkIR1.Checked ? (byte)1 : (byte)0;
                        ((tvDeviceOutput)action.Driver).ModelNumber = _modelNumber; ;
                        // A disabled output 2 also loses its driver name, as relay 1 does in case
                        // 3. The other cases keep the name.
                        if (!port.IsEnabled)
                            ((tvDeviceOutput)action.Driver).DriverName = String.Empty;
                        break;
                    }
                case 3:
                    {
                        port.IsEnabled = chkRelay1.Checked;
                        port.PortName = txtRelay1.Text;
                        cmdOptOn.Time = ucRelay1Pulse.Value;
                        cmdOptOff.Time = ucRelay1Pulse.Value;
                        cmdOptOscillate.Time = ucRelay1Oscillate.Value;
                        ((tvDeviceOutput)action.Driver).OnInvert = chkInvOut3.Checked ? (byte)1 : (byte)0;
                        ((tvDeviceOutput)action.Driver).OnIR = chkIR2.Checked ? (byte)1 : (byte)0;
                        ((tvDeviceOutput)action.Driver).ModelNumber = _modelNumber; ;
                        if (!port.IsEnabled)
                            ((tvDeviceOutput)action.Driver).DriverName = String.Empty;
                        break;
                    }
                case 4:
                    {
                        port.IsEnabled = chkRelay2.Checked;
                        port.PortName = txtRelay2.Text;
                        cmdOptOn.Time = ucRelay2Pulse.Value;
                        cmdOptOff.Time = ucRelay2Pulse.Value;
                        cmdOptOscillate.Time = ucRelay2Oscillate.Value;
                        ((tvDeviceOutput)action.Driver).OnInvert = chkInvOut4.Checked ? (byte)1 : (byte)0;
                        ((tvDeviceOutput)action.Driver).ModelNumber = _modelNumber; ;
                        break;
                    }
                case 5:
                    {
                        port.IsEnabled = chkDigitalOut3.Checked;
                        port.PortName = txtDigitalOut3.Text;
                        // Outputs 3 and 4 have no oscillate control, so the oscillate time stays
                        // as stored. Like cases 1 and 4, these cases leave OnIR untouched.
                        cmdOptOn.Time = ucDO3Pulse.Value;
                        cmdOptOff.Time = ucDO3Pulse.Value;
                        ((tvDeviceOutput)action.Driver).OnInvert = chkInvOut5.Checked ? (byte)1 : (byte)0;
                        ((tvDeviceOutput)action.Driver).ModelNumber = _modelNumber; ;
                        break;
                    }
                case 6:
                    {
                        port.IsEnabled = chkDigitalOut4.Checked;
                        port.PortName = txtDigitalOut4.Text;
                        cmdOptOn.Time = ucDO4Pulse.Value;
                        cmdOptOff.Time = ucDO4Pulse.Value;
                        ((tvDeviceOutput)action.Driver).OnInvert = chkInvOut6.Checked ? (byte)1 : (byte)0;
                        ((tvDeviceOutput)action.Driver).ModelNumber = _modelNumber; ;
                        break;
                    }
             }
        }

        /// <summary>
        /// Recomputes, from the current checkbox states, which fields and buttons can be used. It
        /// also clears any dependent checkbox whose parent checkbox is off.
        /// </summary>
        private void FormControlsShow()
        {
            txtSerial1.ReadOnly = !chkSerial1.Checked;
            btnSerialSelect.Enabled = chkSerial1.Checked;
            // The second serial port's fields change only when the model at index 0 is not
            // selected. At index 0 they keep whatever state they had.
            if (cboModel.SelectedIndex > 0)
            {
                txtSerial2.ReadOnly = !chkSerial2.Checked;
                buttonSerialSelect2.Enabled = chkSerial2.Checked;
            }

            // A notes button is enabled only when its serial configuration exists, has a driver,
            // and its checkbox is checked. A null configuration or a null driver disables the
            // button whatever the checkbox shows.
            if ((serialConfiguration1 != null
                        && serialConfiguration1.Driver != null))
            {
                btnSerialNotes.Enabled = chkSerial1.Checked;
            }
            else
            {
                btnSerialNotes.Enabled = false;
            }
            if ((serialConfiguration2 != null
                        && serialConfiguration2.Driver != null))
            {
                btnSerial2Notes.Enabled = chkSerial2.Checked;
            }
            else
            {
                btnSerial2Notes.Enabled = false;
            }
            if ((serialConfiguration3 != null
                        && serialConfiguration3.Driver != null))
            {
                btnSerial3Notes.Enabled = chkSerial3.Checked;
            }
            else
            {
                btnSerial3Notes.Enabled = false;
            }
            if ((serialConfiguration4 != null
                        && serialConfiguration4.Driver != null))
            {
                btnSerial4Notes.Enabled = chkSerial4.Checked;
            }
            else
            {
                btnSerial4Notes.Enabled = false;
            }
             if ((serialConfiguration5 != null
                        && serialConfiguration5.Driver != null))
             {
                 btnSerial5Notes.Enabled = chkSerial5.Checked;
             }
             else
             {
                 btnSerial5Notes.Enabled = false;
             }

             if ((serialConfiguration6 != null
                         && serialConfiguration6.Driver != null))
             {
                 btnSerial6Notes.Enabled = chkSerial6.Checked;
             }
             else
             {
                 btnSerial6Notes.Enabled = false;
             }


            // Each name box and time field is read-only while its checkbox is clear. Digital
            // outputs 3 and 4 get no such update here.
            txtDigitalIn1.ReadOnly = !chkIn1.Checked;
			txtDigitalIn2.ReadOnly = !chkIn2.Checked;
			txtDigitalIn3.ReadOnly = !chkIn3.Checked;
			txtDigitalIn4.ReadOnly = !chkIn4.Checked;
			txtDigitalOut1.ReadOnly = !chkDigitalOut1.Checked;
			ucDO1Pulse.ReadOnly = !chkDigitalOut1.Checked;
			ucDO1Oscillate.ReadOnly = !chkDigitalOut1.Checked;
			txtDigitalOut2.ReadOnly = !chkDigitalOut2.Checked;
			// The IO select buttons follow the IR checkboxes, not the output checkboxes.
			// chkIR1_CheckedChanged and chkIR2_CheckedChanged set them the same way.
			btnIO1Select.Enabled = chkIR1.Checked;
			ucDO2Pulse.ReadOnly = !chkDigitalOut2.Checked;
			ucDO2Oscillate.ReadOnly = !chkDigitalOut2.Checked;
			btnIO2Select.Enabled = chkIR2.Checked;
			txtRelay1.ReadOnly = !chkRelay1.Checked;
			ucRelay1Pulse.ReadOnly = !chkRelay1.Checked;
			ucRelay1Oscillate.ReadOnly = !chkRelay1.Checked;
			txtRelay2.ReadOnly = !chkRelay2.Checked;
			ucRelay2Pulse.ReadOnly = !chkRelay2.Checked;
			ucRelay2Oscillate.ReadOnly = !chkRelay2.Checked;

			// Dependent checkboxes are cleared before the Enabled lines below disable them, so a
			// turned-off input or output is left without an invert, pulse or IR flag. Setting
			// Checked from code raises CheckedChanged whenever the value actually changes.
			if (!chkIn1.Checked)
				chkInv1.Checked = false;
			if (!chkIn2.Checked)
				chkInv2.Checked = false;
			if (!chkIn3.Checked)
				chkInv3.Checked = false;
			if (!chkIn4.Checked)
				chkInv4.Checked = false;

			if (!chkDigitalOut1.Checked)
				chk1Pulse.Checked = false;
			if (!chkDigitalOut2.Checked)
			{
				chkIR1.Checked = false;
				chkInvOut2.Checked = false;
				chk2Pulse.Checked = false;
			}
			if (!chkRelay1.Checked)
			{
				chkIR2.Checked = false;
				chkInvOut3.Checked = false;
				chk3Pulse.Checked = false;
			}


			chkInv1.Enabled = chkIn1.Checked;
			chkInv2.Enabled = chkIn2.Checked;
			chkInv3.Enabled = chkIn3.Checked;
			chkInv4.Enabled = chkIn4.Checked;

			chk1Pulse.Enabled = chkDigitalOut1.Checked;
			chkIR1.Enabled = chkDigitalOut2.Checked;
			chkInvOut2.Enabled = chkDigitalOut2.Checked;
			chk2Pulse.Enabled = chkDigitalOut2.Checked;
			chkIR2.Enabled = chkRelay1.Checked;
			chkInvOut3.Enabled = chkRelay1.Checked;
			chk3Pulse.Enabled = chkRelay1.Checked;

        }

        /// <summary>
        /// Builds the external control form over _monitorSettings and _settings, passing both by
        /// ref, and shows it for the platform's port list.
        /// </summary>
        private void btnControl_Click(System.Object sender, System.EventArgs e)
		{
            var _with1 = new frmExternalControl(ref _monitorSettings, ref _settings);

            _with1.ExtControlShow(_settings.PlatformConfiguration.Ports);



        }

        /// <summary>
        /// A model picked by the user is taken into the settings and the page is shown again for
        /// it. While MonitorShow selects the model itself, _infoLoaded is false and nothing runs.
        /// </summary>
        private void cboModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_infoLoaded)
                return;
            ModelUpdate(ref _settings);
            MonitorShow(ref _monitorSettings, ref _settings);
            // OnPortChanged is raised only after both the settings and the page have been updated
            // for the new model.
            OnPortChanged();
        }

	
		/// <summary>
		/// Unchecking IR for digital output 2 gives port 29 a fresh output driver and clears that
		/// output's name box. When FindPort returns a negative index, the reset is skipped and only
		/// the button state changes.
		/// </summary>
		private void chkIR1_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			btnIO1Select.Enabled = chkIR1.Checked;

			if (!chkIR1.Checked)
			{
				tvDeviceCommandOutput OutputState = new tvDeviceCommandOutput("State", 29);
				int iPort = _settings.PlatformConfiguration.FindPort(29, false);
				if (iPort >= 0)
				{
					_settings.PlatformConfiguration.PortConfigurations[iPort].SetDriver(new tvDeviceOutput(29, 3));
					txtDigitalOut2.Text = String.Empty;
				}
			}
		}

		/// <summary>
		/// Works like chkIR1_CheckedChanged, but for relay 1: it resets port 26 and clears
		/// txtRelay1.
		/// </summary>
		private void chkIR2_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			btnIO2Select.Enabled = chkIR2.Checked;

			if (!chkIR2.Checked)
			{
				tvDeviceCommandOutput OutputState = new tvDeviceCommandOutput("State", 26);
				int iPort = _settings.PlatformConfiguration.FindPort(26, false);
				if (iPort >= 0)
				{
					_settings.PlatformConfiguration.PortConfigurations[iPort].SetDriver(new tvDeviceOutput(26, 3));
					txtRelay1.Text = String.Empty;
				}
			}
		}




	}
}
