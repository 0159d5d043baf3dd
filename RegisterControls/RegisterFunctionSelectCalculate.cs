/*
 * Offers a dropdown of evenly spaced computed values for a bit field inside a register. updateList
 * builds MaxSteps + 1 labelled entries from MinVal, MaxVal, Factor and Appendix, rebuilding them
 * whenever one of those changes and keeping the selection if its index still exists. The selected
 * index is the field's value: the Value setter masks the register with the mask derived from
 * BitLSB and BitMSB and shifts it down to an index, and the getter shifts it back up. ValueChanged
 * fires on a user selection or on a Value set that changes the field, with blockEvent preventing a
 * second firing.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RegisterControls
{
    public class RegisterFunctionSelectCalculate : RegisterControl
    {
        private string description;

        private int bitLSB;
        private int bitMSB;

        /// <summary>
        /// Mask of the field within bits 0 to 7, rebuilt by setBitmask whenever BitLSB or BitMSB is
        /// set.
        /// </summary>
        private int bitmask;

        private string appendix;
        private float minVal;
        private float maxVal;
        private float factor;
        /// <summary>
        /// Divisor for the step size in updateList and RealValue.
        /// </summary>
        private int maxsteps;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.ComboBox comboBoxFunctionSelect;

        public RegisterFunctionSelectCalculate()
        {
            InitializeComponent();
            description = labelCaption.Text;
            updateList();
        }

        /// <summary>
        /// Set or get the value of the control. Only value for the portion of the register (maximum bitmask) is accepted.
        /// </summary>
        public override int Value
        {
            get
            {
                // The selected index in the field's register bits, the form the setter takes: after
                // Value = 0xB6 with BitLSB 2 and BitMSB 3 it reads 0x04.
                return comboBoxFunctionSelect.Items.Count > 0 ? comboBoxFunctionSelect.SelectedIndex << bitLSB : -1;
            }
            set
            {
                // A set whose field bits equal the current ones changes nothing and raises no
                // event. The initial maskedValue of -1 can never match, since the mask covers only
                // bits 0 to 7, so the first set always applies.
                if ((value & bitmask) != maskedValue)
                {
                    maskedValue = value & bitmask;
                    // The selection raises ValueChanged once, below, not again from its handler.
                    blockEvent = true;
                    // The shifted field must be below the item count, MaxSteps + 1, since ComboBox
                    // rejects a larger SelectedIndex with an exception.
                    comboBoxFunctionSelect.SelectedIndex = (maskedValue >> bitLSB);
                    blockEvent = false;
                    FireValueChangedEvent();
                }
            }
        }

        /// <summary>
        /// Field bits in register position; also rewritten by the selection handler.
        /// </summary>
        private int maskedValue = -1;

        /// <summary>
        /// Set or get the memory locaton of the control (register, EEPROM)
        /// </summary>
        public override int Address
        {
            get;
            set;
        }

        private Collection<string> functions = new Collection<string>();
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



        /// <summary>
        /// Builds the mask from bit 7 down: with BitLSB 4 and BitMSB 6 it yields 0x70. Positions
        /// above 7 contribute nothing, and a BitLSB greater than BitMSB gives 0.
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

        private void comboBoxFunctionSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps maskedValue in step with the displayed choice, so the next Value set compares
            // against what is shown.
            maskedValue = comboBoxFunctionSelect.SelectedIndex << bitLSB;
            if (!blockEvent)
                FireValueChangedEvent();
        }

        public string Appendix
        {
            get
            {
                return appendix;
            }
            set
            {
                // Each of these parameter setters rebuilds the whole list immediately.
                appendix = value;
                updateList();
            }
        }

        public float MinVal
        {
            get
            {
                return minVal;
            }
            set
            {
                minVal = value;
                updateList();
            }
        }

        public float MaxVal
        {
            get
            {
                return maxVal;
            }
            set
            {
                maxVal = value;
                updateList();
            }
        }

        public float Factor
        {
            get
            {
                return factor;
            }
            set
            {
                factor = value;
                updateList();
            }
        }

        public int MaxSteps
        {
            get
            {
                return maxsteps;
            }
            set
            {
                maxsteps = value;
                updateList();
            }
        }

        public float RealValue
        {
            get
            {
                // Same formula as the list entries: with MinVal 0, MaxVal 10, MaxSteps 4, Factor 1
                // and index 2 it gives (10 / 4 * 2 + 0) * 1 = 5.
                return ((maxVal - minVal) / maxsteps * comboBoxFunctionSelect.SelectedIndex + minVal) * factor;
            }
        }

        private void updateList()
        {
            // Remembers the selection so it survives the rebuild.
            int oldSel = comboBoxFunctionSelect.SelectedIndex;
            comboBoxFunctionSelect.Items.Clear();
            // One entry per step from 0 to MaxSteps inclusive, formatted with two decimals in the
            // current culture: MinVal 0, MaxVal 10, MaxSteps 4, Factor 1 and Appendix V give 0.00
            // V, 2.50 V, 5.00 V, 7.50 V and 10.00 V.
            for (int i = 0; i < maxsteps+1; i++)
                comboBoxFunctionSelect.Items.Add(string.Format("{0:0.00} {1}", ((maxVal - minVal) / maxsteps * i + minVal) * factor, appendix));
            blockEvent = true;
            // Keeps the old index if it still exists, otherwise clears the selection; blockEvent
            // stops this reselection from raising ValueChanged.
            comboBoxFunctionSelect.SelectedIndex = oldSel < comboBoxFunctionSelect.Items.Count ? oldSel : -1;
            blockEvent = false;
        }

        bool blockEvent = false;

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
            // RegisterFunctionSelectCalculate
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
    }
}
