#region

using System;
using System.Windows.Forms;

#endregion

namespace RegisterControls
{
    /// <summary>
    /// Base for register editors. All hardware access goes through delegates that the host assigns.
    /// The control never talks to hardware itself.
    /// </summary>
    public class RegisterControl : UserControl
    {
        #region public Declarations

        /// <summary>
        /// Tells the host which memory a read request is aimed at.
        /// </summary>
        public enum EMemorySelector
        {
            eReadFromDac,
            eReadFromEEPROM
        }

        #endregion

        #region Private

        #region Delegate/Event handler

        private SetDataToHardware setDataToHardware;
        private GetDataFromHardware getDataFromHardware;

        #endregion

        #region Fields

        private int device;
        private int address;

        #endregion

        #region Methods

        #endregion

        #region Properties

        #endregion

        #endregion

        #region Public

        #region Delegate/Event handler

        #region Event Listeners

        public delegate void SetDataToHardware(RegisterControl rp);

        public delegate void GetDataFromHardware(RegisterControl rp, EMemorySelector eMemorySelector);

        public delegate void OnValueChangedHandler();

        #endregion

        #region Event Sources

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// A single delegate slot raised by subclasses when the value changes. Assigning to it
        /// replaces any earlier handler.
        /// </summary>
        protected OnValueChangedHandler OnValueChanged;
        protected string testRegisterIndex;
        protected Button btnWrite;
        protected Button btnRead;
        protected Button btnRead2;

        #endregion

        #region Methods

        /// <summary>
        /// Does nothing when no host delegate has been assigned.
        /// </summary>
        protected void FireGetDataFromHardwareEvent(EMemorySelector eMemorySelect)
        {
            if (getDataFromHardware != null)
                getDataFromHardware(this, eMemorySelect);
        }

        protected void FireSetDataToHardwareEvent()
        {
            if (setDataToHardware != null)
                setDataToHardware(this);
        }

        protected virtual void FireValueChangedEvent()
        {
            if (OnValueChanged != null)
                OnValueChanged();
        }

        #endregion

        #region Properties

        #region Core

        public virtual int Device
        {
            get { return device; }
            set { device = value; }
        }

        public virtual int Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// The base class always reads 0 and ignores writes. Subclasses override this to hold a
        /// real value.
        /// </summary>
        public virtual int Value
        {
            get { return 0; }
            set { }
        }

        #endregion

        /// <summary>
        /// The setter replaces the delegate rather than combining it, so only the last assigned
        /// handler is called.
        /// </summary>
        public SetDataToHardware SetDataToHardwareEvent
        {
            get { return setDataToHardware; }
            set { setDataToHardware = value; }
        }

        public GetDataFromHardware GetDataFromHardwareEvent
        {
            get { return getDataFromHardware; }
            set { getDataFromHardware = value; }
        }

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

        #endregion

        #endregion
    }
}
