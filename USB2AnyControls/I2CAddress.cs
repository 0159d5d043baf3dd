/*
 * A Windows Forms control that edits a 7-bit I2C device address in three linked views: seven Bit
 * toggle buttons, a text box and a selector for decimal, hex or octal. The integer field value is
 * the state they share. Each way in writes value and then redraws the other views. Toggling a
 * button rebuilds value and redraws the text, pressing Enter parses the text and sets the buttons,
 * and the Value setter redraws both. A failed parse turns the text box red, and the next
 * successful redraw resets it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RegisterControls;

namespace USB2AnyControls {
    public class I2CAddress : UserControl {
        private IContainer components;
        private Label labelName;
        private RegisterControls.Bit bit1;
        private RegisterControls.Bit bit2;
        private RegisterControls.Bit bit3;
        private RegisterControls.Bit bit4;
        private RegisterControls.Bit bit5;
        private RegisterControls.Bit bit6;
        private RegisterControls.Bit bit7;
        private RegisterControls.Bit bit0;
        private ComboBox comboBoxType;
        private TextBox textBoxValue;
        private List<RegisterControls.Bit> register;
        /// <summary>
        /// Current address; the Value setter stores any int, and the text shows the whole number.
        /// </summary>
        private int value;
        private bool readOnly;

        protected override void Dispose( bool disposing ) {
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Layout places bit0 at the right (x=339) and bit7 at the left (x=3), 48 px apart, so the
        /// most significant bit reads first; bit1 to bit7 are wired to bit_ValueChanged, while bit0
        /// is inactive and unwired.
        /// </summary>
        private void InitializeComponent() {
            this.labelName = new System.Windows.Forms.Label();
            this.bit1 = new RegisterControls.Bit();
            this.bit2 = new RegisterControls.Bit();
            this.bit3 = new RegisterControls.Bit();
            this.bit4 = new RegisterControls.Bit();
            this.bit5 = new RegisterControls.Bit();
            this.bit6 = new RegisterControls.Bit();
            this.bit7 = new RegisterControls.Bit();
            this.bit0 = new RegisterControls.Bit();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelName.Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.labelName.Location = new System.Drawing.Point( 3, 3 );
            this.labelName.Margin = new System.Windows.Forms.Padding( 3 );
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size( 277, 23 );
            this.labelName.TabIndex = 49;
            this.labelName.Text = "Device Address";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bit1
            // 
            this.bit1.Active = true;
            this.bit1.AutoSize = true;
            this.bit1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bit1.Caption = "Bit 1";
            this.bit1.Description = "";
            this.bit1.Location = new System.Drawing.Point( 291, 29 );
            this.bit1.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
            this.bit1.Name = "bit1";
            this.bit1.ReadOnly = false;
            this.bit1.Size = new System.Drawing.Size( 42, 49 );
            this.bit1.TabIndex = 50;
            this.bit1.Tooltip = "";
            this.bit1.Value = 0;
            this.bit1.ValueChanged += new RegisterControls.Bit.OnValueChangedHandler( this.bit_ValueChanged );
            // 
            // bit2
            // 
            this.bit2.Active = true;
            this.bit2.AutoSize = true;
            this.bit2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bit2.Caption = "Bit 2";
            this.bit2.Description = "";
            this.bit2.Location = new System.Drawing.Point( 243, 29 );
            this.bit2.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
            this.bit2.Name = "bit2";
            this.bit2.ReadOnly = false;
            this.bit2.Size = new System.Drawing.Size( 42, 49 );
            this.bit2.TabIndex = 51;
            this.bit2.Tooltip = "";
            this.bit2.Value = 0;
            this.bit2.ValueChanged += new RegisterControls.Bit.OnValueChangedHandler( this.bit_ValueChanged );
            // 
            // bit3
            // 
            this.bit3.Active = true;
            this.bit3.AutoSize = true;
            this.bit3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bit3.Caption = "Bit 3";
            this.bit3.Description = "";
            this.bit3.Location = new System.Drawing.Point( 195, 29 );
            this.bit3.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
            this.bit3.Name = "bit3";
            this.bit3.ReadOnly = false;
            this.bit3.Size = new System.Drawing.Size( 42, 49 );
            this.bit3.TabIndex = 52;
            this.bit3.Tooltip = "";
            this.bit3.Value = 0;
            this.bit3.ValueChanged += new RegisterControls.Bit.OnValueChangedHandler( this.bit_ValueChanged );
            // 
            // bit4
            // 
            this.bit4.Active = true;
            this.bit4.AutoSize = true;
            this.bit4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bit4.Caption = "Bit 4";
            this.bit4.Description = "";
            this.bit4.Location = new System.Drawing.Point( 147, 29 );
            this.bit4.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
            this.bit4.Name = "bit4";
            this.bit4.ReadOnly = false;
            this.bit4.Size = new System.Drawing.Size( 42, 49 );
            this.bit4.TabIndex = 53;
            this.bit4.Tooltip = "";
            this.bit4.Value = 0;
            this.bit4.ValueChanged += new RegisterControls.Bit.OnValueChangedHandler( this.bit_ValueChanged );
            // 
            // bit5
            // 
            this.bit5.Active = true;
            this.bit5.AutoSize = true;
            this.bit5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bit5.Caption = "Bit 5";
            this.bit5.Description = "";
            this.bit5.Location = new System.Drawing.Point( 99, 29 );
            this.bit5.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
            this.bit5.Name = "bit5";
            this.bit5.ReadOnly = false;
            this.bit5.Size = new System.Drawing.Size( 42, 49 );
            this.bit5.TabIndex = 54;
            this.bit5.Tooltip = "";
            this.bit5.Value = 0;
            this.bit5.ValueChanged += new RegisterControls.Bit.OnValueChangedHandler( this.bit_ValueChanged );
            // 
            // bit6
            // 
            this.bit6.Active = true;
            this.bit6.AutoSize = true;
            this.bit6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bit6.Caption = "Bit 6";
            this.bit6.Description = "";
            this.bit6.Location = new System.Drawing.Point( 51, 29 );
            this.bit6.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
            this.bit6.Name = "bit6";
            this.bit6.ReadOnly = false;
            this.bit6.Size = new System.Drawing.Size( 42, 49 );
            this.bit6.TabIndex = 55;
            this.bit6.Tooltip = "";
            this.bit6.Value = 0;
            this.bit6.ValueChanged += new RegisterControls.Bit.OnValueChangedHandler( this.bit_ValueChanged );
            // 
            // bit7
            // 
            this.bit7.Active = true;
            this.bit7.AutoSize = true;
            this.bit7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bit7.Caption = "Bit 7";
            this.bit7.Description = "";
            this.bit7.Location = new System.Drawing.Point( 3, 29 );
            this.bit7.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
            this.bit7.Name = "bit7";
            this.bit7.ReadOnly = false;
            this.bit7.Size = new System.Drawing.Size( 42, 49 );
            this.bit7.TabIndex = 56;
            this.bit7.Tooltip = "";
            this.bit7.Value = 0;
            this.bit7.ValueChanged += new RegisterControls.Bit.OnValueChangedHandler( this.bit_ValueChanged );
            // 
            // bit0
            // 
            this.bit0.Active = false;
            this.bit0.AutoSize = true;
            this.bit0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bit0.Caption = "Bit 0";
            this.bit0.Description = "*R/W";
            this.bit0.Location = new System.Drawing.Point( 339, 29 );
            this.bit0.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
            this.bit0.Name = "bit0";
            this.bit0.ReadOnly = false;
            this.bit0.Size = new System.Drawing.Size( 42, 49 );
            this.bit0.TabIndex = 57;
            this.bit0.Tooltip = "";
            this.bit0.Value = 0;
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange( new object[] {
            "Decimal",
            "Hex",
            "Octal"} );
            this.comboBoxType.Location = new System.Drawing.Point( 322, 3 );
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size( 59, 21 );
            this.comboBoxType.TabIndex = 59;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler( this.comboBoxType_SelectedIndexChanged );
            // 
            // textBoxValue
            // 
            this.textBoxValue.Location = new System.Drawing.Point( 286, 3 );
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size( 30, 21 );
            this.textBoxValue.TabIndex = 58;
            this.textBoxValue.Text = "000";
            this.textBoxValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxValue.KeyDown += new System.Windows.Forms.KeyEventHandler( this.textBoxValue_KeyDown );
            // 
            // I2CAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add( this.textBoxValue );
            this.Controls.Add( this.comboBoxType );
            this.Controls.Add( this.bit0 );
            this.Controls.Add( this.bit7 );
            this.Controls.Add( this.bit6 );
            this.Controls.Add( this.bit5 );
            this.Controls.Add( this.bit4 );
            this.Controls.Add( this.bit3 );
            this.Controls.Add( this.bit2 );
            this.Controls.Add( this.bit1 );
            this.Controls.Add( this.labelName );
            this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.Name = "I2CAddress";
            this.Size = new System.Drawing.Size( 384, 78 );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        public I2CAddress() {
            // Must run before the list is built, because it creates the Bit controls the list
            // holds.
            InitializeComponent();
            // Only bit1 to bit7 go in the list, in order, so index i carries address bit i and
            // bit1 is the least significant; bit0 is the R/W bit and stays out of the value.
            register = new List<RegisterControls.Bit>();
            register.Add( bit1 );
            register.Add( bit2 );
            register.Add( bit3 );
            register.Add( bit4 );
            register.Add( bit5 );
            register.Add( bit6 );
            register.Add( bit7 );
            // Raises SelectedIndexChanged, so the text starts as hex "00".
            comboBoxType.SelectedIndex = 1;
        }

        /// <summary>
        /// Example: 90 shows as "90", "5A" or "132"; hex pads to two digits, octal to three.
        /// </summary>
        private void updateDisplayType() {
            // The cases follow the item order Decimal, Hex, Octal; with no selection the text is
            // left as it is.
            switch ( comboBoxType.SelectedIndex ) {
            case 0:
                textBoxValue.Text = Convert.ToString( value, 10 );
                break;
            case 1:
                textBoxValue.Text = Convert.ToString( value, 16 ).PadLeft( 2, '0' ).ToUpper();
                break;
            case 2:
                textBoxValue.Text = Convert.ToString( value, 8 ).PadLeft( 3, '0' );
                break;
            }
            // Clears the red that textBoxValue_KeyDown sets on a failed parse.
            textBoxValue.BackColor = Color.FromKnownColor( KnownColor.Window );
        }

        private void setBitButton( RegisterControls.Bit bit, int val ) {
            // Any non-zero input counts as set; callers pass value & 1, so it is 0 or 1 here.
            if ( val == 0 ) {
                bit.Value = 0;
            } else {
                bit.Value = 1;
            }
        }

        /// <summary>
        /// Shows only the low seven bits; 90 (1011010b) sets bit2, bit4, bit5 and bit7.
        /// </summary>
        private void updateBitsRepresentation() {
            // The local copy is shifted so the field keeps its value.
            int value = this.value;
            for ( int i = 0; i < 7; i++ ) {
                setBitButton( register[i], value & 0x1 );
                value = value >> 1;
            }
            textBoxValue.BackColor = Color.FromKnownColor( KnownColor.Window );
        }

        public int Value {
            get { return value; }
            set {
                this.value = value;
                // Both views are redrawn because writing the field raises no event of its own.
                updateBitsRepresentation();
                updateDisplayType();
            }
        }

        /// <summary>
        /// Rebuilds the value from the seven buttons, so it is always 0 to 127 here.
        /// </summary>
        private void bit_ValueChanged() {
            int val = 0;
            for ( int i = 0; i < register.Count; i++ ) {
                int bit = register[i].Value;
                // Button i adds 2^i; for example, bit2 and bit4 set (i = 1 and 3) give 2 + 8 = 10.
                val += ( int )( bit * Math.Pow( 2, i ) );
            }
            // Assigns the field, not Value, so the buttons are not redrawn from the result.
            value = val;
            updateDisplayType();
        }

        private void comboBoxType_SelectedIndexChanged( object sender, EventArgs e ) {
            updateDisplayType();
        }

        private void textBoxValue_KeyDown( object sender, KeyEventArgs e ) {
            if ( e.KeyCode == Keys.Enter ) {
                // A base of 0 makes Convert.ToInt32 throw, which the catch shows as red.
                int numBase = 0;
                switch ( comboBoxType.SelectedIndex ) {
                case 0:
                    numBase = 10;
                    break;
                case 1:
                    numBase = 16;
                    break;
                case 2:
                    numBase = 8;
                    break;
                }
                // The value is assigned only after a parse to a 7-bit address, so other text leaves
                // it unchanged; on success the text is not reformatted.
                try {
                    // Base 16 also accepts a "0x" prefix and can wrap to a negative number, for
                    // example "FFFFFFFF" gives -1, which the range check then rejects; "FF" gives
                    // 255 and is rejected as well.
                    int address = Convert.ToInt32( textBoxValue.Text, numBase );
                    if ( address < 0 || address > 127 )
                        throw new OverflowException();
                    value = address;
                    updateBitsRepresentation();
                } catch ( Exception ) {
                    textBoxValue.BackColor = Color.Red;
                }
            }
        }

        public string DeviceName {
            get { return labelName.Text; }
            set { labelName.Text = value; }
        }

        public bool ReadOnly {
            get { return readOnly; }
            set {
                readOnly = value;
                textBoxValue.ReadOnly = value;
                // bit0 is not in the list, and the base selector stays enabled.
                foreach ( RegisterControls.Bit b in register )
                    b.ReadOnly = value;
            }
        }
    }
}
