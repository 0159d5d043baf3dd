/*
 * Base class for register editing controls: it declares virtual Value, Address and Device
 * properties and three events that derived controls raise through protected Fire methods:
 * ValueChanged after an edit, GetDataFromHardware with a memory selector, and SetDataToHardware.
 * Any work on the device is left to whatever handlers are attached. It also exposes write, read
 * and read2 buttons whose enabled state can be set through flags or enableButtons.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RegisterControls
{
    public class RegisterControl : UserControl
    {
        /// <summary>
        /// Passed to GetDataFromHardware handlers to say which of these memory operations is meant.
        /// </summary>
        public enum EMemorySelector
        {
            eReadFromDac,
            eReadFromEEPROM,
            eInitiateCopyDACtoEEPROM
        };

        public delegate void OnValueChangedHandler(RegisterControl sender);
        public delegate void OnGetDataFromHardwareHandler(RegisterControl sender, EMemorySelector memory);
        public delegate void OnSetDataToHardwareHandler(RegisterControl sender);
        public event OnValueChangedHandler ValueChanged;

        protected virtual void FireValueChangedEvent()
        {
            if (ValueChanged != null)
                ValueChanged(this);
        }

        /// <summary>
        /// Plain auto-properties here; the derived controls override Value to map it onto their
        /// dropdown.
        /// </summary>
        public virtual int Value
        {
            get;
            set;
        }

        public virtual int Address
        {
            get;
            set;
        }

        public virtual int Device
        {
            get;
            set;
        }

        public event OnGetDataFromHardwareHandler GetDataFromHardware;

        /// <summary>
        /// Each Fire method checks for null, so raising an event with no subscribers does nothing.
        /// </summary>
        protected virtual void FireGetDataFromHardwareEvent(EMemorySelector memory)
        {
            if (GetDataFromHardware != null)
                GetDataFromHardware(this, memory);
        }

        public event OnSetDataToHardwareHandler SetDataToHardware;

        protected virtual void FireSetDataToHardwareEvent()
        {
            if (SetDataToHardware != null)
                SetDataToHardware(this);
        }

        /// <summary>
        /// The setter replaces every handler of SetDataToHardware rather than combining with them,
        /// so only the last assigned handler is called.
        /// </summary>
        public OnSetDataToHardwareHandler SetDataToHardwareEvent
        {
            get { return SetDataToHardware; }
            set { SetDataToHardware = value; }
        }

        /// <summary>
        /// Like SetDataToHardwareEvent, assigning replaces all GetDataFromHardware handlers, and
        /// assigning null removes them.
        /// </summary>
        public OnGetDataFromHardwareHandler GetDataFromHardwareEvent
        {
            get { return GetDataFromHardware; }
            set { GetDataFromHardware = value; }
        }

        protected string testRegisterIndex;

        public Button ButtonWrite
        {
            get { return btnWrite; }
        }

        public Button ButtonRead
        {
            get { return btnRead; }
        }

        public Button ButtonRead2
        {
            get { return btnRead2; }
        }

        private bool buttonWriteEnabled = true;

        /// <summary>
        /// The getter returns the stored flag, not btnWrite.Enabled, so it can disagree with the
        /// button after enableButtons, which changes the buttons without touching the flags; the
        /// same holds for the two read flags.
        /// </summary>
        public bool ButtonWriteEnabled
        {
            get { return buttonWriteEnabled; }
            set { 
                buttonWriteEnabled = value;
                if (btnWrite != null)
                    btnWrite.Enabled = buttonWriteEnabled;
            }
        }

        private bool buttonReadEnabled = true;

        public bool ButtonReadEnabled
        {
            get { return buttonReadEnabled; }
            set { 
                buttonReadEnabled = value;
                if (btnRead != null)
                    btnRead.Enabled = buttonReadEnabled;
            }
        }

        private bool buttonRead2Enabled = true;

        public bool ButtonRead2Enabled
        {
            get { return buttonRead2Enabled; }
            set
            {
                buttonRead2Enabled = value;
                if (btnRead2 != null)
                    btnRead2.Enabled = buttonRead2Enabled;
            }
        }

        /// <summary>
        /// Enable or disable all buttons (write, read and read2) of this control
        /// </summary>
        /// <param name="write">Enable write button?</param>
        /// <param name="read">Enable read button?</param>
        /// <param name="read2">Enable read2 button?</param>
        public void enableButtons(bool write, bool read, bool read2)
        {
            if (btnWrite != null)
                btnWrite.Enabled = write;
            if (btnRead != null)
                btnRead.Enabled = read;
            if (btnRead2 != null)
                btnRead2.Enabled = read2;
        }

        public RegisterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These buttons stay null after this class's InitializeComponent, which creates only the
        /// component container, so the setters and enableButtons check each one for null.
        /// </summary>
        internal System.Windows.Forms.Button btnWrite;

        internal System.Windows.Forms.Button btnRead;

        /// <summary>
        /// Disposes the container that holds non-visual components, then lets the base class
        /// release the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Button btnRead2;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
