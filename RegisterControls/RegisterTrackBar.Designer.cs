namespace RegisterControls
{
    partial class RegisterTrackBar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.buttonDown5 = new System.Windows.Forms.Button();
            this.textBoxDisplayVal = new System.Windows.Forms.TextBox();
            this.buttonDown1 = new System.Windows.Forms.Button();
            this.buttonUp1 = new System.Windows.Forms.Button();
            this.labelMinVal = new System.Windows.Forms.Label();
            this.buttonUp5 = new System.Windows.Forms.Button();
            this.labelMaxVal = new System.Windows.Forms.Label();
            this.labelHalfRange = new System.Windows.Forms.Label();
            this.label3QRange = new System.Windows.Forms.Label();
            this.label1QRange = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxRegVal = new System.Windows.Forms.TextBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.buttonGet = new System.Windows.Forms.Button();
            this.buttonSet = new System.Windows.Forms.Button();
            this.mediaSliderReg = new MediaSlider.MediaSlider();
            this.buttonGet2 = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelName.Location = new System.Drawing.Point(3, 3);
            this.labelName.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(100, 19);
            this.labelName.TabIndex = 9;
            this.labelName.Text = "Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonDown5
            // 
            this.buttonDown5.Location = new System.Drawing.Point(3, 375);
            this.buttonDown5.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.buttonDown5.Name = "buttonDown5";
            this.buttonDown5.Size = new System.Drawing.Size(100, 20);
            this.buttonDown5.TabIndex = 8;
            this.buttonDown5.Tag = -5;
            this.buttonDown5.Text = "-5 Codes";
            this.buttonDown5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonDown5.UseVisualStyleBackColor = true;
            this.buttonDown5.Click += new System.EventHandler(this.buttonStep_Click);
            // 
            // textBoxDisplayVal
            // 
            this.textBoxDisplayVal.Location = new System.Drawing.Point(3, 24);
            this.textBoxDisplayVal.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.textBoxDisplayVal.Name = "textBoxDisplayVal";
            this.textBoxDisplayVal.Size = new System.Drawing.Size(100, 20);
            this.textBoxDisplayVal.TabIndex = 1;
            this.textBoxDisplayVal.Text = "4";
            this.textBoxDisplayVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDisplayVal_KeyDown);
            // 
            // buttonDown1
            // 
            this.buttonDown1.Location = new System.Drawing.Point(3, 353);
            this.buttonDown1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.buttonDown1.Name = "buttonDown1";
            this.buttonDown1.Size = new System.Drawing.Size(100, 20);
            this.buttonDown1.TabIndex = 7;
            this.buttonDown1.Tag = -1;
            this.buttonDown1.Text = "-1 Code";
            this.buttonDown1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonDown1.UseVisualStyleBackColor = true;
            this.buttonDown1.Click += new System.EventHandler(this.buttonStep_Click);
            // 
            // buttonUp1
            // 
            this.buttonUp1.Location = new System.Drawing.Point(3, 91);
            this.buttonUp1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.buttonUp1.Name = "buttonUp1";
            this.buttonUp1.Size = new System.Drawing.Size(100, 20);
            this.buttonUp1.TabIndex = 6;
            this.buttonUp1.Tag = 1;
            this.buttonUp1.Text = "+1 Code";
            this.buttonUp1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonUp1.UseVisualStyleBackColor = true;
            this.buttonUp1.Click += new System.EventHandler(this.buttonStep_Click);
            // 
            // labelMinVal
            // 
            this.labelMinVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMinVal.Location = new System.Drawing.Point(3, 176);
            this.labelMinVal.Name = "labelMinVal";
            this.labelMinVal.Size = new System.Drawing.Size(43, 58);
            this.labelMinVal.TabIndex = 3;
            this.labelMinVal.Text = "MinVal";
            this.labelMinVal.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // buttonUp5
            // 
            this.buttonUp5.Location = new System.Drawing.Point(3, 69);
            this.buttonUp5.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.buttonUp5.Name = "buttonUp5";
            this.buttonUp5.Size = new System.Drawing.Size(100, 20);
            this.buttonUp5.TabIndex = 5;
            this.buttonUp5.Tag = 5;
            this.buttonUp5.Text = "+5 Codes";
            this.buttonUp5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonUp5.UseVisualStyleBackColor = true;
            this.buttonUp5.Click += new System.EventHandler(this.buttonStep_Click);
            // 
            // labelMaxVal
            // 
            this.labelMaxVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMaxVal.Location = new System.Drawing.Point(3, 0);
            this.labelMaxVal.Name = "labelMaxVal";
            this.labelMaxVal.Size = new System.Drawing.Size(43, 56);
            this.labelMaxVal.TabIndex = 2;
            this.labelMaxVal.Text = "MaxVal";
            this.labelMaxVal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelHalfRange
            // 
            this.labelHalfRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHalfRange.Location = new System.Drawing.Point(3, 93);
            this.labelHalfRange.Name = "labelHalfRange";
            this.labelHalfRange.Size = new System.Drawing.Size(43, 46);
            this.labelHalfRange.TabIndex = 10;
            this.labelHalfRange.Text = "HalfRange";
            this.labelHalfRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3QRange
            // 
            this.label3QRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3QRange.Location = new System.Drawing.Point(3, 56);
            this.label3QRange.Name = "label3QRange";
            this.label3QRange.Size = new System.Drawing.Size(43, 37);
            this.label3QRange.TabIndex = 11;
            this.label3QRange.Text = "3QRange";
            this.label3QRange.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1QRange
            // 
            this.label1QRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1QRange.Location = new System.Drawing.Point(3, 139);
            this.label1QRange.Name = "label1QRange";
            this.label1QRange.Size = new System.Drawing.Size(43, 37);
            this.label1QRange.TabIndex = 12;
            this.label1QRange.Text = "3QRange";
            this.label1QRange.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelMaxVal, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1QRange, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelMinVal, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelHalfRange, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3QRange, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 115);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(49, 234);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // textBoxRegVal
            // 
            this.textBoxRegVal.Location = new System.Drawing.Point(3, 46);
            this.textBoxRegVal.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.textBoxRegVal.Name = "textBoxRegVal";
            this.textBoxRegVal.Size = new System.Drawing.Size(32, 20);
            this.textBoxRegVal.TabIndex = 49;
            this.textBoxRegVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxRegVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRegVal_KeyDown);
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange(new object[] {
            "Decimal",
            "Hex",
            "Octal"});
            this.comboBoxType.Location = new System.Drawing.Point(41, 46);
            this.comboBoxType.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(62, 21);
            this.comboBoxType.TabIndex = 50;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // buttonGet
            // 
            this.buttonGet.Location = new System.Drawing.Point(3, 419);
            this.buttonGet.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Size = new System.Drawing.Size(100, 20);
            this.buttonGet.TabIndex = 52;
            this.buttonGet.Tag = -5;
            this.buttonGet.Text = "Read";
            this.buttonGet.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonGet.UseVisualStyleBackColor = true;
            this.buttonGet.Click += new System.EventHandler(this.buttonGet_Click);
            // 
            // buttonSet
            // 
            this.buttonSet.Location = new System.Drawing.Point(3, 397);
            this.buttonSet.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(100, 20);
            this.buttonSet.TabIndex = 51;
            this.buttonSet.Tag = -1;
            this.buttonSet.Text = "Write";
            this.buttonSet.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // mediaSliderReg
            // 
            this.mediaSliderReg.Animated = false;
            this.mediaSliderReg.AnimationSize = 0.2F;
            this.mediaSliderReg.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Fast;
            this.mediaSliderReg.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.mediaSliderReg.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.mediaSliderReg.BackColor = System.Drawing.SystemColors.Control;
            this.mediaSliderReg.BackgroundImage = null;
            this.mediaSliderReg.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mediaSliderReg.ButtonBorderColor = System.Drawing.Color.Black;
            this.mediaSliderReg.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mediaSliderReg.ButtonCornerRadius = ((uint)(4u));
            this.mediaSliderReg.ButtonSize = new System.Drawing.Size(24, 10);
            this.mediaSliderReg.ButtonStyle = MediaSlider.MediaSlider.ButtonType.Triangle;
            this.mediaSliderReg.ContextMenuStrip = null;
            this.mediaSliderReg.LargeChange = 2;
            this.mediaSliderReg.Location = new System.Drawing.Point(58, 115);
            this.mediaSliderReg.Margin = new System.Windows.Forms.Padding(0);
            this.mediaSliderReg.Maximum = 31;
            this.mediaSliderReg.Minimum = 0;
            this.mediaSliderReg.Name = "mediaSliderReg";
            this.mediaSliderReg.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.mediaSliderReg.ShowButtonOnHover = false;
            this.mediaSliderReg.Size = new System.Drawing.Size(45, 234);
            this.mediaSliderReg.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.mediaSliderReg.SmallChange = 1;
            this.mediaSliderReg.SmoothScrolling = true;
            this.mediaSliderReg.TabIndex = 53;
            this.mediaSliderReg.TickColor = System.Drawing.Color.DarkGray;
            this.mediaSliderReg.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.mediaSliderReg.TickType = MediaSlider.MediaSlider.TickMode.AllTicks;
            this.mediaSliderReg.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mediaSliderReg.TrackDepth = 6;
            this.mediaSliderReg.TrackFillColor = System.Drawing.Color.Transparent;
            this.mediaSliderReg.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(101)))), ((int)(((byte)(188)))));
            this.mediaSliderReg.TrackShadow = false;
            this.mediaSliderReg.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.mediaSliderReg.TrackStyle = MediaSlider.MediaSlider.TrackType.Standard;
            this.mediaSliderReg.Value = 0;
            this.mediaSliderReg.ValueChanged += new MediaSlider.MediaSlider.ValueChangedDelegate(this.mediaSliderReg_ValueChanged);
            this.mediaSliderReg.Scrolled += new MediaSlider.MediaSlider.ScrollDelegate(this.mediaSliderReg_Scrolled);
            // 
            // buttonGet2
            // 
            this.buttonGet2.Location = new System.Drawing.Point(3, 441);
            this.buttonGet2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.buttonGet2.Name = "buttonGet2";
            this.buttonGet2.Size = new System.Drawing.Size(100, 20);
            this.buttonGet2.TabIndex = 54;
            this.buttonGet2.Tag = -5;
            this.buttonGet2.Text = "Read2";
            this.buttonGet2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonGet2.UseVisualStyleBackColor = true;
            this.buttonGet2.Click += new System.EventHandler(this.buttonGet2_Click);
            // 
            // RegisterTrackBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.buttonGet2);
            this.Controls.Add(this.mediaSliderReg);
            this.Controls.Add(this.buttonGet);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.textBoxRegVal);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonDown5);
            this.Controls.Add(this.textBoxDisplayVal);
            this.Controls.Add(this.buttonDown1);
            this.Controls.Add(this.buttonUp1);
            this.Controls.Add(this.buttonUp5);
            this.Name = "RegisterTrackBar";
            this.Size = new System.Drawing.Size(106, 464);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxDisplayVal;
        private System.Windows.Forms.Label labelMaxVal;
        private System.Windows.Forms.Label labelMinVal;
        private System.Windows.Forms.Button buttonDown5;
        private System.Windows.Forms.Button buttonDown1;
        private System.Windows.Forms.Button buttonUp1;
        private System.Windows.Forms.Button buttonUp5;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelHalfRange;
        private System.Windows.Forms.Label label3QRange;
        private System.Windows.Forms.Label label1QRange;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBoxRegVal;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Button buttonGet;
        private System.Windows.Forms.Button buttonSet;
        private MediaSlider.MediaSlider mediaSliderReg;
        private System.Windows.Forms.Button buttonGet2;
    }
}
