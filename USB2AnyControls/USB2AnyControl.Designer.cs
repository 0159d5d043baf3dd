namespace USB2AnyControls
{
    partial class USB2AnyControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		} /* Dispose */

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxI2CSpeed = new System.Windows.Forms.ComboBox();
            this.labelI2CSpeed = new System.Windows.Forms.Label();
            this.checkBoxPullUps = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelInterface = new System.Windows.Forms.Label();
            this.textBoxSerial = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFirmware = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.i2CAddressPrimary = new USB2AnyControls.I2CAddress();
            this.i2CAddressSecondary = new USB2AnyControls.I2CAddress();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxI2CSpeed
            // 
            this.comboBoxI2CSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxI2CSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxI2CSpeed.FormattingEnabled = true;
            this.comboBoxI2CSpeed.Items.AddRange(new object[] {
            "100 kBit/s",
            "400 kBit/s",
            "10 kBit/s"});
            this.comboBoxI2CSpeed.Location = new System.Drawing.Point(3, 61);
            this.comboBoxI2CSpeed.Name = "comboBoxI2CSpeed";
            this.comboBoxI2CSpeed.Size = new System.Drawing.Size(182, 21);
            this.comboBoxI2CSpeed.TabIndex = 1;
            this.comboBoxI2CSpeed.SelectedIndexChanged += new System.EventHandler(this.comboBoxI2CSpeed_SelectedIndexChanged);
            // 
            // labelI2CSpeed
            // 
            this.labelI2CSpeed.AutoSize = true;
            this.labelI2CSpeed.Location = new System.Drawing.Point(3, 43);
            this.labelI2CSpeed.Name = "labelI2CSpeed";
            this.labelI2CSpeed.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelI2CSpeed.Size = new System.Drawing.Size(113, 16);
            this.labelI2CSpeed.TabIndex = 2;
            this.labelI2CSpeed.Text = "set transmission speed";
            // 
            // checkBoxPullUps
            // 
            this.checkBoxPullUps.Location = new System.Drawing.Point(3, 103);
            this.checkBoxPullUps.Name = "checkBoxPullUps";
            this.checkBoxPullUps.Size = new System.Drawing.Size(154, 17);
            this.checkBoxPullUps.TabIndex = 3;
            this.checkBoxPullUps.Text = "EnablePullups";
            this.checkBoxPullUps.UseVisualStyleBackColor = true;
            this.checkBoxPullUps.CheckedChanged += new System.EventHandler(this.checkBoxPullUps_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelInterface);
            this.panel1.Controls.Add(this.textBoxSerial);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBoxFirmware);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(190, 126);
            this.panel1.TabIndex = 4;
            // 
            // labelInterface
            // 
            this.labelInterface.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInterface.BackColor = System.Drawing.Color.Transparent;
            this.labelInterface.Location = new System.Drawing.Point(3, 3);
            this.labelInterface.Margin = new System.Windows.Forms.Padding(3);
            this.labelInterface.Name = "labelInterface";
            this.labelInterface.Size = new System.Drawing.Size(182, 40);
            this.labelInterface.TabIndex = 10;
            this.labelInterface.Text = "Interface not attached";
            this.labelInterface.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxSerial
            // 
            this.textBoxSerial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSerial.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxSerial.Location = new System.Drawing.Point(3, 62);
            this.textBoxSerial.Name = "textBoxSerial";
            this.textBoxSerial.ReadOnly = true;
            this.textBoxSerial.Size = new System.Drawing.Size(182, 20);
            this.textBoxSerial.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Serial number";
            // 
            // textBoxFirmware
            // 
            this.textBoxFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFirmware.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxFirmware.Location = new System.Drawing.Point(3, 101);
            this.textBoxFirmware.Name = "textBoxFirmware";
            this.textBoxFirmware.ReadOnly = true;
            this.textBoxFirmware.Size = new System.Drawing.Size(182, 20);
            this.textBoxFirmware.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Firmware version";
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.labelI2CSpeed);
            this.panel2.Controls.Add(this.comboBoxI2CSpeed);
            this.panel2.Controls.Add(this.checkBoxPullUps);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(199, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(190, 126);
            this.panel2.TabIndex = 9;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.i2CAddressPrimary, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.i2CAddressSecondary, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(392, 305);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // i2CAddressPrimary
            // 
            this.i2CAddressPrimary.AutoSize = true;
            this.i2CAddressPrimary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.i2CAddressPrimary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.i2CAddressPrimary, 2);
            this.i2CAddressPrimary.DeviceName = "Device Address";
            this.i2CAddressPrimary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.i2CAddressPrimary.Location = new System.Drawing.Point(3, 135);
            this.i2CAddressPrimary.Name = "i2CAddressPrimary";
            this.i2CAddressPrimary.ReadOnly = false;
            this.i2CAddressPrimary.Size = new System.Drawing.Size(386, 80);
            this.i2CAddressPrimary.TabIndex = 0;
            this.i2CAddressPrimary.Value = 74;
            // 
            // i2CAddressSecondary
            // 
            this.i2CAddressSecondary.AutoSize = true;
            this.i2CAddressSecondary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.i2CAddressSecondary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.i2CAddressSecondary, 2);
            this.i2CAddressSecondary.DeviceName = "Device Address";
            this.i2CAddressSecondary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.i2CAddressSecondary.Location = new System.Drawing.Point(3, 221);
            this.i2CAddressSecondary.Name = "i2CAddressSecondary";
            this.i2CAddressSecondary.ReadOnly = false;
            this.i2CAddressSecondary.Size = new System.Drawing.Size(386, 80);
            this.i2CAddressSecondary.TabIndex = 10;
            this.i2CAddressSecondary.Value = 0;
            this.i2CAddressSecondary.Visible = false;
            // 
            // USB2AnyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "USB2AnyControl";
            this.Size = new System.Drawing.Size(398, 311);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        } /* InitializeComponent */

        #endregion

        private I2CAddress i2CAddressPrimary;
        private System.Windows.Forms.ComboBox comboBoxI2CSpeed;
        private System.Windows.Forms.Label labelI2CSpeed;
        private System.Windows.Forms.CheckBox checkBoxPullUps;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxFirmware;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxSerial;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelInterface;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private I2CAddress i2CAddressSecondary;
    }
}
