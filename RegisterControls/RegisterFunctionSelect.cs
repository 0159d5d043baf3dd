using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RegisterControls
{
    public class RegisterFunctionSelect : RegisterControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.ComboBox comboBoxFunctionSelect;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBoxFunctionSelect = new System.Windows.Forms.ComboBox();
            this.labelCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBoxFunctionSelect
            // 
            this.comboBoxFunctionSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFunctionSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFunctionSelect.FormattingEnabled = true;
            this.comboBoxFunctionSelect.Location = new System.Drawing.Point(3, 28);
            this.comboBoxFunctionSelect.Name = "comboBoxFunctionSelect";
            this.comboBoxFunctionSelect.Size = new System.Drawing.Size(131, 21);
            this.comboBoxFunctionSelect.TabIndex = 1;
            this.comboBoxFunctionSelect.SelectedIndexChanged += new System.EventHandler(this.comboBoxFunctionSelect_SelectedIndexChanged);
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCaption.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCaption.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.Location = new System.Drawing.Point(3, 3);
            this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(131, 19);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "Caption";
            this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RegisterFunctionSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.comboBoxFunctionSelect);
            this.Controls.Add(this.labelCaption);
            this.Name = "RegisterFunctionSelect";
            this.Size = new System.Drawing.Size(137, 55);
            this.ResumeLayout(false);

        }

        public RegisterFunctionSelect()
        {
            InitializeComponent();
            description = labelCaption.Text;
        }

        /// <summary>
        /// Set or get the value of the control. Only value for the portion of the register (maximum bitmask) is accepted.
        /// </summary>
        public override int Value
        {
            get
            {
                // Returns the index, not the register bits: after Value = 0xB6 above it reads 1.
                // It is -1 when the list is empty or nothing is selected.
                return comboBoxFunctionSelect.Items.Count > 0 ? comboBoxFunctionSelect.SelectedIndex : -1;
            }
            set
            {
                // maskedValue starts at -1 and a masked value is never negative, so the first
                // assignment always applies; later ones apply only when the field's bits change.
                // Functions needs an entry for each value the field can hold, e.g. four for a
                // 2-bit field, or setting SelectedIndex throws.
                if ((value & bitmask) != maskedValue)
                {
                    maskedValue = value & bitmask;
                    // Shifts the field down to an index, e.g. BitLSB 2, BitMSB 3, value 0xB6: 0xB6
                    // & 0x0C = 0x04, index 1.
                    // The selection raises ValueChanged once, below, not again from its handler.
                    blockEvent = true;
                    comboBoxFunctionSelect.SelectedIndex = (maskedValue >> bitLSB);
                    blockEvent = false;
                    FireValueChangedEvent();
                }
            }
        }

        private int maskedValue = -1;
        private bool blockEvent = false;

        /// <summary>
        /// Set or get the memory locaton of the control (register, EEPROM)
        /// </summary>
        public override int Address
        {
            get;
            set;
        }

        private Collection<string> functions = new Collection<string>();
        private string description;
        private int device = -1;

        public override int Device
        {
            get
            {
                return device;
            }
            set
            {
                device = value;
            }
        }

        private int bitLSB;
        private int bitMSB;

        private int bitmask;

        /// <summary>
        /// Builds an 8-bit mask with ones from bitLSB to bitMSB inclusive, e.g. 2 and 4 give 0x1C.
        /// Bits outside 0..7 are dropped, and bitLSB above bitMSB gives 0.
        /// </summary>
        private void setBitmask()
        {
            bitmask = 0;
            for (int i = 7; i >= 0; i--)
            {
                bitmask <<= 1;
                if ((i >= bitLSB) && (i <= bitMSB))
                    bitmask |= 1;
            }
        }

        /// <summary>
        /// Get the bit mask after bit selection (read only)
        /// </summary>
        public int BitMask { get { return bitmask; } }

        /// <summary>
        /// Set or get the most significant bit (inclusive) to select the location of the control inside register
        /// </summary>
        public int BitMSB
        {
            get
            {
                return bitMSB;
            }
            set
            {
                bitMSB = value;
                setBitmask();
            }
        }

        /// <summary>
        /// Set or get the least significant bit (inclusive) to select the location of the control inside register
        /// </summary>
        public int BitLSB
        {
            get
            {
                return bitLSB;
            }
            set
            {
                bitLSB = value;
                setBitmask();
            }
        }

        /// <summary>
        /// Set or get the control's caption
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
                this.labelCaption.Text = value;
            }
        }

        /// <summary>
        /// Set or get the strings in the dropdown menu. The index of each string corrensponds to its value.
        /// </summary>
        public Collection<string> Functions
        {
            get
            {
                return functions;
            }

            // Only this setter reloads the drop-down; adding to the returned collection does not.
            // Clearing the items also drops the selection.
            set
            {
                functions = value;
                comboBoxFunctionSelect.Items.Clear();
                for (int i=0; i<functions.Count; i++)
                    comboBoxFunctionSelect.Items.Add(functions[i]);
            }
        }

        private void comboBoxFunctionSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            maskedValue = comboBoxFunctionSelect.SelectedIndex << bitLSB;
            if (!blockEvent)
                FireValueChangedEvent();
        }
    }
}
