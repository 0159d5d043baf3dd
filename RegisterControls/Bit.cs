/*
 * Shows one register bit as a flat toggle button between a caption label above it and a
 * description label below it. Value, Active and clicks all go through setBitButton, which sets the
 * button text to "0" or "1", picks colours from the button's enabled state and stores the bit.
 * Only a click raises ValueChanged; setting Value or Active from code redraws without raising it.
 * The Tooltip text is attached to all three child controls when the control loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RegisterControls
{
    public class Bit : UserControl
    {
        public delegate void OnValueChangedHandler();
        /// <summary>
        /// Raised with no arguments after a click toggles the bit; handlers read Value for the new
        /// state.
        /// </summary>
        public event OnValueChangedHandler ValueChanged;

        protected virtual void FireValueChangedEvent()
        {
            if (ValueChanged != null)
                ValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label labelBitCaption;
        private System.Windows.Forms.Label labelBitDescription;
        private System.Windows.Forms.ToolTip toolTip1;
        private BitButton buttonBit;
        private string caption = "Bit";
        private string description = "B";
        /// <summary>
        /// Read only in Bit_Load, so the text takes effect when the control loads.
        /// </summary>
        private string toolTip = "";

        private bool active = true;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelBitCaption = new System.Windows.Forms.Label();
            this.labelBitDescription = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonBit = new RegisterControls.BitButton();
            this.SuspendLayout();
            // 
            // labelBitCaption
            // 
            this.labelBitCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBitCaption.Location = new System.Drawing.Point(0, 0);
            this.labelBitCaption.Margin = new System.Windows.Forms.Padding(0);
            this.labelBitCaption.Name = "labelBitCaption";
            this.labelBitCaption.Size = new System.Drawing.Size(42, 13);
            this.labelBitCaption.TabIndex = 28;
            this.labelBitCaption.Text = "Bit";
            this.labelBitCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelBitDescription
            // 
            this.labelBitDescription.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBitDescription.Location = new System.Drawing.Point(0, 36);
            this.labelBitDescription.Margin = new System.Windows.Forms.Padding(0);
            this.labelBitDescription.Name = "labelBitDescription";
            this.labelBitDescription.Size = new System.Drawing.Size(42, 13);
            this.labelBitDescription.TabIndex = 29;
            this.labelBitDescription.Text = "B";
            this.labelBitDescription.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonBit
            // 
            this.buttonBit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(105)))));
            this.buttonBit.FlatAppearance.BorderColor = System.Drawing.Color.Goldenrod;
            this.buttonBit.FlatAppearance.BorderSize = 2;
            this.buttonBit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBit.Location = new System.Drawing.Point(0, 13);
            this.buttonBit.Margin = new System.Windows.Forms.Padding(0);
            this.buttonBit.Name = "buttonBit";
            this.buttonBit.Size = new System.Drawing.Size(42, 23);
            this.buttonBit.TabIndex = 30;
            this.buttonBit.Text = "0";
            this.buttonBit.UseVisualStyleBackColor = false;
            this.buttonBit.Click += new System.EventHandler(this.buttonBit_Click);
            // 
            // Bit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.buttonBit);
            this.Controls.Add(this.labelBitCaption);
            this.Controls.Add(this.labelBitDescription);
            this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Name = "Bit";
            this.Size = new System.Drawing.Size(42, 49);
            this.Load += new System.EventHandler(this.Bit_Load);
            this.EnabledChanged += new System.EventHandler(this.Bit_EnabledChanged);
            this.ResumeLayout(false);

        }
        public Bit()
        {
            InitializeComponent();
        }

        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
                this.labelBitCaption.Text = caption;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                this.labelBitDescription.Text = description;
            }
        }

        public string Tooltip
        {
            get
            {
                return toolTip;
            }
            set
            {
                toolTip = value;
            }
        }

        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
                // Enabled is set before setBitButton because that method chooses the normal or
                // grey colours from buttonBit.Enabled.
                buttonBit.Enabled = active;
                labelBitDescription.Enabled = active;
                labelBitCaption.Enabled = active;
                setBitButton(buttonBit, this.value, false);
            }
        }

        /// <summary>
        /// Holds 0 or 1 once setBitButton has run: any non-zero input is stored as 1, so after
        /// Value = 5 the getter returns 1.
        /// </summary>
        private int value;

        public int Value 
        { 
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
                setBitButton(buttonBit, this.value, false);
            }
        }

        /// <summary>
        /// The fireEvent default of true is used only by the click handler; the Value and Active
        /// setters pass false.
        /// </summary>
        private void setBitButton(Button buttonBit, int val, bool fireEvent = true)
        {
            if (val == 0)
            {
                buttonBit.Text = "0";
                buttonBit.BackColor = buttonBit.Enabled ? Color.FromArgb(255, 255, 105) : Color.LightGray;
                buttonBit.FlatAppearance.BorderColor = buttonBit.Enabled ? Color.Goldenrod : Color.DarkGray;
                this.value = 0;
            }
            else
            {
                buttonBit.Text = "1";
                buttonBit.BackColor = buttonBit.Enabled ? Color.FromArgb(100, 150, 255) : Color.LightGray;
                buttonBit.FlatAppearance.BorderColor = buttonBit.Enabled ? Color.RoyalBlue : Color.DarkGray;
                this.value = 1;
            }
            if (fireEvent)
                FireValueChangedEvent();
        }

        private void buttonBit_Click(object sender, EventArgs e)
        {
            if (readOnly)
                return;

            // The button text stands for the current bit here; setBitButton writes text and value
            // together in both branches, so they agree.
            if (buttonBit.Text.Equals("0"))
            {
                setBitButton(buttonBit, 1);
            }
            else
            {
                setBitButton(buttonBit, 0);
            }
        }

        private void Bit_Load(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(labelBitDescription, toolTip);
            toolTip1.SetToolTip(labelBitCaption, toolTip);
            toolTip1.SetToolTip(buttonBit, toolTip);
        }

        private void Bit_EnabledChanged(object sender, EventArgs e)
        {
            // Mirrors the control's Enabled into Active, so disabling the control greys the button
            // and both labels.
            Active = this.Enabled;
        }

        /// <summary>
        /// ReadOnly only blocks clicks; the Value setter still changes the bit.
        /// </summary>
        private bool readOnly = false;

        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                this.readOnly = value;
            }
        }
    }
}
