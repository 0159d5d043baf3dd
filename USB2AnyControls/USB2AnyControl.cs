/*
 * Wraps a USB2ANY adapter in a user control that keeps a RegisterMap of display, DAC and EEPROM
 * values in step with the register controls on a form and with the I2C devices on the bus. Each
 * register control added to RegisterControls is wired to three handlers. An edit is merged into
 * the display copy, copied to sibling controls at the same device and address and, with
 * AutomaticUpdate, written at once. Read and write requests reach the bus through readFromDevice
 * or writeI2CRegister. A device of -1 in a control or map row stands for the primary address box:
 * the map is keyed by -1 while the bus sees the address from the box. Connected, set by
 * InitUSB2Any, gates the per-control handlers and the bulk reads, and failures are reported only
 * through the ErrorMessage event.
 */
using System;
using System.Data;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using RegisterControls;

namespace USB2AnyControls
{
    public partial class USB2AnyControl : UserControl
    {
        /// <summary>
        /// The single adapter behind every open, close, power, speed, read and write call in this
        /// control.
        /// </summary>
        private USB2ANY usb2any = new USB2ANY();
        /// <summary>
        /// Holds the display, DAC and EEPROM copies of each register, keyed by address and by the
        /// device value as stored in controls and rows (-1 for the primary device). Setting
        /// RegisterMappingType replaces this object rather than updating it.
        /// </summary>
        private RegisterMap i2cData;

        /// <summary>
        /// Items added to this list are wired to this control's handlers by
        /// registerControls_ListChanged, which the constructor subscribes to this list instance.
        /// </summary>
        private BindingList<RegisterControl> registerControls = new BindingList<RegisterControl>();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindingList<RegisterControl> RegisterControls
        {
            set { registerControls = value; }
            get { return registerControls; }
        }

        /// <summary>
        /// Values written to the primary device's control register before a read, indexed by the
        /// integer value of RegisterControl.EMemorySelector. readFromDevice indexes this list
        /// before it checks whether the control register is -1, so the list needs an entry for
        /// every selector that is read, even for plain reads. On an empty list the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private BindingList<int> primaryCRValues = new BindingList<int>();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindingList<int> PrimaryCRValues
        {
            set { primaryCRValues = value; }
            get { return primaryCRValues; }
        }

        /// <summary>
        /// Counterpart of PrimaryCRValues for the secondary device, used only when the secondary
        /// address box is visible and the target device equals its address.
        /// </summary>
        private BindingList<int> secondaryCRValues = new BindingList<int>();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindingList<int> SecondaryCRValues
        {
            set { secondaryCRValues = value; }
            get { return secondaryCRValues; }
        }

        public USB2AnyControl()
        {
            InitializeComponent();
            // Built with the default eTPS65132 mapping; a later RegisterMappingType assignment
            // replaces it.
            i2cData = new RegisterMap(RegisterMappingType);
            registerControls.ListChanged += new ListChangedEventHandler(registerControls_ListChanged);
            // TiMode starts on, which selects the detailed error messages and the full register
            // tables in the bulk read and write methods.
            TiMode = true;
        }

        private EMappingType registerMapping = EMappingType.eTPS65132;
        public EMappingType RegisterMappingType
        {
            get { return registerMapping; }
            // Setting this, even to the same value, discards the current map and every value it
            // held. Callers that kept the DataSet or Registers object still see the old map.
            set
            {
                registerMapping = value;
                i2cData = new RegisterMap(registerMapping);
            }
        }

        /// <summary>
        /// Only additions are handled. Removing or replacing an item leaves the subscriptions
        /// already made in place.
        /// </summary>
        void registerControls_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                registerControls[e.NewIndex].ValueChanged += new RegisterControl.OnValueChangedHandler(registerControl_ValueChanged);
                registerControls[e.NewIndex].SetDataToHardware += new RegisterControl.OnSetDataToHardwareHandler(registerControl_SetDataToHardware);
                registerControls[e.NewIndex].GetDataFromHardware += new RegisterControl.OnGetDataFromHardwareHandler(registerControl_GetDataFromHardware);
            }
        }

        /// <summary>
        /// Answers a control's Read request. It resolves device -1 to the primary address and reads
        /// through readFromDevice. It stores the result as the display value and, for a DAC or
        /// EEPROM read, also as that memory's copy, then shows it in the control. Example: Device
        /// -1 with the primary box at 74 reads bus address 74 but stores the value under device -1.
        /// </summary>
        private void registerControl_GetDataFromHardware(RegisterControl sender, RegisterControl.EMemorySelector memory)
        {
            if (Connected == true)
            {
                int regval;
                int device;
                if (sender.Device == -1) device = i2CAddressPrimary.Value; else device = sender.Device;
                regval = readFromDevice(device, sender.Address, memory);
                i2cData.setDisplayValue(sender.Device, sender.Address, regval);

                if (memory == RegisterControl.EMemorySelector.eReadFromDac)
                {
                    i2cData.setDACValue(sender.Device, sender.Address, regval);
                }
                else if (memory == RegisterControl.EMemorySelector.eReadFromEEPROM)
                {
                    i2cData.setEEPROMValue(sender.Device, sender.Address, regval);
                }
                sender.Value = (byte)regval;
            }
            else
            {
                FireErrorMessageEvent("No connection to an USB2Any device");
            }
        }

        /// <summary>
        /// Reads one register of the resolved device from the chosen memory, the one read path of
        /// the Read buttons, readAllFromDAC and readAllFromEEPROM.
        /// </summary>
        private int readFromDevice(int device, int address, RegisterControl.EMemorySelector memory)
        {
            int ctladdr = primaryControlRegister;
            int ctldata = primaryCRValues[(int)memory];
            // The secondary settings apply only when the secondary box is shown and the target
            // equals its address. While the box is hidden, every device uses the primary control
            // register and values.
            if (i2CAddressSecondary.Visible && device == i2CAddressSecondary.Value)
            {
                ctladdr = secondaryControlRegister;
                ctldata = secondaryCRValues[(int)memory];
            }

            // The choice between ReadSpecial and Read follows the chosen device's control
            // register: a device whose control register is -1 is read plainly.
            if (ctladdr != -1)
                return ReadSpecial(device, address, ctladdr, ctldata);
            else
                return Read(device, address);
        }

        /// <summary>
        /// Writes the control's own Value, not the map's display value, to the resolved device.
        /// </summary>
        void registerControl_SetDataToHardware(RegisterControl sender)
        {
            if (Connected == true)
            {
                int device;
                if (sender.Device == -1) device = i2CAddressPrimary.Value; else device = sender.Device;
                int err = usb2any.writeI2CRegister(device, sender.Address, sender.Value);
                // The DAC copy follows the hardware, so it is updated only when the write succeeds.
                if (err != 0)
                {
                    if (TiMode)
                        FireErrorMessageEvent( String.Format( "Error writing device 0x{0:X2}, Address 0x{1:X2}: {2}; Message: {3}", device, sender.Address, err, usb2any.getLastErrorMessage() ) );
                    else
                        FireErrorMessageEvent(usb2any.getLastErrorMessage());
                }
                else
                    i2cData.setDACValue(sender.Device, sender.Address, sender.Value);
            }
            else
            {
                FireErrorMessageEvent("No connection to an USB2Any device");
            }
        }

        /// <summary>
        /// Merges the change into the display copy, pushes the merged value to every other control
        /// at the same device and address, then optionally writes it. Only the exact type
        /// RegisterFunctionSelect is merged as a bit field; a subclass of it takes the whole-value
        /// branch.
        /// </summary>
        void registerControl_ValueChanged(RegisterControl sender)
        {
            if (sender.GetType() == typeof(RegisterFunctionSelect))
            {
                RegisterFunctionSelect rfs = (RegisterFunctionSelect)sender;
                int regval = i2cData.getDisplayValue(sender.Device, sender.Address);
                // Bit-field merge example: display 0xA5, BitMask 0x0C, BitLSB 2, Value 2. Clearing
                // gives 0xA5 & ~0x0C = 0xA1, and (2 << 2) & 0x0C = 0x08, so 0xA9 is stored.
                // Masking the shifted value keeps an oversized Value out of the neighbouring bits.
                regval &= ~rfs.BitMask;
                regval |= (rfs.Value << rfs.BitLSB) & rfs.BitMask;
                i2cData.setDisplayValue(sender.Device, sender.Address, regval);
            }
            else
            {
                i2cData.setDisplayValue(sender.Device, sender.Address, sender.Value);
            }

            // The sender is skipped so it keeps its own value. Siblings, such as a whole-register
            // control and a field control on one address, receive the merged register value.
            foreach (RegisterControl rc in registerControls)
            {
                if (sender != rc)
                {
                    if (sender.Device == rc.Device && sender.Address == rc.Address)
                        rc.Value = i2cData.getDisplayValue(rc.Device, rc.Address);
                }
            }

            // Unlike the explicit write path, this write runs without checking Connected.
            if (AutomaticUpdate)
            {
                int device;
                if (sender.Device == -1) device = i2CAddressPrimary.Value; else device = sender.Device;
                int data = i2cData.getDisplayValue(sender.Device, sender.Address);
                // With AutomaticUpdate, the whole merged register is written, not just the changed
                // field. As in the explicit write path, the DAC copy is updated only when the write
                // succeeds.
                int err = usb2any.writeI2CRegister(device, sender.Address, data);
                if (err != 0)
                {
                    if (TiMode)
                        FireErrorMessageEvent(String.Format("Error writing device 0x{0:X2}, Address 0x{1:X2}: {2}; Message: {3}", device, sender.Address, err, usb2any.getLastErrorMessage()));
                    else
                        FireErrorMessageEvent(usb2any.getLastErrorMessage());
                }
                else
                    i2cData.setDACValue(sender.Device, sender.Address, data);
            }
        }
        
        /// <summary>
        /// The selected index is passed as the speed setting, so the item order matters: 0 is 100
        /// kBit/s, 1 is 400 kBit/s and 2 is 10 kBit/s. Index -1, set when the interface closes or
        /// fails to open, sends nothing.
        /// </summary>
        private void comboBoxI2CSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxI2CSpeed.SelectedIndex != -1)
            {
                if (!usb2any.SetI2C(comboBoxI2CSpeed.SelectedIndex, false, checkBoxPullUps.Checked))
                {
                    FireErrorMessageEvent(usb2any.getLastErrorMessage());
                }
            }
        }

        /// <summary>
        /// Switches adapter power with the pull-up flag. If the returned power status is even, it
        /// resends the I2C setting so the pull-up choice also reaches SetI2C. An odd status or a
        /// failed setPower only reports the adapter's last error.
        /// </summary>
        private void checkBoxPullUps_CheckedChanged(object sender, EventArgs e)
        {
            if (usb2any.setPower(checkBoxPullUps.Checked, false))
            {
                if (usb2any.getPowerStatus() % 2 == 0)
                {
                    if (!usb2any.SetI2C(comboBoxI2CSpeed.SelectedIndex, false, checkBoxPullUps.Checked))
                    {
                        FireErrorMessageEvent(usb2any.getLastErrorMessage());
                    }
                }
                else
                {
                    FireErrorMessageEvent(usb2any.getLastErrorMessage());
                }
            }
            else
            {
                FireErrorMessageEvent(usb2any.getLastErrorMessage());
            }
        }

        public string getLastErrorMessage()
        {
            return usb2any.getLastErrorMessage();
        }

        /// <summary>
        /// Opens the adapter. A return of 1 means success, and the code is passed back unchanged
        /// either way. On success, Connected is set before SelectedIndex becomes 0. When the index
        /// was not already 0, that fires comboBoxI2CSpeed_SelectedIndexChanged and applies 100
        /// kBit/s with the current pull-up flag.
        /// </summary>
        public int InitUSB2Any()
        {
            int rc = usb2any.OpenUSB2ANY();
            if (rc == 1)
            {
                textBoxSerial.Text = usb2any.getSerialNumber();
                textBoxFirmware.Text = usb2any.getFirmwareVersion();
                comboBoxI2CSpeed.Enabled = true;
                checkBoxPullUps.Enabled = true;
                Connected = true;
                labelInterface.Text = "Interface attached";
                labelInterface.BackColor = System.Drawing.Color.Lime;
                comboBoxI2CSpeed.SelectedIndex = 0;
            }
            else
            {
                comboBoxI2CSpeed.Enabled = false;
                checkBoxPullUps.Enabled = false;
                Connected = false;
                labelInterface.BackColor = System.Drawing.Color.Transparent;
                labelInterface.Text = "Interface not attached";
                comboBoxI2CSpeed.SelectedIndex = -1;
            }

            return rc;
        }

        /// <summary>
        /// Does nothing when not connected. force skips the power-off call, and the adapter is
        /// closed either way. Resetting SelectedIndex to -1 reaches the speed handler, which
        /// ignores that index.
        /// </summary>
        public void CloseUSB2Any(bool force = false)
        {
            if (Connected)
            {
                if (!force)
                {
                    if (!usb2any.setPower(false, false))
                        FireErrorMessageEvent(usb2any.getLastErrorMessage());
                }
                usb2any.CloseUSB2ANY();
                Connected = false;
                labelInterface.BackColor = System.Drawing.Color.Transparent;
                labelInterface.Text = "Interface not attached";
                comboBoxI2CSpeed.Enabled = false;
                checkBoxPullUps.Enabled = false;
                textBoxSerial.Text = String.Empty;
                textBoxFirmware.Text = String.Empty;
                comboBoxI2CSpeed.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Set only within this assembly, here by InitUSB2Any and CloseUSB2Any. It gates the
        /// per-control handlers and the bulk reads.
        /// </summary>
        public bool Connected { get; internal set; }

        /// <summary>
        /// Chooses between detailed error text (device, address and code) and the adapter's bare
        /// message. It also chooses between the full and customer register tables.
        /// </summary>
        public bool TiMode { get; set; }

        /// <summary>
        /// Reads every row of the table for the current mapping and mode from DAC memory, then sets
        /// the DAC and display copies and every matching control. When not connected, nothing is
        /// read and all of them are set to 0.
        /// </summary>
        public void readAllFromDAC()
        {
            DataTable regmap;
            if (registerMapping == EMappingType.eTPS65132)
            {
                regmap = TiMode ? i2cData.DataSet.RegisterMapFull : i2cData.DataSet.RegisterMapCustomer;
            }
            else
            {
                regmap = TiMode ? i2cData.DataSet.RegisterMapFullIntel : i2cData.DataSet.RegisterMapFullCatalog;
            }
            foreach (DataSetRegisterMap.DataTableRegisterMap.DataRowRegisterMap row in regmap.Rows)
            {
                int regval;
                if (Connected)
                {
                    int device;
                    if (row.Device == -1) device = i2CAddressPrimary.Value; else device = row.Device;
                    regval = readFromDevice(device, row.Address, RegisterControl.EMemorySelector.eReadFromDac);
                }
                else
                {
                    regval = 0;
                }
                i2cData.setDACValue(row.Device, row.Address, regval);
                i2cData.setDisplayValue(row.Device, row.Address, regval);

                foreach (RegisterControl rc in registerControls)
                {
                    if (row.Address == rc.Address && row.Device == rc.Device)
                        rc.Value = (byte)regval;
                }
            }
        }

        /// <summary>
        /// Writes each row's display value to the resolved device and stops at the first failure,
        /// leaving later rows unwritten. The DAC copy is not updated, and when not connected the
        /// loop writes and reports nothing.
        /// </summary>
        public void writeAllToDAC()
        {
            DataTable regmap;
            if (registerMapping == EMappingType.eTPS65132)
            {
                regmap = TiMode ? i2cData.DataSet.RegisterMapFull : i2cData.DataSet.RegisterMapCustomer;
            }
            else
            {
                regmap = TiMode ? i2cData.DataSet.RegisterMapFullIntel : i2cData.DataSet.RegisterMapFullCatalog;
            }
            foreach (DataSetRegisterMap.DataTableRegisterMap.DataRowRegisterMap row in regmap.Rows)
            {
                if (Connected)
                {
                    int device;
                    if (row.Device == -1) device = i2CAddressPrimary.Value; else device = row.Device;
                    int err = usb2any.writeI2CRegister(device, row.Address, row.DisplayValue);
                    if (err != 0)
                    {
                        if (TiMode)
                        {
                            FireErrorMessageEvent(String.Format("Error writing device 0x{0:X2}, Address 0x{1:X2}: {2}; Message: {3}", device, row.Address, err, usb2any.getLastErrorMessage(true)));
                        }
                        else
                        {
                            FireErrorMessageEvent(usb2any.getLastErrorMessage());
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Works like readAllFromDAC but reads EEPROM and sets the EEPROM copy. Its table is chosen
        /// by TiMode alone, from the eTPS65132 tables, whatever RegisterMappingType is.
        /// </summary>
        public void readAllFromEEPROM()
        {
            DataTable regmap = TiMode ? i2cData.DataSet.RegisterMapFull : i2cData.DataSet.RegisterMapCustomer;
            foreach (DataSetRegisterMap.DataTableRegisterMap.DataRowRegisterMap row in regmap.Rows)
            {
                int regval;
                if (Connected)
                {
                    int device;
                    if (row.Device == -1) device = i2CAddressPrimary.Value; else device = row.Device;
                    regval = readFromDevice(device, row.Address, RegisterControl.EMemorySelector.eReadFromEEPROM);
                }
                else
                {
                    regval = 0;
                }
                i2cData.setDisplayValue(row.Device, row.Address, regval);
                i2cData.setEEPROMValue(row.Device, row.Address, regval);

                foreach (RegisterControl rc in registerControls)
                {
                    if (row.Address == rc.Address && row.Device == rc.Device)
                        rc.Value = (byte)regval;
                }
            }
        }

        public void writeAllToEEPROM()
        {
            // Writes the primary control value for eInitiateCopyDACtoEEPROM to the primary device's
            // control register. This needs at least three entries in primaryCRValues, and it
            // ignores both the Connected flag and the secondary device.
            int err = usb2any.writeI2CRegister(i2CAddressPrimary.Value, primaryControlRegister, primaryCRValues[(int)RegisterControl.EMemorySelector.eInitiateCopyDACtoEEPROM]);
            if (err != 0)
            {
                if (TiMode)
                    FireErrorMessageEvent(String.Format("Error writing device 0x{0:X2}, Address 0x{1:X2}: {2}; Message: {3}",
                                                        i2CAddressPrimary.Value, primaryControlRegister, err, usb2any.getLastErrorMessage(true)));
                else
                    FireErrorMessageEvent(usb2any.getLastErrorMessage());
            }
            else
            {
                // After a successful copy command, blocks the calling thread for 100 ms before
                // returning.
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Returns the current map's data set; setting RegisterMappingType afterwards replaces the
        /// map behind it.
        /// </summary>
        public DataSetRegisterMap DataSet
        {
            get { return i2cData.DataSet; }
        }

        public RegisterMap Registers
        {
            get { return i2cData; }
        }

        public bool AutomaticUpdate { get; set; }

        /// <summary>
        /// Refreshes every control from the display copy and, with AutomaticUpdate, writes each
        /// control's register. A register shared by several controls is written once per control.
        /// There is no Connected check, and errors use the bare adapter message whatever TiMode is.
        /// </summary>
        public void updateControlsFromMap()
        {
            foreach (RegisterControl rc in registerControls)
            {
                rc.Value = i2cData.getDisplayValue(rc.Device, rc.Address);

                // The write uses the register's display value once the control has taken it, so a
                // field control writes its whole merged register, not its own field.
                if (AutomaticUpdate)
                {
                    int device = i2CAddressPrimary.Value;
                    if (rc.Device != -1) device = rc.Device;
                    int err = usb2any.writeI2CRegister(device, rc.Address, i2cData.getDisplayValue(rc.Device, rc.Address));
                    if (err != 0)
                        FireErrorMessageEvent(usb2any.getLastErrorMessage());
                }
            }
        }

        public void setDefaultRegisterMap(string defRegMap)
        {
            i2cData.setDefaultRegisterMap(defRegMap);
        }

        /// <summary>
        /// Reads and writes the address box directly. This is the address substituted for device -1
        /// in every handler and bulk method.
        /// </summary>
        public int PrimaryI2CAddress
        {
            get { return i2CAddressPrimary.Value; }
            set { i2CAddressPrimary.Value = value; }
        }
        public int SecondaryI2CAddress
        {
            get { return i2CAddressSecondary.Value; }
            set { i2CAddressSecondary.Value = value; }
        }
        /// <summary>
        /// Writes straight to the bus at the caller's raw device address, with no Connected check
        /// and no map update. Failures always use the detailed message.
        /// </summary>
        public void Write(int device, int regaddr, int value)
        {
            int err = usb2any.writeI2CRegister(device, regaddr, value);
            if (err != 0)
                FireErrorMessageEvent(String.Format("Error writing device 0x{0:X2}, Address 0x{1:X2}: {2}; Message: {3}", device, regaddr, err, usb2any.getLastErrorMessage(true)));
        }

        /// <summary>
        /// Reads one byte without writing a control register first. It returns 0 to 255 on success
        /// and -1 when the adapter reports a negative code.
        /// </summary>
        public int Read(int device, int regaddr)
        {
            byte[] buffer = new byte[1];
            int rc = usb2any.readI2CInternal((ushort)device, (ushort)regaddr, (ushort)buffer.Length, buffer);
            if (rc < 0)
            {
                FireErrorMessageEvent(String.Format("Error I2C Read: device 0x{0:X2}, Address 0x{1:X2}: {2}; Message: {3}", device, regaddr, rc, usb2any.getLastErrorMessage(true)));
                return -1;
            }

            return buffer[0];
        }

        /// <summary>
        /// Setting this changes the check box; when the value changes,
        /// checkBoxPullUps_CheckedChanged runs and calls the adapter.
        /// </summary>
        public bool EnablePullups
        {
            get { return checkBoxPullUps.Checked; }
            set { checkBoxPullUps.Checked = value; }
        }

        /// <summary>
        /// Writes controldata to controladdr, then reads regaddr even if that write failed. Each
        /// error message is fetched right after its own call, so the combined report keeps both. On
        /// a negative write or read result it returns 0, which a caller cannot tell apart from a
        /// register that holds 0.
        /// </summary>
        public int ReadSpecial(int device, int regaddr, int controladdr, int controldata)
        {
            byte[] buffer = new byte[1];
            int rc;
            int err = usb2any.writeI2CRegister(device, controladdr, controldata);
            string msg1 = usb2any.getLastErrorMessage(this.TiMode);

            rc = usb2any.readI2CInternal((ushort)device, (ushort)regaddr, (ushort)buffer.Length, buffer);
            string msg2 = usb2any.getLastErrorMessage(this.TiMode);
            if (rc < 0 || err < 0)
            {
                if (TiMode)
                    FireErrorMessageEvent(String.Format("Error I2C Write: device 0x{0:X2}, Address 0x{1:X2}: {2}; Message: {3}\nError I2C Read: device 0x{0:X2}, Address 0x{1:X2}: {4}; Message: {5}", device, regaddr, err, msg1, rc, msg2));
                else
                    FireErrorMessageEvent(msg2);
                return 0;
            }

            return buffer[0];
        }

        /// <summary>
        /// The getter reports only the primary box; the setter applies to both boxes.
        /// </summary>
        public bool ReadOnly 
        {
            get { return i2CAddressPrimary.ReadOnly; }
            set { i2CAddressPrimary.ReadOnly = value; i2CAddressSecondary.ReadOnly = value; }
        }

        public delegate void OnErrorMessage(String errorMessage);
        public event OnErrorMessage ErrorMessage;
        /// <summary>
        /// With no subscriber the message is dropped, so failures reported by this control go
        /// unseen unless ErrorMessage is handled.
        /// </summary>
        protected virtual void FireErrorMessageEvent(String msg)
        {
            if (ErrorMessage != null) 
                ErrorMessage(msg);
        }   // end of FireErrorMessageEvent()

        /// <summary>
        /// Visibility doubles as the switch for secondary-device reads: readFromDevice looks at the
        /// secondary box only while it is shown.
        /// </summary>
        public bool UseSecondaryDevice
        {
            get { return this.i2CAddressSecondary.Visible; }
            set { i2CAddressSecondary.Visible = value; }
        }

        public string PrimaryDeviceName
        {
            get { return this.i2CAddressPrimary.DeviceName; }
            set { this.i2CAddressPrimary.DeviceName = value; }
        }

        public string SecondaryDeviceName
        {
            get { return this.i2CAddressSecondary.DeviceName; }
            set { this.i2CAddressSecondary.DeviceName = value; }
        }

        /// <summary>
        /// Both fields default to 0, so reads go through ReadSpecial with control register 0 until
        /// the field is set to -1, the value that selects a plain Read.
        /// </summary>
        public int PrimaryControlRegister { get { return primaryControlRegister; } set { primaryControlRegister = value; } }
        public int SecondaryControlRegister { get { return secondaryControlRegister; } set { secondaryControlRegister = value; } }
        private int primaryControlRegister;
        private int secondaryControlRegister;
    }
}
