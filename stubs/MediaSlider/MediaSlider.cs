// Stand-in for the MediaSlider control that RegisterTrackBar hosts; the original is outside code
// that no package registry serves. It holds only the members that RegisterTrackBar and its designer
// use, and does the work by handing on to a Windows Forms TrackBar. Properties that only set the
// original's look keep their values and change nothing on screen.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MediaSlider
{
    public class MediaSlider : UserControl
    {
        public enum AnimateSpeed { Fast }
        public enum ButtonType { Triangle }
        public enum FlyOutStyle { None }
        public enum TickMode { AllTicks }
        public enum TrackType { Standard }

        public delegate void ValueChangedDelegate(object sender, EventArgs e);
        public delegate void ScrollDelegate(object sender, EventArgs e);

        /// <summary>
        /// Raised on every change of Value, whether set in code or by the user.
        /// </summary>
        public event ValueChangedDelegate ValueChanged;

        /// <summary>
        /// Raised only when the user moves the slider.
        /// </summary>
        public event ScrollDelegate Scrolled;

        private readonly TrackBar trackBar = new TrackBar();

        public MediaSlider()
        {
            trackBar.Dock = DockStyle.Fill;
            trackBar.ValueChanged += delegate(object sender, EventArgs e)
            {
                if (ValueChanged != null)
                    ValueChanged(this, e);
            };
            trackBar.Scroll += delegate(object sender, EventArgs e)
            {
                if (Scrolled != null)
                    Scrolled(this, e);
            };
            Controls.Add(trackBar);
        }

        public int Value
        {
            get { return trackBar.Value; }
            set { trackBar.Value = value; }
        }

        public int Minimum
        {
            get { return trackBar.Minimum; }
            set { trackBar.Minimum = value; }
        }

        public int Maximum
        {
            get { return trackBar.Maximum; }
            set { trackBar.Maximum = value; }
        }

        public int SmallChange
        {
            get { return trackBar.SmallChange; }
            set { trackBar.SmallChange = value; }
        }

        public int LargeChange
        {
            get { return trackBar.LargeChange; }
            set { trackBar.LargeChange = value; }
        }

        public Orientation Orientation
        {
            get { return trackBar.Orientation; }
            set { trackBar.Orientation = value; }
        }

        public TickStyle TickStyle
        {
            get { return trackBar.TickStyle; }
            set { trackBar.TickStyle = value; }
        }

        public bool Animated { get; set; }
        public float AnimationSize { get; set; }
        public AnimateSpeed AnimationSpeed { get; set; }
        public Color ButtonAccentColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public Color ButtonColor { get; set; }
        public uint ButtonCornerRadius { get; set; }
        public Size ButtonSize { get; set; }
        public ButtonType ButtonStyle { get; set; }
        public bool ShowButtonOnHover { get; set; }
        public FlyOutStyle SliderFlyOut { get; set; }
        public bool SmoothScrolling { get; set; }
        public Color TickColor { get; set; }
        public TickMode TickType { get; set; }
        public Color TrackBorderColor { get; set; }
        public int TrackDepth { get; set; }
        public Color TrackFillColor { get; set; }
        public Color TrackProgressColor { get; set; }
        public bool TrackShadow { get; set; }
        public Color TrackShadowColor { get; set; }
        public TrackType TrackStyle { get; set; }
    }
}
