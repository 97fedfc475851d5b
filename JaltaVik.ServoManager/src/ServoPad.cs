/*
 * A single-servo control pad with linked angle editing. The trackbar and the angle box mirror each
 * other and show the adjusted angle, which is the raw servo value plus the adjust offset. _value
 * holds the raw value, so a new offset moves the displayed angle while the raw value stays put.
 * Mouse presses on the child controls are passed on to the pad's own MouseDown. Drags raise
 * ManualControlChanged at press and release, AngleChanged on each user move, and
 * AngleChangeFinished only when the release position differs from the press position. A hold icon
 * toggles IsHoldOn only while the pad is online.
 */
namespace JaltaVik.ServoManager {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using BrightJade;
    using System.Reflection;
    using JaltaVik.ServoManager.Resources;

    internal partial class ServoPad : UserControl {
        public string Title { get; set; }

        public bool IsOnline { get; set; }

        public bool IsHoldOn { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            // Also repaints the title area's background, whose brightness then decides the title
            // text colour in ServoPad_Paint.
            set {
                BackColor = value ? ActiveCaptionColor : InactiveCaptionColor;
                _isSelected = value;
            }
        }

        public Color SkinColor
        {
            get { return _panel.BackColor; }
            set { _panel.BackColor = value; }
        }

        public byte ID {
            get { return _id; }
        }

        public int MinValue {
            get { return _minValue; }
            set {
                // The limits apply to the displayed, adjusted angle, because the Value setter
                // clamps the value plus the offset into the trackbar range.
                _minValue = value;
                _numAngle.Minimum = _minValue;
                _trackBar.Minimum = _minValue;
            }
        }

        public int MaxValue {
            get { return _maxValue; }
            set {
                _maxValue = value;
                _numAngle.Maximum = _maxValue;
                _trackBar.Maximum = _maxValue;
            }
        }

        public int AdjustRange {
            get { return _adjustRange; }
            set {
                // A negative range is made positive, so -10 and 10 both give an adjust span of -10
                // to 10.
                _adjustRange = Math.Abs(value);
                _numberAdjust.Minimum = -_adjustRange;
                _numberAdjust.Maximum = _adjustRange;
            }
        }

        private string LZ(string text) {
            return LocaleHelper.GetString(text);
        }

        public event EventHandler<DataEventArgs<byte>> AngleChanged;
        protected void OnAngleChanged(DataEventArgs<byte> e) {
            if (AngleChanged != null)
                AngleChanged(this, e);
        }

        public event EventHandler AngleChangeFinished;
        protected void OnAngleChangeFinished(EventArgs e) {
            if (AngleChangeFinished != null)
                AngleChangeFinished(this, e);
        }

        public event EventHandler<DataEventArgs<int>> AdjustValueChanged;
        protected void OnAdjustValueChanged(DataEventArgs<int> e) {
            if (AdjustValueChanged != null)
                AdjustValueChanged(this, e);
        }

        public event EventHandler<DataEventArgs<bool>> ManualControlChanged;
        protected void OnManualControlChanged(DataEventArgs<bool> e) {
            if (ManualControlChanged != null)
                ManualControlChanged(this, e);
        }


        public int AdjustValue { 
            get { return (int)_numberAdjust.Value; }
            set { _numberAdjust.Value = value; }
        }

        public int Value {
            get { 
                // Reading refreshes _value as a side effect, but the getter returns the displayed
                // trackbar position, not the raw value.
                _value = _trackBar.Value - (int)(_numberAdjust.Value); 
                return _trackBar.Value; }
            set {
                // The flag makes _trackBar_ValueChanged skip AngleChanged, so a value set from
                // code is not echoed back as a user change.
                _isValueSetting = true;
                _value = value;
                // Example: a range of -90..90, an offset of 5 and a value of 88 give 93, which is
                // clamped to 90. The trackbar handler then recomputes _value as 85.
                _trackBar.Value = Math.Max(_trackBar.Minimum, Math.Min(_trackBar.Maximum, _value + (int)_numberAdjust.Value));
                _isValueSetting = false;
            }
        }

        public int ServoRealValue {
            // Returns the raw servo value, i.e. the trackbar position minus the offset. For
            // example, a position of 30 with an offset of -4 gives 34.
            get { return (int)((decimal)_trackBar.Value - _numberAdjust.Value); }
            set {
                // Unlike the Value setter, this does not clamp and does not suppress AngleChanged.
                _trackBar.Value = (int)(value + (decimal)_numberAdjust.Value);
            }
        }
        #region 私有方法和变量
        private int _minValue = -90;
        private int _maxValue = 90;
        private int _adjustRange = 10;

        private bool _isSelected;
        private byte _id;
        /// <summary>
        /// True while code, not the user, moves the trackbar.
        /// </summary>
        private bool _isValueSetting = false;
        private int _value;

        /// <summary>
        /// Position captured at mouse-down, compared at mouse-up to decide whether
        /// AngleChangeFinished fires.
        /// </summary>
        private int _oldAngleValue;

        private static Color ActiveCaptionColor = Color.FromArgb(51, 153, 255);
        private static Color InactiveCaptionColor = Color.FromArgb(175, 203, 232);

        public ServoPad(byte id) {
            InitializeComponent();

            _id = id;

            #region 设置名称
            _lblAngle.Text = LZ("UI.Degree");
            _lblAdjust.Text = LZ("UI.Adjust");
            #endregion

            BackColor = InactiveCaptionColor;

            // DoubleBuffered is a protected member of Control, so reflection is needed to set it
            // on the panel.
            typeof(Panel).InvokeMember("DoubleBuffered",
                           BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic,
                           null, _panel, new object[] { true });
        }

        /// <summary>
        /// Weighted root of squared channels. Example: (51,153,255) gives about 146 and (0,0,255)
        /// about 66. Against the threshold of 130, the first gets black text and the second white.
        /// </summary>
        private int PerceivedBrightness(Color color) {
            return (int)Math.Sqrt(
                color.R * color.R * 0.241 +
                color.G * color.G * 0.691 +
                color.B * color.B * 0.068);
        }

        void ServoPad_Paint(object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;

            Pen pen1 = new Pen(SystemColors.ControlDarkDark, 1f);
            Pen pen2 = new Pen(SystemColors.ControlLight, 1f);

            Image image = IsOnline ? _imageList.Images["GreenBall"] : _imageList.Images["GrayBall"];
            g.DrawImage(image, new Point(8, 8));
            g.DrawRectangle(pen1, 0, 0, Width - 1, Height - 1);
            g.DrawRectangle(pen2, 1, 1, Width - 3, Height - 3);

            Color textColor = PerceivedBrightness(BackColor) > 130 ? Color.Black : Color.White;
            g.DrawString(Title, Font, new SolidBrush(textColor), new Point(25, 6));

            // The panel starts hidden and is revealed on the pad's first paint.
            if (!_panel.Visible) {
                _panel.Visible = true;
            }
        }

        private void _picHoldOnSwitch_Paint(object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;
            // When offline, the disabled icon is shown whatever IsHoldOn says.
            Image image = IsOnline ? IsHoldOn ? _imageList.Images["WheelLock"] : _imageList.Images["Wheel"] : _imageList.Images["WheelUnable"];
            g.DrawImage(image, new Point(0, 0));
        }

        void _panel_Paint(object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;
            int w = _panel.Width;
            int h = _panel.Height;

            Pen pen1 = new Pen(SystemColors.ControlDarkDark, 1f);
            Pen pen2 = new Pen(SystemColors.ControlLight, 1f);

            g.DrawLine(pen1, 0, 0, 0, h - 1);
            g.DrawLine(pen1, 0, h - 1, w - 1, h - 1);
            g.DrawLine(pen1, w - 1, 0, w - 1, h - 1);

            g.DrawLine(pen2, 1, 0, 1, h - 2);
            g.DrawLine(pen2, 1, h - 2, w - 2, h - 2);
            g.DrawLine(pen2, w - 2, 0, w - 2, h - 2);
        }

        void ServoPad_MouseDown(object sender, MouseEventArgs e) {
            // The pad's own MouseDown is also wired here. Without this check, OnMouseDown would
            // raise the event again and recurse.
            if (sender != this) {
                OnMouseDown(e);
            }
        }

        private void _trackBar_ValueChanged(object sender, EventArgs e) {
            // Keeps the angle box in step with the trackbar. _numAngle_ValueChanged then writes
            // back the same value, which closes the loop.
            _numAngle.Value = _trackBar.Value;

            // The raw value follows the new position, so a later offset change shifts from here.
            _value = _trackBar.Value - (int)_numberAdjust.Value;

            if (!_isValueSetting) {
                OnAngleChanged(new DataEventArgs<byte>(ID));
            }
        }

        private void _numAngle_ValueChanged(object sender, EventArgs e) {
            _trackBar.Value = (int)_numAngle.Value;
        }

        private void _panel_BackColorChanged(object sender, EventArgs e) {
            foreach (object item in _panel.Controls) {
                // Re-evaluated whenever the panel colour changes, including through SkinColor;
                // only labels are recoloured.
                Color textColor = PerceivedBrightness(_panel.BackColor) > 130 ? Color.Black : Color.White;

                if (item is Label) {
                    Label title = item as Label;
                    title.ForeColor = textColor;
                }
            }
        }

        private void _numberAdjust_ValueChanged(object sender, EventArgs e) {
            _isValueSetting = true;
            // Holds the raw value fixed and shifts the position by the new offset. For example, a
            // raw value of 20 with the offset changed to -3 moves the trackbar to 17, with
            // AngleChanged suppressed.
            _trackBar.Value = Math.Max(_trackBar.Minimum, Math.Min(_trackBar.Maximum, _value + (int)_numberAdjust.Value));
            _isValueSetting = false;

            // Raised after the trackbar has moved, so listeners see the new position.
            OnAdjustValueChanged(new DataEventArgs<int>((int)_numberAdjust.Value));
        }

        private void _numAngle_MouseDown(object sender, MouseEventArgs e) {
            OnManualControlChanged(new DataEventArgs<bool>(true));

            _oldAngleValue = (int)_numAngle.Value;
            // Passing the angle box as sender lets the press also reach the pad's MouseDown.
            ServoPad_MouseDown(sender, e);
        }

        private void _numAngle_MouseUp(object sender, MouseEventArgs e) {
            OnManualControlChanged(new DataEventArgs<bool>(false));

            // A click that leaves the value unchanged ends manual control without raising
            // AngleChangeFinished.
            if(_oldAngleValue != (int)_numAngle.Value) {
                OnAngleChangeFinished(new EventArgs());
            }
        }

        private void _trackBar_MouseDown(object sender, MouseEventArgs e) {
            OnManualControlChanged(new DataEventArgs<bool>(true));

            _oldAngleValue = _trackBar.Value;
            ServoPad_MouseDown(sender, e);
        }

        private void _trackBar_MouseUp(object sender, MouseEventArgs e) {
            OnManualControlChanged(new DataEventArgs<bool>(false));

            if(_oldAngleValue != _trackBar.Value) {
                OnAngleChangeFinished(new EventArgs());
            }
        }
        #endregion

        public event EventHandler<DataEventArgs<byte>> HoldOnChanged;
        protected void OnHoldOnChanged(DataEventArgs<byte> e) {
            if (HoldOnChanged != null)
                HoldOnChanged(this, e);
        }

        private void _picHoldOnSwitch_Click(object sender, EventArgs e) {
            // Clicks are ignored while offline. Otherwise the icon repaints at once and listeners
            // get this pad's ID.
            if (IsOnline) {
                IsHoldOn = !IsHoldOn;
                _picHoldOnSwitch.Refresh();
                OnHoldOnChanged(new DataEventArgs<byte>(ID));
            }
        }
    }

}
