using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using mineTix.Common.Driver;
using mineTix.Common.DataService;

namespace mineTix.Common.WinControls
{
	public class ucDeviceHeader : UserControl
	{
		#region Member Variables

		private bool _validNewDevice;

		tvSerialManufacturerCollection _serialManufacturers = new tvSerialManufacturerCollection();

        private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtVersion;
		private System.Windows.Forms.Label lblManufacturer;
        private System.Windows.Forms.Label lblModels;
		private System.Windows.Forms.Label lblDeviceType;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblDriverType;
		private System.Windows.Forms.ComboBox cboPortType;
		private System.Windows.Forms.ContextMenu cmModels;
		private System.Windows.Forms.MenuItem mnuModelsAdd;
		private System.Windows.Forms.MenuItem mnuModelsEdit;
		private System.Windows.Forms.MenuItem mnuModelsRemove;
		private System.Windows.Forms.MenuItem mnuModelsSpace1;
		private System.Windows.Forms.MenuItem mnuModelsMoveUp;
		private System.Windows.Forms.MenuItem mnuModelsMoveDown;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ComboBox cboDeviceType;
		private System.Windows.Forms.TextBox txtDriverName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtManufacturer;
		private System.Windows.Forms.ComboBox cboSerialManufacturer;
		private System.Windows.Forms.TextBox txtROM;
		private System.Windows.Forms.Label label3;
		#endregion

		int _dataSourceSelector = 1;

		public ucDeviceHeader()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

		#region Common Properties - Device Types, Serial Manufacturers, Drivers

		public bool ValidNewDevice
		{
			get { return _validNewDevice; }
		}

		public tvDeviceType DeviceType
		{
			get 
			{
				tvDeviceType result = tvDeviceType.Projector;
				if (cboDeviceType.SelectedItem != null)
					result = (tvDeviceType)cboDeviceType.SelectedItem;
				return result;
			}
		}

		public int SerialManufacturer
		{
			get { return ((tvSerialManufacturer)cboSerialManufacturer.SelectedItem).SerialManufacturerNumber; }
		}

		public string Manufacturer
		{
			get { return txtManufacturer.Text; }
		}

		public string DriverName
		{
			get { return txtDriverName.Text; }
		}

		public string ModelNumber
		{
			get { return ModelsGet(); }
		}

		public string Version
		{
			get { return txtVersion.Text; }
		}

		public string Description
		{
			get { return txtDescription.Text; }
		}

		public void DeviceHeaderShow(int dataSourceSelector, ref IDeviceDriver device)
		{
			_dataSourceSelector = dataSourceSelector;

			SetDeviceTypeList(device.PortType);
			DeviceTypeSet((tvDeviceType)device.DeviceType);

			switch (device.PortType)
			{
				case tvPortType.Serial:
					cboPortType.SelectedIndex = 0;
					tvDeviceSerial theSerial = (tvDeviceSerial)device;
					SetSerialManufacturerList(device.PortType, theSerial.SerialManufacturerID);
					break;
				case tvPortType.DigitalInput:
					cboPortType.SelectedIndex = 1;
					SetSerialManufacturerList(device.PortType, 0);
					break;
				case tvPortType.DigitalOutput:
					cboPortType.SelectedIndex = 2;
					SetSerialManufacturerList(device.PortType, 0);
					break;
				case tvPortType.Platform:
					cboPortType.SelectedIndex = 3;
					SetSerialManufacturerList(device.PortType, 0);
					break;
				default:
					break;
			}
			txtManufacturer.Text = device.Manufacturer;
			txtDriverName.Text = device.DriverName;
			ModelsSet(device.Models);
			txtROM.Text = device.ROM;
			txtDescription.Text = device.Description;
			txtVersion.Text = device.Version;
		}

		/// <summary>
		/// Copy changes made by the user from the DeviceHeader to the specified device.
		/// </summary>
		/// <param name="device">The device to update with any changes made by the user.</param>
		public void DeviceHeaderUpdate(ref IDeviceDriver device)
		{
			if (cboDeviceType.SelectedItem != null)
				device.DeviceType = (int)DeviceTypeGet();

			if (device.PortType == tvPortType.Serial)
			{
				tvSerialManufacturer theSerialMfg = (tvSerialManufacturer)cboSerialManufacturer.Items[cboSerialManufacturer.SelectedIndex];
				((tvDeviceSerial)device).SerialManufacturerID = theSerialMfg.SerialManufacturerNumber;
			}
			if (device.PortType == tvPortType.DigitalOutput && (tvDeviceType)cboDeviceType.SelectedItem == tvDeviceType.IR)
			{
				((tvDeviceOutput)device).OnIR = 1;
			}

			device.Manufacturer = txtManufacturer.Text;
			device.DriverName = txtDriverName.Text;
			device.Models = ModelsGet();
			device.ROM = txtROM.Text;
			device.Description = txtDescription.Text;
			device.Version = txtVersion.Text;
		}
		#endregion

		#region Models Manipulation

		/// <summary>
		/// Handles the Click event of the mnuModelsAdd control.  Creates a new item and puts it into edit mode.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void mnuModelsAdd_Click(object sender, System.EventArgs e)
		{
			ListViewItem theItem = new ListViewItem("New Model");
			listView1.Items.Add(theItem);
			theItem.BeginEdit();
		}

		/// <summary>
		/// Handles the Click event of the mnuModelsEdit control.  Edits the selected models name.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void mnuModelsEdit_Click(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count > 0)
				listView1.SelectedItems[0].BeginEdit();
		}

		/// <summary>
		/// Handles the Click event of the mnuModelsRemove control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void mnuModelsRemove_Click(object sender, System.EventArgs e)
		{
			ListViewItem theItem = null;

			if (MessageBox.Show("Remove Model?", "TekEditor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && this.listView1.SelectedItems.Count > 0)
			{
				theItem = this.listView1.SelectedItems[0];
				this.listView1.Items.Remove(theItem);
			}
		}

		/// <summary>
		/// Handles the Click event of the mnuModelsMoveUp control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void mnuModelsMoveUp_Click(object sender, System.EventArgs e)
		{
			ModelNameMove(true);			
		}

		/// <summary>
		/// Handles the Click event of the mnuModelsMoveDown control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void mnuModelsMoveDown_Click(object sender, System.EventArgs e)
		{		
			ModelNameMove(false);			
		}

		private void ModelNameMove(bool moveUp)
		{
			if (this.listView1.Items.Count < 2 || this.listView1.SelectedIndices.Count == 0)
				return;

			int index = this.listView1.SelectedIndices[0];
			if (index < 1 && moveUp)
				return;
			if (index == (this.listView1.Items.Count - 1) && !moveUp)
				return;

			ListViewItem theItem = this.listView1.Items[index];
			this.listView1.Items.Remove(theItem);
			if (moveUp)
				this.listView1.Items.Insert(index - 1, theItem);
			else
				this.listView1.Items.Insert(index + 1, theItem);

			this.listView1.Refresh();
		}

		private string ModelsGet()
		{
			StringBuilder result = new StringBuilder();

			foreach (ListViewItem theItem in listView1.Items)
			{
				if (result.Length == 0)
					result.Append(theItem.Text);
				else
					result.Append("," + theItem.Text);
			}

			return result.ToString();
		}

		private void ModelsSet(string models)
		{
			string[] modelNames = models.Split(new char[] { ',' });
	
			listView1.Items.Clear();
			foreach (string modelName in modelNames)
			{
				if (modelName.Trim() != string.Empty)
					listView1.Items.Add(modelName.Trim());
			}
		}
		#endregion

		#region Driver Type

		private void SetDeviceTypeList(tvPortType portType)
		{
			cboDeviceType.Items.Clear();
			switch (portType)
			{
				case tvPortType.Serial:
					cboDeviceType.Items.Add(tvDeviceType.Projector);
					cboDeviceType.Items.Add(tvDeviceType.ScreenRelay);
					cboDeviceType.Items.Add(tvDeviceType.Switcher);
					cboDeviceType.Items.Add(tvDeviceType.PowerControl);
					cboDeviceType.Items.Add(tvDeviceType.Lighting);
					cboDeviceType.Items.Add(tvDeviceType.Miscellaneous);
					cboDeviceType.Items.Add(tvDeviceType.AudioVideoExperts);
					cboDeviceType.Items.Add(tvDeviceType.PlasmaOrLCDOrMonitor);
					cboDeviceType.Items.Add(tvDeviceType.Serial);
					break;
				case tvPortType.DigitalInput:
					cboDeviceType.Items.Add(tvDeviceType.OccupancyDetector);
					cboDeviceType.Items.Add(tvDeviceType.SwitchPanel);
					break;
				case tvPortType.DigitalOutput:
					cboDeviceType.Items.Add(tvDeviceType.Lighting);
					cboDeviceType.Items.Add(tvDeviceType.ScreenRelay);
					cboDeviceType.Items.Add(tvDeviceType.IR);
					cboDeviceType.SelectedIndex = 0;
					break;
				default:
					break;
			}
		}

		private tvDeviceType DeviceTypeGet()
		{
			return (tvDeviceType)cboDeviceType.SelectedItem;
		}

		private void DeviceTypeSet(tvDeviceType deviceType)
		{
			cboDeviceType.SelectedItem = deviceType;
		}
		#endregion

		#region Manufacturers

		private void SetSerialManufacturerList(tvPortType portType, int serialManufacturerNo)
		{
			int j;
			cboSerialManufacturer.Items.Clear();
			Application.DoEvents();
			cboSerialManufacturer.Items.Add("Not Specified");
			int theSelection = 0; // Not Specified

			switch (portType)
			{
				case tvPortType.Serial:
					_serialManufacturers.Clear();
					if (_dataSourceSelector > 0)
						tvDataServiceSerialManufacturer.SQLGetCollection(_dataSourceSelector, ref _serialManufacturers);
					else
						AddHardCodedManufacturersList();

					cboSerialManufacturer.Items.Clear();
					System.Windows.Forms.Application.DoEvents();
					cboSerialManufacturer.Items.Add(new tvSerialManufacturer(0, "Not Specified"));
					foreach (tvSerialManufacturer TheSerialManufacturer in (System.Collections.CollectionBase)_serialManufacturers)
						cboSerialManufacturer.Items.Add(TheSerialManufacturer);

					cboSerialManufacturer.ValueMember = "SerialManufacturerNumber";
					cboSerialManufacturer.DisplayMember = "SerialManufacturerName";

					theSelection = 0;
					for (j = 0; j < cboSerialManufacturer.Items.Count; j++)
					{
						if (((tvSerialManufacturer)cboSerialManufacturer.Items[j]).SerialManufacturerNumber == serialManufacturerNo)
						{
							cboSerialManufacturer.SelectedIndex = j;
							return;
						}
					}
					cboSerialManufacturer.SelectedIndex = theSelection;
					break;
				case tvPortType.DigitalInput:
					cboSerialManufacturer.Items.Add("Digital Input");
					cboSerialManufacturer.SelectedIndex = theSelection;
					break;
				case tvPortType.DigitalOutput:
					cboSerialManufacturer.Items.Add("MineTix");
					cboSerialManufacturer.SelectedIndex = theSelection;
					break;
				case tvPortType.Platform:
					cboSerialManufacturer.Items.Add("MineTix");
					cboSerialManufacturer.SelectedIndex = theSelection;
					break;
				default:
					break;
			}
		}
		#endregion

		#region Validation

		private void cboDeviceType_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_validNewDevice = ValidateForAddition();
		}

		private void cboDriverDeveloper_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_validNewDevice = ValidateForAddition();
		}

		private void txtManufacturer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_validNewDevice = ValidateForAddition();
		}

		private void txtDriverName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_validNewDevice = ValidateForAddition();	
		}

		private void listView1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_validNewDevice = ValidateForAddition();
		}

		private void txtDescription_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_validNewDevice = ValidateForAddition();
		}

		private void txtVersion_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            _validNewDevice = ValidateForAddition();
		}
	    
		private bool ValidateForAddition()
		{
			if (cboDeviceType.SelectedIndex < 0)
				return false;
			if (cboSerialManufacturer.SelectedIndex < 0)
				return false;
			if (txtManufacturer.Text.Length < 1)
				return false;
			if (txtDriverName.Text.Length < 1)
				return false;
			if (listView1.Items.Count < 1)
				return false;
			if (txtDescription.Text.Length < 1)
				return false;
			if (txtVersion.Text.Length < 1)
				return false;
			return true;
		}
		#endregion

		private void AddHardCodedManufacturersList()
		{
			_serialManufacturers.Add(new tvSerialManufacturer(1, "3M"));
			_serialManufacturers.Add(new tvSerialManufacturer(18, "Acer"));
			_serialManufacturers.Add(new tvSerialManufacturer(21, "Apollo"));
			_serialManufacturers.Add(new tvSerialManufacturer(22, "Ask Proxima"));
			_serialManufacturers.Add(new tvSerialManufacturer(2, "Barco"));
			_serialManufacturers.Add(new tvSerialManufacturer(23, "Bell and Howell"));
			_serialManufacturers.Add(new tvSerialManufacturer(3, "BenQ"));
			_serialManufacturers.Add(new tvSerialManufacturer(24, "Beseler"));
			_serialManufacturers.Add(new tvSerialManufacturer(4, "Boxlight"));
			_serialManufacturers.Add(new tvSerialManufacturer(5, "Canon"));
			_serialManufacturers.Add(new tvSerialManufacturer(6, "Christie"));
			_serialManufacturers.Add(new tvSerialManufacturer(25, "Compaq"));
			_serialManufacturers.Add(new tvSerialManufacturer(26, "CTX"));
			_serialManufacturers.Add(new tvSerialManufacturer(27, "Da-Lite"));
			_serialManufacturers.Add(new tvSerialManufacturer(7, "Dell"));
			_serialManufacturers.Add(new tvSerialManufacturer(28, "Digital Projections Inc."));
			_serialManufacturers.Add(new tvSerialManufacturer(29, "Dream Vision"));
			_serialManufacturers.Add(new tvSerialManufacturer(30, "DuKane"));
			_serialManufacturers.Add(new tvSerialManufacturer(31, "DWIN"));
			_serialManufacturers.Add(new tvSerialManufacturer(32, "EIKI"));
			_serialManufacturers.Add(new tvSerialManufacturer(33, "Elmo"));
			_serialManufacturers.Add(new tvSerialManufacturer(8, "Epson"));
			_serialManufacturers.Add(new tvSerialManufacturer(63, "Extron"));
			_serialManufacturers.Add(new tvSerialManufacturer(34, "Fujitsu"));
			_serialManufacturers.Add(new tvSerialManufacturer(35, "Gateway"));
			_serialManufacturers.Add(new tvSerialManufacturer(36, "Hewlett Packard"));
			_serialManufacturers.Add(new tvSerialManufacturer(9, "Hitachi"));
			_serialManufacturers.Add(new tvSerialManufacturer(37, "IBM"));
			_serialManufacturers.Add(new tvSerialManufacturer(10, "InFocus"));
			_serialManufacturers.Add(new tvSerialManufacturer(38, "JVC"));
			_serialManufacturers.Add(new tvSerialManufacturer(39, "Kodak"));
			_serialManufacturers.Add(new tvSerialManufacturer(40, "LG"));
			_serialManufacturers.Add(new tvSerialManufacturer(41, "Liesegang"));
			_serialManufacturers.Add(new tvSerialManufacturer(42, "Lumens"));
			_serialManufacturers.Add(new tvSerialManufacturer(43, "Luxeon"));
			_serialManufacturers.Add(new tvSerialManufacturer(44, "Marantz"));
			_serialManufacturers.Add(new tvSerialManufacturer(45, "Microtek"));
			_serialManufacturers.Add(new tvSerialManufacturer(11, "Mitsubishi"));
			_serialManufacturers.Add(new tvSerialManufacturer(46, "Navitar"));
			_serialManufacturers.Add(new tvSerialManufacturer(12, "NEC"));
			_serialManufacturers.Add(new tvSerialManufacturer(64, "Olevia"));
			_serialManufacturers.Add(new tvSerialManufacturer(47, "Olympus"));
			_serialManufacturers.Add(new tvSerialManufacturer(48, "Optoma / CTX"));
			_serialManufacturers.Add(new tvSerialManufacturer(13, "Panasonic"));
			_serialManufacturers.Add(new tvSerialManufacturer(49, "Philips"));
			_serialManufacturers.Add(new tvSerialManufacturer(50, "Pioneer"));
			_serialManufacturers.Add(new tvSerialManufacturer(51, "Plus Vision"));
			_serialManufacturers.Add(new tvSerialManufacturer(52, "Polariod"));
			_serialManufacturers.Add(new tvSerialManufacturer(14, "Proxima"));
			_serialManufacturers.Add(new tvSerialManufacturer(65, "Revolution HD"));
			_serialManufacturers.Add(new tvSerialManufacturer(53, "Rollei"));
			_serialManufacturers.Add(new tvSerialManufacturer(54, "Runco"));
			_serialManufacturers.Add(new tvSerialManufacturer(62, "Sampo"));
			_serialManufacturers.Add(new tvSerialManufacturer(55, "Samsung"));
			_serialManufacturers.Add(new tvSerialManufacturer(68, "Samsung EX"));
			_serialManufacturers.Add(new tvSerialManufacturer(15, "Sanyo Fisher"));
			_serialManufacturers.Add(new tvSerialManufacturer(16, "Sharp"));
			_serialManufacturers.Add(new tvSerialManufacturer(56, "SIM-2"));
			_serialManufacturers.Add(new tvSerialManufacturer(17, "Sony"));
			_serialManufacturers.Add(new tvSerialManufacturer(67, "Sony CS"));
			_serialManufacturers.Add(new tvSerialManufacturer(61, "MineTix"));
			_serialManufacturers.Add(new tvSerialManufacturer(19, "Toshiba"));
			_serialManufacturers.Add(new tvSerialManufacturer(57, "Vidikron"));
			_serialManufacturers.Add(new tvSerialManufacturer(58, "Viewsonic"));
			_serialManufacturers.Add(new tvSerialManufacturer(59, "Vision"));
			_serialManufacturers.Add(new tvSerialManufacturer(66, "Vivitek"));
			_serialManufacturers.Add(new tvSerialManufacturer(60, "Yamaha"));
			_serialManufacturers.Add(new tvSerialManufacturer(20, "Zenith"));
		}


		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		///// <summary> 
		///// Required method for Designer support - do not modify 
		///// the contents of this method with the code editor.
		///// </summary>
        private void InitializeComponent()
		{
			this.lblManufacturer = new System.Windows.Forms.Label();
			this.txtDriverName = new System.Windows.Forms.TextBox();
			this.lblModels = new System.Windows.Forms.Label();
			this.lblDeviceType = new System.Windows.Forms.Label();
			this.cboDeviceType = new System.Windows.Forms.ComboBox();
			this.lblDriverType = new System.Windows.Forms.Label();
			this.cboPortType = new System.Windows.Forms.ComboBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.cmModels = new System.Windows.Forms.ContextMenu();
			this.mnuModelsAdd = new System.Windows.Forms.MenuItem();
			this.mnuModelsEdit = new System.Windows.Forms.MenuItem();
			this.mnuModelsRemove = new System.Windows.Forms.MenuItem();
			this.mnuModelsSpace1 = new System.Windows.Forms.MenuItem();
			this.mnuModelsMoveUp = new System.Windows.Forms.MenuItem();
			this.mnuModelsMoveDown = new System.Windows.Forms.MenuItem();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.txtVersion = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboSerialManufacturer = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtManufacturer = new System.Windows.Forms.TextBox();
			this.txtROM = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblManufacturer
			// 
			this.lblManufacturer.Location = new System.Drawing.Point(0, 72);
			this.lblManufacturer.Name = "lblManufacturer";
			this.lblManufacturer.Size = new System.Drawing.Size(102, 16);
			this.lblManufacturer.TabIndex = 6;
			this.lblManufacturer.Text = "Manufacturer:";
			// 
			// txtDriverName
			// 
			this.txtDriverName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDriverName.Location = new System.Drawing.Point(108, 96);
			this.txtDriverName.Name = "txtDriverName";
			this.txtDriverName.Size = new System.Drawing.Size(388, 22);
			this.txtDriverName.TabIndex = 9;
			this.txtDriverName.Validating += new System.ComponentModel.CancelEventHandler(this.txtDriverName_Validating);
			// 
			// lblModels
			// 
			this.lblModels.Location = new System.Drawing.Point(0, 120);
			this.lblModels.Name = "lblModels";
			this.lblModels.Size = new System.Drawing.Size(85, 23);
			this.lblModels.TabIndex = 10;
			this.lblModels.Text = "Model(s):";
			// 
			// lblDeviceType
			// 
			this.lblDeviceType.Location = new System.Drawing.Point(0, 24);
			this.lblDeviceType.Name = "lblDeviceType";
			this.lblDeviceType.Size = new System.Drawing.Size(102, 23);
			this.lblDeviceType.TabIndex = 2;
			this.lblDeviceType.Text = "Device Type:";
			// 
			// cboDeviceType
			// 
			this.cboDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cboDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDeviceType.Location = new System.Drawing.Point(108, 24);
			this.cboDeviceType.Name = "cboDeviceType";
			this.cboDeviceType.Size = new System.Drawing.Size(388, 24);
			this.cboDeviceType.TabIndex = 3;
			this.cboDeviceType.Validating += new System.ComponentModel.CancelEventHandler(this.cboDeviceType_Validating);
			// 
			// lblDriverType
			// 
			this.lblDriverType.Location = new System.Drawing.Point(0, 0);
			this.lblDriverType.Name = "lblDriverType";
			this.lblDriverType.Size = new System.Drawing.Size(72, 23);
			this.lblDriverType.TabIndex = 0;
			this.lblDriverType.Text = "Port Type:";
			// 
			// cboPortType
			// 
			this.cboPortType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cboPortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPortType.Enabled = false;
			this.cboPortType.Items.AddRange(new object[] {
															 "Serial",
															 "Input",
															 "Output",
															 "Platform"});
			this.cboPortType.Location = new System.Drawing.Point(108, 0);
			this.cboPortType.Name = "cboPortType";
			this.cboPortType.Size = new System.Drawing.Size(388, 24);
			this.cboPortType.TabIndex = 1;
			// 
			// listView1
			// 
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1});
			this.listView1.ContextMenu = this.cmModels;
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView1.HideSelection = false;
			this.listView1.LabelEdit = true;
			this.listView1.Location = new System.Drawing.Point(108, 120);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(388, 128);
			this.listView1.TabIndex = 11;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.Validating += new System.ComponentModel.CancelEventHandler(this.listView1_Validating);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 125;
			// 
			// cmModels
			// 
			this.cmModels.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuModelsAdd,
																					  this.mnuModelsEdit,
																					  this.mnuModelsRemove,
																					  this.mnuModelsSpace1,
																					  this.mnuModelsMoveUp,
																					  this.mnuModelsMoveDown});
			// 
			// mnuModelsAdd
			// 
			this.mnuModelsAdd.Index = 0;
			this.mnuModelsAdd.Text = "Add";
			this.mnuModelsAdd.Click += new System.EventHandler(this.mnuModelsAdd_Click);
			// 
			// mnuModelsEdit
			// 
			this.mnuModelsEdit.Index = 1;
			this.mnuModelsEdit.Text = "Edit";
			this.mnuModelsEdit.Click += new System.EventHandler(this.mnuModelsEdit_Click);
			// 
			// mnuModelsRemove
			// 
			this.mnuModelsRemove.Index = 2;
			this.mnuModelsRemove.Text = "Remove";
			this.mnuModelsRemove.Click += new System.EventHandler(this.mnuModelsRemove_Click);
			// 
			// mnuModelsSpace1
			// 
			this.mnuModelsSpace1.Index = 3;
			this.mnuModelsSpace1.Text = "-";
			// 
			// mnuModelsMoveUp
			// 
			this.mnuModelsMoveUp.Index = 4;
			this.mnuModelsMoveUp.Text = "Move Up";
			this.mnuModelsMoveUp.Click += new System.EventHandler(this.mnuModelsMoveUp_Click);
			// 
			// mnuModelsMoveDown
			// 
			this.mnuModelsMoveDown.Index = 5;
			this.mnuModelsMoveDown.Text = "Move Down";
			this.mnuModelsMoveDown.Click += new System.EventHandler(this.mnuModelsMoveDown_Click);
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblDescription.Location = new System.Drawing.Point(0, 280);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(102, 23);
			this.lblDescription.TabIndex = 12;
			this.lblDescription.Text = "Description:";
			// 
			// lblVersion
			// 
			this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblVersion.Location = new System.Drawing.Point(0, 304);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(72, 23);
			this.lblVersion.TabIndex = 14;
			this.lblVersion.Text = "Version:";
			// 
			// txtDescription
			// 
			this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDescription.Location = new System.Drawing.Point(108, 280);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(388, 22);
			this.txtDescription.TabIndex = 13;
			this.txtDescription.Validating += new System.ComponentModel.CancelEventHandler(this.txtDescription_Validating);
			// 
			// txtVersion
			// 
			this.txtVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtVersion.Location = new System.Drawing.Point(108, 304);
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.Size = new System.Drawing.Size(388, 22);
			this.txtVersion.TabIndex = 15;
			this.txtVersion.Validating += new System.ComponentModel.CancelEventHandler(this.txtVersion_Validating);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(102, 23);
			this.label1.TabIndex = 8;
			this.label1.Text = "Driver Name:";
			// 
			// cboSerialManufacturer
			// 
			this.cboSerialManufacturer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cboSerialManufacturer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSerialManufacturer.Location = new System.Drawing.Point(108, 48);
			this.cboSerialManufacturer.Name = "cboSerialManufacturer";
			this.cboSerialManufacturer.Size = new System.Drawing.Size(388, 24);
			this.cboSerialManufacturer.TabIndex = 5;
			this.cboSerialManufacturer.Validating += new System.ComponentModel.CancelEventHandler(this.cboDriverDeveloper_Validating);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(102, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Serial Mfg:";
			// 
			// txtManufacturer
			// 
			this.txtManufacturer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtManufacturer.Location = new System.Drawing.Point(108, 72);
			this.txtManufacturer.Name = "txtManufacturer";
			this.txtManufacturer.Size = new System.Drawing.Size(388, 22);
			this.txtManufacturer.TabIndex = 7;
			this.txtManufacturer.Validating += new System.ComponentModel.CancelEventHandler(this.txtManufacturer_Validating);
			// 
			// txtROM
			// 
			this.txtROM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtROM.Location = new System.Drawing.Point(108, 256);
			this.txtROM.Name = "txtROM";
			this.txtROM.Size = new System.Drawing.Size(388, 22);
			this.txtROM.TabIndex = 16;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.Location = new System.Drawing.Point(0, 256);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(85, 16);
			this.label3.TabIndex = 17;
			this.label3.Text = "ROM";
			// 
			// ucDeviceHeader
			// 
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtROM);
			this.Controls.Add(this.txtManufacturer);
			this.Controls.Add(this.cboSerialManufacturer);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtVersion);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.cboDeviceType);
			this.Controls.Add(this.cboPortType);
			this.Controls.Add(this.lblDriverType);
			this.Controls.Add(this.lblModels);
			this.Controls.Add(this.txtDriverName);
			this.Controls.Add(this.lblManufacturer);
			this.Controls.Add(this.lblDeviceType);
			this.Name = "ucDeviceHeader";
			this.Size = new System.Drawing.Size(496, 328);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
