/*
 * Provides a WinForms control that shows and edits one 8-bit register as eight bit toggles plus a
 * number box in decimal, hex or octal. The private value field is the one number both views show.
 * Toggle clicks rebuild it in bit_ValueChanged, Return in the box parses the text into it, and the
 * Value setter assigns it from code. Each path then refreshes the other view and raises
 * ValueChanged. The three buttons only call the inherited Fire methods, with the read buttons
 * naming the memory to read. The constructor must run InitializeComponent before it fills the bit
 * list, and Load then switches the box to hex.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace RegisterControls
{
    /// <summary>
    /// Editor for one 8-bit register. The toggle for bit i sits at register[i], with bit 0 as the
    /// least significant bit. The current number is held in the value field.
    /// </summary>
    public class Register8Bit : RegisterControl
    {
        #region Private

        #region Fields
        /// <summary>
        /// Shared by both views; updateBitsRepresentation may clear inactive bits from it, and bits
        /// above 7 can be held but never appear as toggles.
        /// </summary>
        private int value;
        private string registerName;
        private bool visibleManualRead2;
        /// <summary>
        /// Starts at -1 and is read or written only through the Device property.
        /// </summary>
        private int device = -1;

        /// <summary>
        /// Filled by the constructor in bit order. The ToolTips, BitNames and ActiveBits setters
        /// index this list, so a collection with more than eight entries throws.
        /// </summary>
        private readonly List<Bit> register = new List<Bit>();

        /// <summary>
        /// The bitNames and activeBits defaults match the Description and Active values set in
        /// InitializeComponent.
        /// </summary>
        private Collection<string> bitNames = new Collection<string> {"B0", "B1", "B2", "B3", "B4", "B5", "B6", "B7"};
        private Collection<bool> activeBits = new Collection<bool> {true, true, true, true, true, true, true, true};
        private Collection<string> toolTips = new Collection<string>{"Tip0", "Tip1", "Tip2", "Tip3", "Tip4", "Tip5", "Tip6", "Tip7"};

        private IContainer components;
        private Button buttonGet;
        private Button buttonSet;
        private TextBox textBoxValue;
        private ComboBox comboBoxType;
        private Label labelRegisterName;
        private Bit bit7;
        private Bit bit1;
        private Bit bit2;
        private Bit bit3;
        private Bit bit4;
        private Bit bit5;
        private Bit bit6;
        private Bit bit0;
        private Button buttonGet2;
        
        #endregion

        #region Methods

        /// <summary>
        /// Formats value in the selected base: 10 shows as "10", "0A" or "012". Hex is padded to
        /// two digits and octal to three. It also clears the red error colour left by a failed
        /// entry.
        /// </summary>
        private void updateDisplayType()
        {
            int val = value;
            // A SelectedIndex of -1 matches no case, so the text stays unchanged and only the
            // colour is reset.
            switch (comboBoxType.SelectedIndex)
            {

                // Display in decimal
                case 0:
                    textBoxValue.Text = Convert.ToString(val, 10);
                    break;
                    
                // Display in hex
                case 1:
                    // Padding comes before ToUpper, so 10 goes from "a" to "0a" to "0A".
                    textBoxValue.Text = Convert.ToString(val, 16).PadLeft(2, '0').ToUpper();
                    break;
                    
                // Display in octal
                case 2:
                    textBoxValue.Text = Convert.ToString(val, 8).PadLeft(3, '0');
                    break;
            }
            textBoxValue.BackColor = Color.FromKnownColor(KnownColor.Window);
        }
        
        private void setBitButton(Bit bit, int val)
        {
            // Maps any nonzero val to 1 and zero to 0.
            bit.Value = (val == 0) ? 0 : 1;
        }

        /// <summary>
        /// Pushes value into the toggles, least significant bit first, and then raises
        /// ValueChanged.
        /// </summary>
        private void updateBitsRepresentation()
        {
            int shiftedValue = value;

            // Only bits 0 to 7 are examined. Any bits above 7 are not shown and stay in value.
            for (int i = 0; i < 8; i++)
            {
                // An inactive bit goes through the Value setter, which re-enters this method and
                // updateDisplayType with that bit cleared, so the nested call also raises
                // ValueChanged before this loop resumes; for 0x81 with bit 7 inactive, Value ends
                // as 0x01.
                if (activeBits[i])
                {
                    // shiftedValue & 1 is bit i of the number, so for 0x05 only passes 0 and 2 set
                    // their toggles.
                    setBitButton(register[i], shiftedValue & 1);
                }
                else
                {
                    // Inactive bits are cleared from the value
                        if ((value & (int)Math.Pow(2, i)) != 0)
                            Value = Value - (int)Math.Pow(2, i);
                }
                // Shifting right puts bit i+1 at position 0 for the next pass.
                shiftedValue = shiftedValue >> 1;

            }
            // Removes the red marking that a rejected entry left in the text box.
            textBoxValue.BackColor = Color.FromKnownColor(KnownColor.Window);
            // In the Value setter this runs before updateDisplayType, so listeners see the new
            // number while the box still shows the old text.
            FireValueChangedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places bit7 at x 3 and bit0 at x 339, 48 pixels apart, so the most significant bit is
        /// leftmost, and wires every toggle's ValueChanged to bit_ValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            labelRegisterName = new Label();
            textBoxValue = new TextBox();
            comboBoxType = new ComboBox();
            buttonGet = new Button();
            buttonSet = new Button();
            bit0 = new Bit();
            bit6 = new Bit();
            bit5 = new Bit();
            bit4 = new Bit();
            bit3 = new Bit();
            bit2 = new Bit();
            bit1 = new Bit();
            bit7 = new Bit();
            buttonGet2 = new Button();
            SuspendLayout();
            // 
            // labelRegisterName
            // 
            labelRegisterName.BackColor = SystemColors.ControlDark;
            labelRegisterName.BorderStyle = BorderStyle.Fixed3D;
            labelRegisterName.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelRegisterName.Location = new Point(3, 3);
            labelRegisterName.Margin = new Padding(3);
            labelRegisterName.Name = "labelRegisterName";
            labelRegisterName.Size = new Size(277, 23);
            labelRegisterName.TabIndex = 49;
            labelRegisterName.Text = "Register name";
            labelRegisterName.TextAlign = ContentAlignment.TopCenter;
            // 
            // textBoxValue
            // 
            textBoxValue.Location = new Point(286, 3);
            textBoxValue.Name = "textBoxValue";
            textBoxValue.Size = new Size(30, 21);
            textBoxValue.TabIndex = 13;
            textBoxValue.Text = "000";
            textBoxValue.TextAlign = HorizontalAlignment.Center;
            textBoxValue.KeyDown += textBoxValue_KeyDown;
            // 
            // comboBoxType
            // 
            comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxType.FormattingEnabled = true;
            comboBoxType.Items.AddRange(new object[] {"Decimal", "Hex", "Octal"});
            comboBoxType.Location = new Point(322, 3);
            comboBoxType.Name = "comboBoxType";
            comboBoxType.Size = new Size(59, 21);
            comboBoxType.TabIndex = 48;
            comboBoxType.SelectedIndexChanged += comboBoxType_SelectedIndexChanged;
            // 
            // buttonGet
            // 
            buttonGet.Location = new Point(387, 32);
            buttonGet.Name = "buttonGet";
            buttonGet.Size = new Size(95, 23);
            buttonGet.TabIndex = 25;
            buttonGet.Text = "Read";
            buttonGet.UseVisualStyleBackColor = true;
            buttonGet.Click += buttonGet_Click;
            // 
            // buttonSet
            // 
            buttonSet.Location = new Point(387, 3);
            buttonSet.Name = "buttonSet";
            buttonSet.Size = new Size(95, 23);
            buttonSet.TabIndex = 24;
            buttonSet.Text = "Write";
            buttonSet.UseVisualStyleBackColor = true;
            buttonSet.Click += buttonSet_Click;
            // 
            // bit0
            // 
            bit0.Active = true;
            bit0.AutoSize = true;
            bit0.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bit0.Caption = "Bit 0";
            bit0.Description = "B0";
            bit0.Location = new Point(339, 29);
            bit0.Margin = new Padding(3, 0, 3, 0);
            bit0.Name = "bit0";
            bit0.Padding = new Padding(0, 0, 0, 9);
            bit0.ReadOnly = false;
            bit0.Size = new Size(42, 58);
            bit0.TabIndex = 57;
            bit0.Tooltip = null;
            bit0.Value = 0;
            bit0.ValueChanged += bit_ValueChanged;
            // 
            // bit6
            // 
            bit6.Active = true;
            bit6.AutoSize = true;
            bit6.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bit6.Caption = "Bit 6";
            bit6.Description = "B6";
            bit6.Location = new Point(51, 29);
            bit6.Margin = new Padding(3, 0, 3, 0);
            bit6.Name = "bit6";
            bit6.Padding = new Padding(0, 0, 0, 9);
            bit6.ReadOnly = false;
            bit6.Size = new Size(42, 58);
            bit6.TabIndex = 56;
            bit6.Tooltip = null;
            bit6.Value = 0;
            bit6.ValueChanged += bit_ValueChanged;
            // 
            // bit5
            // 
            bit5.Active = true;
            bit5.AutoSize = true;
            bit5.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bit5.Caption = "Bit 5";
            bit5.Description = "B5";
            bit5.Location = new Point(99, 29);
            bit5.Margin = new Padding(3, 0, 3, 0);
            bit5.Name = "bit5";
            bit5.Padding = new Padding(0, 0, 0, 9);
            bit5.ReadOnly = false;
            bit5.Size = new Size(42, 58);
            bit5.TabIndex = 55;
            bit5.Tooltip = null;
            bit5.Value = 0;
            bit5.ValueChanged += bit_ValueChanged;
            // 
            // bit4
            // 
            bit4.Active = true;
            bit4.AutoSize = true;
            bit4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bit4.Caption = "Bit 4";
            bit4.Description = "B4";
            bit4.Location = new Point(147, 29);
            bit4.Margin = new Padding(3, 0, 3, 0);
            bit4.Name = "bit4";
            bit4.Padding = new Padding(0, 0, 0, 9);
            bit4.ReadOnly = false;
            bit4.Size = new Size(42, 58);
            bit4.TabIndex = 54;
            bit4.Tooltip = null;
            bit4.Value = 0;
            bit4.ValueChanged += bit_ValueChanged;
            // 
            // bit3
            // 
            bit3.Active = true;
            bit3.AutoSize = true;
            bit3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bit3.Caption = "Bit 3";
            bit3.Description = "B3";
            bit3.Location = new Point(195, 29);
            bit3.Margin = new Padding(3, 0, 3, 0);
            bit3.Name = "bit3";
            bit3.Padding = new Padding(0, 0, 0, 9);
            bit3.ReadOnly = false;
            bit3.Size = new Size(42, 58);
            bit3.TabIndex = 53;
            bit3.Tooltip = null;
            bit3.Value = 0;
            bit3.ValueChanged += bit_ValueChanged;
            // 
            // bit2
            // 
            bit2.Active = true;
            bit2.AutoSize = true;
            bit2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bit2.Caption = "Bit 2";
            bit2.Description = "B2";
            bit2.Location = new Point(243, 29);
            bit2.Margin = new Padding(3, 0, 3, 0);
            bit2.Name = "bit2";
            bit2.Padding = new Padding(0, 0, 0, 9);
            bit2.ReadOnly = false;
            bit2.Size = new Size(42, 58);
            bit2.TabIndex = 52;
            bit2.Tooltip = null;
            bit2.Value = 0;
            bit2.ValueChanged += bit_ValueChanged;
            // 
            // bit1
            // 
            bit1.Active = true;
            bit1.AutoSize = true;
            bit1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bit1.Caption = "Bit 1";
            bit1.Description = "B1";
            bit1.Location = new Point(291, 29);
            bit1.Margin = new Padding(3, 0, 3, 0);
            bit1.Name = "bit1";
            bit1.Padding = new Padding(0, 0, 0, 9);
            bit1.ReadOnly = false;
            bit1.Size = new Size(42, 58);
            bit1.TabIndex = 51;
            bit1.Tooltip = null;
            bit1.Value = 0;
            bit1.ValueChanged += bit_ValueChanged;
            // 
            // bit7
            // 
            bit7.Active = true;
            bit7.AutoSize = true;
            bit7.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bit7.Caption = "Bit 7";
            bit7.Description = "B7";
            bit7.Location = new Point(3, 29);
            bit7.Margin = new Padding(3, 0, 3, 0);
            bit7.Name = "bit7";
            bit7.Padding = new Padding(0, 0, 0, 9);
            bit7.ReadOnly = false;
            bit7.Size = new Size(42, 58);
            bit7.TabIndex = 50;
            bit7.Tooltip = "";
            bit7.Value = 0;
            bit7.ValueChanged += bit_ValueChanged;
            // 
            // buttonGet2
            // 
            buttonGet2.Location = new Point(387, 61);
            buttonGet2.Name = "buttonGet2";
            buttonGet2.Size = new Size(95, 23);
            buttonGet2.TabIndex = 58;
            buttonGet2.Text = "Read2";
            buttonGet2.UseVisualStyleBackColor = true;
            buttonGet2.Click += buttonGet2_Click;
            // 
            // Register8Bit
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(buttonGet2);
            Controls.Add(bit0);
            Controls.Add(bit6);
            Controls.Add(bit5);
            Controls.Add(bit4);
            Controls.Add(bit3);
            Controls.Add(bit2);
            Controls.Add(bit1);
            Controls.Add(bit7);
            Controls.Add(labelRegisterName);
            Controls.Add(textBoxValue);
            Controls.Add(comboBoxType);
            Controls.Add(buttonSet);
            Controls.Add(buttonGet);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "Register8Bit";
            Size = new Size(485, 87);
            Load += Register8Bit_Load;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region Properties
        #endregion

        #endregion

        #region Public

        #region Fields
        #endregion

        #region Methods
        #endregion

        #region Properties

        #region Core

        /// <summary>
        /// With ShowAddress on, the label shows the address as two or more hex digits, e.g. "Gain
        /// (0x1A)" for Address 26.
        /// </summary>
        public string RegisterName
        {
            get { return registerName; }

            set
            {
                registerName = value;
                // Address is read at this point, so a later change to Address shows only when
                // RegisterName is set again or ShowAddress is turned on.
                if (showDeviceAddress)
                    labelRegisterName.Text = String.Format("{0} (0x{1:X2})", value, Address);
                else
                    labelRegisterName.Text = value;
            }
        }

        #endregion
        public Collection<string> ToolTips
        {
            get { return toolTips; }

            set
            {
                // The collection is kept by reference, and later edits to it reach the toggles
                // only when this setter runs again.
                toolTips = value;
                // Tooltips are matched to bits by position.
                for (int i = 0; i < toolTips.Count; i++)
                {
                     // A list shorter than eight leaves the remaining toggles with their earlier
                     // tooltips.
                     register[i].Tooltip = toolTips[i];
                   
                }
            }
        }
        public Collection<string> BitNames
        {
            get { return bitNames; }

            set
            {
                bitNames = value;
                for (int i = 0; i < bitNames.Count; i++)
                {
                    // The match is by position, as in ToolTips: entry i goes to bit i.
                    register[i].Description = bitNames[i];
                }
            }
        }
        public Collection<bool> ActiveBits
        {
            get { return activeBits; }

            set
            {
                activeBits = value;
                // Disabling a toggle only blocks user clicks. The bit is cleared from value on the
                // next updateBitsRepresentation call.
                for (int i = 0; i < activeBits.Count; i++)
                {
                    register[i].Enabled = activeBits[i];
                }
            }
        }

        /// <summary>
        /// Plain auto property with no side effects; the label picks up its value only through the
        /// RegisterName setter.
        /// </summary>
        public override int Address
        {
            get; set;
        }

        public override int Device
        {
            get { return device;}

            set {device = value;}
        }

        public bool VisibleManualRead2
        {
            get { return visibleManualRead2; }

            set
            {
                visibleManualRead2 = value;
                // Only the visibility changes, and the click handler stays attached.
                buttonGet2.Visible = visibleManualRead2;
            }
        }

        private bool showDeviceAddress;
        public bool ShowAddress
        {
            get { return showDeviceAddress; }
            set
            {
                showDeviceAddress = value;
                // Turning the flag on re-runs the RegisterName setter to add the address. Turning
                // it off leaves the label as it is until RegisterName is set again.
                if (value)
                {
                    RegisterName = registerName;
                }
            }
        }

        public override int Value
        {
            get
            {
                return value;
            }

            set
            {
                // Assigning the current value does nothing, so no ValueChanged event is raised.
                if (this.value != value)
                {
                    // The field is set before the views refresh because both update methods read
                    // it.
                    this.value = value;
                    updateBitsRepresentation();
                    updateDisplayType();
                }
            }
        }
        #region Constructor

        public Register8Bit()
        {
            // The bit fields are null until this call, so the Adds below must follow it. Their
            // order makes the list index equal the bit number.
            InitializeComponent();
            register.Add(bit0);
            register.Add(bit1);
            register.Add(bit2);
            register.Add(bit3);
            register.Add(bit4);
            register.Add(bit5);
            register.Add(bit6);
            register.Add(bit7);
            // Changing the index runs updateDisplayType through the SelectedIndexChanged handler.
            comboBoxType.SelectedIndex = 0;
            // Exposes the buttons to hosts through the base class properties.
            btnWrite = buttonSet;
            btnRead = buttonGet;
            btnRead2 = buttonGet2;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Load runs after the constructor chose decimal, so the box shows hex by first display;
        /// the index change runs updateDisplayType through the handler.
        /// </summary>
        private void Register8Bit_Load(object sender, EventArgs e)
        {
            // Always start showing hex
            comboBoxType.SelectedIndex = 1;
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateDisplayType();
        }

        private void textBoxValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return commits the text, and other keys are left to the text box.
            if (e.KeyCode == Keys.Return)
            {
                // With no selection the base stays 0. Convert.ToInt32 rejects that base, and the
                // catch below marks the box red.
                int num_base = 0;
                switch (comboBoxType.SelectedIndex)
                {
                    case 0:
                        num_base = 10;
                        break;
                    case 1:
                        // Base 16 also accepts a "0x" prefix, so "1A" and "0x1A" both give 26,
                        // shown as bits 1, 3 and 4.
                        num_base = 16;
                        break;
                    case 2:
                        num_base = 8;
                        break;
                }
                try
                {
                    // Assigns the field directly, skipping the Value change check. The toggles and
                    // ValueChanged are refreshed even for an unchanged number, but the text is not
                    // reformatted.
                    value = Convert.ToInt32(textBoxValue.Text, num_base);
                    // Bits above 7 in the parsed number, as from "1FF", stay in value while the
                    // toggles show only the low eight.
                    updateBitsRepresentation();
                }
                catch (Exception)
                {
                    // On any parse error, such as bad digits or overflow, value keeps its previous
                    // number.
                    textBoxValue.BackColor = Color.Red;
                }
            }
        }

        private void bit_ValueChanged()
        {
            // Rebuilds value from all eight toggles with weight 2^i. Bits 0 and 3 set give 1 + 8 =
            // 9. Any bits above 7 are dropped.
            int newVal = 0;

            for (int i = 0; i < register.Count; i++)
            {
                // Inactive toggles are summed like the others, because ActiveBits is not checked
                // on this path.
                int n = register[i].Value;

                newVal += (int)(n * Math.Pow(2, i));
            }
            // Bypasses the Value setter, so updateBitsRepresentation does not run and inactive
            // bits are not cleared here.
            value = newVal;
            updateDisplayType();
            FireValueChangedEvent();
        }

        private void buttonSet_Click(object sender, EventArgs e)
        {
            // Passes no number, and handlers can read it from Value.
            FireSetDataToHardwareEvent();
        }

        private void buttonGet_Click(object sender, EventArgs e)
        {
            // Read asks the host for the DAC copy, and Read2 asks for the EEPROM copy.
            FireGetDataFromHardwareEvent(EMemorySelector.eReadFromDac);
        }
        /// <summary>
        /// Only the caption changes; Read still requests the DAC copy whatever its text says.
        /// </summary>
        public string ReadButtonText
        {
            get { return buttonGet.Text; }
            set { buttonGet.Text = value; }
        }
        public string ReadButton2Text
        {
            get { return buttonGet2.Text; }
            set { buttonGet2.Text = value; }
        }
        public string WriteButtonText
        {
            get { return buttonSet.Text; }
            set { buttonSet.Text = value; }
        }
        private void buttonGet2_Click(object sender, EventArgs e)
        {
            FireGetDataFromHardwareEvent(EMemorySelector.eReadFromEEPROM);
        }
        #endregion

        #endregion

        #endregion
    }
}
