/*
 * Shows one register field as a vertical slider whose integer code maps linearly onto a real range
 * from MinVal to MaxVal. Two text boxes show the real value and the raw code, the code in decimal,
 * hex or octal as picked in the combo box. The step buttons, both text boxes and the Value setter
 * all go through setTrackBarVal, which clamps the code and refreshes the step buttons. Dragging
 * the slider refreshes the texts and step buttons itself instead. User changes raise
 * FireValueChangedEvent, and the Read, Read2 and Write buttons raise hardware events on the base
 * RegisterControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RegisterControls
{
    public partial class RegisterTrackBar : RegisterControl
    {
        private float		minVal;
        private float		maxVal;
        private int			address;
        private int			registerBitLSB;
        private int			registerBitMSB;
        private string		registerName;

        private	int			device		= -1;
		private	bool		manualUpdateEnabled = true;

		private int			maxSteps	= -1;

		public RegisterTrackBar()
		{
			InitializeComponent();

            // Picking index 1 (Hex) raises SelectedIndexChanged, so the texts start out in
            // two-digit hex.
            comboBoxType.SelectedIndex = 1;
			updateTrackbarLabels();
			updateDisplayTexts();
			buttonEnableCheck();

			//The write button
			btnWrite = buttonSet;
			btnRead = buttonGet;
			btnRead2 = buttonGet2;
		}
		public float MinVal 
		{
			set 
			{
				minVal = value;
				updateTrackbarLabels();
				updateDisplayTexts();
			}
			get 
			{
				return minVal;
			}
		}
		public float MaxVal
		{
			set 
			{
				maxVal = value;
				updateTrackbarLabels();
				updateDisplayTexts();
			}
			get 
			{
				return maxVal;
			}
		}
		public int MaxSteps
		{
			set 
			{
				maxSteps = value;
				mediaSliderReg.Maximum = maxSteps;
			}
			get 
			{
				return maxSteps;
			}
		}	
		public override int Address 
		{
			set 
			{
				address = value;
			}
			get 
			{
				return address;
			}
		}
		public override int Device 
		{
			set 
			{
				device = value;
			}
			get 
			{
				return device;
			}
		}
		public int RegisterBitLSB 
		{
			set 
			{
				registerBitLSB = value;
			}
			get 
			{
				return registerBitLSB;
			}
		}
		public int RegisterBitMSB 
		{
			set 
			{
				registerBitMSB = value;
			}
			get 
			{
				return registerBitMSB;
			}
		}
		public string RegisterName 
		{
			set 
			{
				registerName = value;
				labelName.Text = registerName;
			}
			get 
			{
				return registerName;
			}
		}
		public override int Value 
		{
			set 
			{
				// The change event fires only when the code really differs. setTrackBarVal clamps
				// the value, so an out-of-range value lands on the nearest end.
				if (mediaSliderReg.Value != value)
				{
					setTrackBarVal(value);
					FireValueChangedEvent();
				}
			}
			get 
			{
                return mediaSliderReg.Value;
			}
		}
		/// <summary>
		/// This only enables or disables the three read/write buttons; the slider and step buttons
		/// stay usable.
		/// </summary>
		public bool ManualUpdateEnabled 
		{
			set
			{
				manualUpdateEnabled = value;
				buttonGet.Enabled = manualUpdateEnabled;
				buttonGet2.Enabled = manualUpdateEnabled;
				buttonSet.Enabled = manualUpdateEnabled;
			}
			get 
			{
				return manualUpdateEnabled;
			}
		}


		/// <summary>
		/// Labels mark the ends and quarter points of the real range, with MaxVal in the top row.
		/// For example, min 0 and max 4 give 4.0, 3.0, 2.0, 1.0, 0.0 from top to bottom.
		/// </summary>
		private void updateTrackbarLabels()
		{
			labelMinVal.Text	= String.Format("{0:0.0}",minVal);
			labelMaxVal.Text	= String.Format("{0:0.0}",maxVal);
			labelHalfRange.Text	= String.Format("{0:0.0}",(maxVal-minVal)/2.0f+minVal);
			label1QRange.Text	= String.Format("{0:0.0}",(maxVal-minVal)/4.0f+minVal);
			label3QRange.Text	= String.Format("{0:0.0}",(maxVal-minVal)/4.0f*3.0f+minVal);
		}
		private void updateDisplayTexts()
		{
			//The converted value
			float			dValue;
			float			stepValue;
			int				bitBase		= 0;
			int				bitPadding	= 0;

            // Real units per code: with min 0, max 3.1 and codes 0 to 31, one code is 0.1. This
            // needs the slider range to be nonzero.
            stepValue = (maxVal - minVal) / (mediaSliderReg.Maximum - mediaSliderReg.Minimum);

			switch(comboBoxType.SelectedIndex)
			{
				case 0:
					bitBase		= 10;
					bitPadding	= 0;
					break;
				case 1:
					bitBase		= 16;
					bitPadding	= 2;
					break;
				case 2:
					bitBase		= 8;
					bitPadding	= 3;
					break;
			}
			
			dValue = minVal + (mediaSliderReg.Value * stepValue);

			textBoxDisplayVal.Text	= String.Format("{0:0.0}",dValue);
			// Code 10 in hex becomes "a", then "0a", then "0A". Decimal is not padded, and octal
			// is padded to three digits.
			textBoxRegVal.Text		= Convert.ToString(mediaSliderReg.Value,bitBase).PadLeft(bitPadding,'0').ToUpper();

			// Resetting the background clears the red marking left by a failed entry in either
			// box.
			textBoxRegVal.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
			textBoxDisplayVal.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
		}
        /// <summary>
        /// Dragging does not go through setTrackBarVal, so this handler refreshes the texts and
        /// step buttons itself.
        /// </summary>
        private void mediaSliderReg_Scrolled(object sender, EventArgs e)
        {
            updateDisplayTexts();
            buttonEnableCheck();
            FireValueChangedEvent();
        }
		private void buttonEnableCheck()
		{
            // Each step button stays enabled only while its Tag step fits inside the range. With
            // Maximum 31 and Value 28, maxDiff is 3, which disables +5 and keeps +1. With Value 2,
            // minDiff is -2: -2 <= -5 is false, so -5 is disabled, while -1 stays enabled.
            int maxDiff = mediaSliderReg.Maximum - mediaSliderReg.Value;
            int minDiff = mediaSliderReg.Minimum - mediaSliderReg.Value;
		
            buttonUp5.Enabled = (maxDiff >= (int)buttonUp5.Tag);
            buttonUp1.Enabled = (maxDiff >= (int)buttonUp1.Tag);
            buttonDown5.Enabled = (minDiff <= (int)buttonDown5.Tag);
            buttonDown1.Enabled = (minDiff <= (int)buttonDown1.Tag);

		}
		private void buttonStep_Click(object sender, System.EventArgs e)
		{
			Button			b;
			b = (Button)sender;

			// The designer sets Tag to the signed step: 1, 5, -1 or -5.
			int val = (int)b.Tag;

			setTrackBarVal(mediaSliderReg.Value + val);
			FireValueChangedEvent();
		}
		/// <summary>
		/// Any int may be passed in; it is clamped to the slider's Minimum..Maximum before it is
		/// assigned.
		/// </summary>
		private void setTrackBarVal(int val)
		{
            if (val > mediaSliderReg.Maximum)
            {
                val = mediaSliderReg.Maximum;
            }
            else if (val < mediaSliderReg.Minimum)
            {
                val = mediaSliderReg.Minimum;
            }

            mediaSliderReg.Value = val;

			buttonEnableCheck();
		}

        private void mediaSliderReg_ValueChanged(object sender, EventArgs e)
        {
            updateDisplayTexts();
        }

		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			updateDisplayTexts();
		}

		private void textBoxRegVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			int				bitBase = 0;

			if (e.KeyCode == Keys.Return)
			{
				switch(comboBoxType.SelectedIndex)
				{
					case 0:
						bitBase		= 10;
						break;
					case 1:
						bitBase		= 16;
						break;
					case 2:
						bitBase		= 8;
						break;
				}

				try
				{
					// The text is parsed in the base the combo box shows. Bad digits or an
					// overflow throw, which leaves the code as it was and marks the box red. A
					// parsed value outside the range is clamped.
					int newValue = Convert.ToInt32(textBoxRegVal.Text,bitBase);
					setTrackBarVal(newValue);
					// This reformats the box in the selected base and resets its background.
					updateDisplayTexts();
					FireValueChangedEvent();

				}
				catch (Exception)
				{
					textBoxRegVal.BackColor = System.Drawing.Color.Red;

				}
			}
		}

		private void textBoxDisplayVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			float			tempStepped;
			float			tempFValueToReach;
			float			tempFDeltaPlus;
			float			tempFDeltaMinus;
			int				tempIFloor;
			int				tempICeil;

			if (e.KeyCode == Keys.Return)
			{
				// These sentinels mean a target outside the range leaves one side unfound. That
				// side's huge delta then makes the other side win.
				tempFDeltaPlus	= System.Single.MinValue;
				tempFDeltaMinus	= System.Single.MaxValue;
				tempIFloor		= -1;
				tempICeil		= -1;
				tempStepped = (maxVal - minVal)/(mediaSliderReg.Maximum - mediaSliderReg.Minimum);
            
				try
				{
					tempFValueToReach	= Convert.ToSingle(textBoxDisplayVal.Text);
					// A scan over every code finds the highest value not above the target (the
					// floor) and the lowest value not below it (the ceiling).
					for (int i = mediaSliderReg.Minimum;i<=mediaSliderReg.Maximum;i++)
					{
						float newVal = minVal + i * tempStepped;
						if(newVal <= tempFValueToReach)
						{
							if (newVal > tempFDeltaPlus)
							{
								tempFDeltaPlus = newVal;
								tempIFloor = i;
							}
						}

						if(newVal >= tempFValueToReach)
						{
							if (newVal < tempFDeltaMinus)
							{
								tempFDeltaMinus = newVal;
								tempICeil = i;
							}
						}
					}

					float tempFCeilDelta	= tempFDeltaMinus - tempFValueToReach;
					float tempFFloorDelta	= tempFValueToReach - tempFDeltaPlus;
					// The nearer candidate wins, and a tie goes to the ceiling. With step 0.1 and
					// target 1.04, the floor is code 10 (1.0, delta 0.04) and the ceiling is code
					// 11 (1.1, delta 0.06), so code 10 is chosen.
					if (tempFFloorDelta < tempFCeilDelta)
					{
						setTrackBarVal(tempIFloor);
					}
					else
					{
						setTrackBarVal(tempICeil);
					}

					FireValueChangedEvent();

				}
				catch (Exception)
				{
					// Text that does not parse as a float leaves the code unchanged and marks the
					// box red.
					textBoxDisplayVal.BackColor = System.Drawing.Color.Red;

				}
			}
		}

		private void buttonSet_Click(object sender, System.EventArgs e)
		{
			FireSetDataToHardwareEvent();
		}

		private void buttonGet_Click(object sender, System.EventArgs e)
		{
			// Read asks for data from the DAC memory, while Read2 asks for EEPROM.
			FireGetDataFromHardwareEvent(RegisterControl.EMemorySelector.eReadFromDac);
		}
        public float RealValue
        {
            get
            {
                // This uses the same code-to-real mapping as the display text box, just without
                // rounding.
                return minVal + mediaSliderReg.Value * ((maxVal - minVal) / (mediaSliderReg.Maximum - mediaSliderReg.Minimum));
            }
        }

        public string ReadButtonText
        {
            get
            {
                return buttonGet.Text;
            }
            set
            {
                buttonGet.Text = value;
            }
        }

        public string ReadButton2Text
        {
            get
            {
                return buttonGet2.Text;
            }
            set
            {
                buttonGet2.Text = value;
            }
        }

        public string WriteButtonText
        {
            get
            {
                return buttonSet.Text;
            }
            set
            {
                buttonSet.Text = value;
            }
        }

        private void buttonGet2_Click(object sender, EventArgs e)
        {
            FireGetDataFromHardwareEvent(RegisterControl.EMemorySelector.eReadFromEEPROM);
        }
    }
}
