/*
 * Builds a servo angle-mode command from its inputs and raises it as events rather than sending it
 * itself. The target angle is edited through a track bar and a numeric box kept in step in tenths
 * of a degree, with _isTargetSetting stopping range changes from feeding back into them. Send
 * reads the method radio buttons and every parameter box into an AngleModeCommand and raises
 * BeforeCommandSent, CommandSent and AfterCommandSent in that order. Stop raises StopCommandSent.
 * In real-time mode each user change of the numeric angle calls Send.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrightJade;

using JaltaVik.ServoPanel.Resources;

namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// 角度模式指令版
    /// </summary>
    class AngleModePad : UserControl
    {
        private TableLayoutPanel _tableLayoutPanel;
        private GroupBox _groupBoxMethod;
        private RadioButton _rdoByAngle;
        private RadioButton _rdoByInterval;
        private RadioButton _rdoByVelocity;
        private GroupBox _groupBoxAngle;
        private TrackBar _trackAngle;
        private NumericUpDown _numAngle;
        private Label _lblAngleUnit;
        private Label _lblCurrentAngle;
        private CheckBox _chkRealTime;
        private GroupBox _groupBoxParameters;
        private Label _lblInterval;
        private NumericUpDown _numInterval;
        private Label _lblAccInterval;
        private NumericUpDown _numAccInterval;
        private Label _lblDecInterval;
        private NumericUpDown _numDecInterval;
        private Label _lblTargetVelocity;
        private NumericUpDown _numTargetVelocity;
        private Label _lblPower;
        private NumericUpDown _numPower;
        private Panel _panel;
        private Button _btnSend;
        private Button _btnStop;
        private ComboBox _cboStopMode;

        private IContainer components = null;

        /// <summary>
        /// True while code moves the target inputs, so real-time mode does not send then.
        /// </summary>
        private bool _isTargetSetting = false;
        /// <summary>
        /// Backing value for Angle, display only; the target angle itself lives in _numAngle.
        /// </summary>
        private decimal _angle = 0;
        /// <summary>
        /// Read by the track bar scroll handler to decide whether to round to whole degrees.
        /// </summary>
        private bool _enableFineAngleAdjustment = false;

        #region 事件

        public event EventHandler<EventArgs> BeforeCommandSent;
        protected virtual void OnBeforeCommandSent(object sender, EventArgs e)
        {
            if (BeforeCommandSent != null)
                BeforeCommandSent(sender, e);
        }

        /// <summary>
        /// 命令触发
        /// </summary>
        public event EventHandler<DataEventArgs<AngleModeCommand>> CommandSent;
        protected virtual void OnCommandSent(object sender, DataEventArgs<AngleModeCommand> e)
        {
            if (CommandSent != null)
                CommandSent(sender, e);
        }

        public event EventHandler<EventArgs> AfterCommandSent;
        protected virtual void OnAfterCommandSent(object sender, EventArgs e)
        {
            if (AfterCommandSent != null)
                AfterCommandSent(sender, e);
        }

        public event EventHandler<DataEventArgs<StopCommand>> StopCommandSent;
        protected virtual void OnStopCommandSent(object sender, DataEventArgs<StopCommand> e)
        {
            if (StopCommandSent != null)
                StopCommandSent(sender, e);
        }

        #endregion

        #region 属性

        /// <summary>
        /// The servo's current angle in degrees, as last read back; shown, not sent.
        /// </summary>
        public decimal Angle
        {
            get { return _angle; }
            set
            {
                _angle = value;
                // Shown with one decimal, so 12.34 appears as 12.3°.
                _lblCurrentAngle.Text = string.Format("{0}: {1:0.0}°", LZ("UI.CurrentAngle"), value);
            }
        }

        /// <summary>
        /// Upper limit of the target angle in degrees.
        /// </summary>
        public decimal AngleMax
        {
            get { return _numAngle.Maximum; }
            set
            {
                // The flag makes _numAngle_ValueChanged return at once if changing the maximum
                // moves the value, so no command goes out in real-time mode.
                _isTargetSetting = true;
                _numAngle.Maximum = value;
                // The track bar counts tenths of a degree: a maximum of 180 gives 1800. Both
                // bounds and the value are reassigned so the track bar matches the numeric box
                // after it has adjusted its own value to the new range.
                _trackAngle.Maximum = (int)(_numAngle.Maximum * 10);
                _trackAngle.Minimum = (int)(_numAngle.Minimum * 10);
                _trackAngle.Value = (int)(_numAngle.Value * 10);
                _isTargetSetting = false;
            }
        }

        /// <summary>
        /// Lower limit of the target angle in degrees.
        /// </summary>
        public decimal AngleMin
        {
            get { return _numAngle.Minimum; }
            set
            {
                // Same scheme as AngleMax: a minimum of -90 gives a track minimum of -900.
                _isTargetSetting = true;
                _numAngle.Minimum = value;
                _trackAngle.Minimum = (int)(_numAngle.Minimum * 10);
                _trackAngle.Maximum = (int)(_numAngle.Maximum * 10);
                _trackAngle.Value = (int)(_numAngle.Value * 10);
                _isTargetSetting = false;
            }
        }

        /// <summary>
        /// With fine adjustment the target angle moves in 0.1° steps, otherwise in whole degrees.
        /// </summary>
        public bool EnableFineAngleAdjustment
        {
            get { return _enableFineAngleAdjustment; }
            set
            {
                _enableFineAngleAdjustment = value;
                _numAngle.DecimalPlaces = value ? 1 : 0;
                _numAngle.Increment = value ? 0.1m : 1m;
                // One track step is 0.1°, so SmallChange 1 moves 0.1° and 10 moves a whole degree.
                _trackAngle.SmallChange = value ? 1 : 10;
            }
        }

        /// <summary>
        /// In real-time mode every change of the target angle is sent at once.
        /// </summary>
        public bool IsRealTime
        {
            get { return _chkRealTime.Checked; }
            set { _chkRealTime.Checked = value; }
        }

        #endregion

        public AngleModePad()
        {
            InitializeComponent();
            Locale();
            // Goes through the Angle setter so the current-angle label gets its text.
            Angle = 0;
            // Called once here because _rdoByAngle is checked before its CheckedChanged handler is
            // attached, so no event sets the initial enabled states.
            MethodCheckedChanged(this, EventArgs.Empty);
        }

        #region 本地化

        /// <summary> 设置本地化的文字</summary>
        private void Locale()
        {
            // LocaleHelper is initialized with en_US only when nothing has set it up already.
            if (!LocaleHelper.IsInitialize)
            {
                LocaleHelper.Initialize(PluginCore.Localization.LocaleVersion.en_US);
            }
            _groupBoxMethod.Text = LZ("UI.Method");
            _rdoByAngle.Text = LZ("UI.ByAngle");
            _rdoByInterval.Text = LZ("UI.ByInterval");
            _rdoByVelocity.Text = LZ("UI.ByVelocity");
            _groupBoxAngle.Text = LZ("UI.TargetAngle");
            _chkRealTime.Text = LZ("UI.RealTime");
            _groupBoxParameters.Text = LZ("UI.Parameters");
            _lblInterval.Text = LZ("UI.Interval");
            _lblAccInterval.Text = LZ("UI.AccInterval");
            _lblDecInterval.Text = LZ("UI.DecInterval");
            _lblTargetVelocity.Text = LZ("UI.TargetVelocity");
            _lblPower.Text = LZ("UI.Power");
            _btnSend.Text = LZ("UI.Send");
            _btnStop.Text = LZ("UI.Stop");
            // Item order matters: Stop adds the selected index to 0x10, so release, hold and
            // damping give 0x10, 0x11 and 0x12. Items are added, not replaced, so Locale must run
            // only once.
            _cboStopMode.Items.AddRange(new object[] { LZ("UI.StopRelease"), LZ("UI.StopHold"), LZ("UI.StopDamping") });
            _cboStopMode.SelectedIndex = 0;
        }

        string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }
        #endregion

        /// <summary>
        /// Sends the target angle with the chosen method; the angle goes out in 0.1° steps.
        /// </summary>
        public void Send()
        {
            AngleModeCommand command = new AngleModeCommand();
            // Interval wins over velocity; with neither checked the plain ServoOnAngle method is
            // used.
            command.ControlMode = (byte)(_rdoByInterval.Checked ? ControlMethod.ServoOnAngleByInterval
                : _rdoByVelocity.Checked ? ControlMethod.ServoOnAngleByVelocity : ControlMethod.ServoOnAngle);
            // Degrees to tenths: 45.3 becomes 453, -90 becomes -900.
            command.Angle = (short)(_numAngle.Value * 10);
            // The parameter boxes start at 0 and end at most at 65535, so the ushort casts keep
            // their values.
            command.Interval = (ushort)_numInterval.Value;
            command.AccInterval = (ushort)_numAccInterval.Value;
            command.DecInterval = (ushort)_numDecInterval.Value;
            command.TargetVelocity = (ushort)_numTargetVelocity.Value;
            command.Power = (ushort)_numPower.Value;

            // All three events are raised in this order, and every parameter is filled in
            // whichever method is checked.
            OnBeforeCommandSent(this, new EventArgs());
            OnCommandSent(this, new DataEventArgs<AngleModeCommand>(command));
            OnAfterCommandSent(this, new EventArgs());
        }

        /// <summary>
        /// Stops the move; the servo then releases, holds or damps with the given power.
        /// </summary>
        public void Stop()
        {
            StopCommand command = new StopCommand();
            // Math.Max turns an index of -1 (nothing selected) into 0, which gives 0x10.
            command.Method = (byte)(0x10 + Math.Max(0, _cboStopMode.SelectedIndex));
            command.Power = (ushort)_numPower.Value;
            OnStopCommandSent(this, new DataEventArgs<StopCommand>(command));
        }

        /// <summary>
        /// By Angle enables only the interval box; By Interval enables interval, acceleration and
        /// deceleration; By Velocity enables the two ramps and the velocity.
        /// </summary>
        void MethodCheckedChanged(object sender, EventArgs e)
        {
            // Only the inputs the checked method sends can be edited.
            _numInterval.Enabled = !_rdoByVelocity.Checked;
            _numAccInterval.Enabled = !_rdoByAngle.Checked;
            _numDecInterval.Enabled = !_rdoByAngle.Checked;
            _numTargetVelocity.Enabled = _rdoByVelocity.Checked;
        }

        void _trackAngle_Scroll(object sender, EventArgs e)
        {
            // Track value back to degrees: 453 gives 45.3, rounded to 45 without fine adjustment
            // (Math.Round on a decimal rounds halves to even, so 44.5 gives 44). The result is
            // clamped to the box's range before it is assigned.
            decimal value = (decimal)_trackAngle.Value / 10;
            value = _enableFineAngleAdjustment ? value : Math.Round(value);
            _numAngle.Value = Math.Min(Math.Max(value, _numAngle.Minimum), _numAngle.Maximum);
        }

        void _numAngle_ValueChanged(object sender, EventArgs e)
        {
            // Returns while AngleMax or AngleMin adjust the range, so a clamped value is neither
            // synced here nor sent.
            if (_isTargetSetting) return;
            _isTargetSetting = true;
            // Snaps the track bar to the box value, so a scroll rounded to 45 leaves the thumb at
            // 450.
            _trackAngle.Value = (int)(_numAngle.Value * 10);
            _isTargetSetting = false;

            if (IsRealTime)
            {
                Send();
            }
        }

        void _btnSend_Click(object sender, EventArgs e)
        {
            Send();
        }

        void _btnStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static NumericUpDown CreateNumber(int x, int y, int max, int value)
        {
            // Maximum is assigned before Value in the initializer, since the default maximum of
            // 100 would reject values such as 1000.
            return new NumericUpDown { Location = new Point(x, y), Size = new Size(150, 44), Maximum = max, Value = value };
        }

        /// <summary>
        /// Builds the controls in code; handlers are attached after initial values such as Checked
        /// are set, so those values raise no events.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanel = new TableLayoutPanel();
            this._groupBoxMethod = new GroupBox();
            this._rdoByAngle = new RadioButton { AutoSize = true, Location = new Point(22, 48), Checked = true, TabStop = true, Text = "By Angle" };
            this._rdoByInterval = new RadioButton { AutoSize = true, Location = new Point(22, 108), Text = "By Interval" };
            this._rdoByVelocity = new RadioButton { AutoSize = true, Location = new Point(22, 168), Text = "By Velocity" };
            this._groupBoxAngle = new GroupBox();
            this._trackAngle = new TrackBar { Location = new Point(22, 45), Size = new Size(390, 68), TickFrequency = 100, LargeChange = 100, SmallChange = 10 };
            this._numAngle = new NumericUpDown { Location = new Point(22, 128), Size = new Size(150, 44) };
            this._lblAngleUnit = new Label { AutoSize = true, Location = new Point(180, 132), Text = "(°)" };
            this._lblCurrentAngle = new Label { AutoSize = true, Location = new Point(22, 188) };
            this._chkRealTime = new CheckBox { AutoSize = true, Location = new Point(255, 130), Text = "Real Time" };
            this._groupBoxParameters = new GroupBox();
            this._lblInterval = new Label { AutoSize = true, Location = new Point(22, 52), Text = "Interval (ms)" };
            this._numInterval = CreateNumber(300, 45, 10000, 1000);
            this._lblAccInterval = new Label { AutoSize = true, Location = new Point(22, 105), Text = "Acc. Interval (ms)" };
            this._numAccInterval = CreateNumber(300, 98, 10000, 100);
            this._lblDecInterval = new Label { AutoSize = true, Location = new Point(22, 158), Text = "Dec. Interval (ms)" };
            this._numDecInterval = CreateNumber(300, 150, 10000, 100);
            this._lblTargetVelocity = new Label { AutoSize = true, Location = new Point(22, 210), Text = "Velocity (0.1°/s)" };
            this._numTargetVelocity = CreateNumber(300, 202, 65535, 1000);
            this._lblPower = new Label { AutoSize = true, Location = new Point(22, 262), Text = "Power (mW)" };
            this._numPower = CreateNumber(300, 255, 65535, 0);
            this._panel = new Panel();
            this._btnSend = new Button { Location = new Point(27, 18), Size = new Size(135, 54), Text = "Send", UseVisualStyleBackColor = true };
            this._btnStop = new Button { Location = new Point(182, 18), Size = new Size(135, 54), Text = "Stop", UseVisualStyleBackColor = true };
            this._cboStopMode = new ComboBox { Location = new Point(336, 27), Size = new Size(225, 44), DropDownStyle = ComboBoxStyle.DropDownList };
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 2;
            this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this._tableLayoutPanel.Controls.Add(this._groupBoxMethod, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._groupBoxAngle, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._groupBoxParameters, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._panel, 0, 2);
            this._tableLayoutPanel.SetColumnSpan(this._groupBoxParameters, 2);
            this._tableLayoutPanel.SetColumnSpan(this._panel, 2);
            this._tableLayoutPanel.Dock = DockStyle.Fill;
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 3;
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 170F));
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 220F));
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _groupBoxMethod
            // 
            this._groupBoxMethod.Controls.AddRange(new Control[] { this._rdoByAngle, this._rdoByInterval, this._rdoByVelocity });
            this._groupBoxMethod.Dock = DockStyle.Fill;
            this._groupBoxMethod.Name = "_groupBoxMethod";
            this._groupBoxMethod.Text = "Method";
            this._rdoByAngle.CheckedChanged += new EventHandler(this.MethodCheckedChanged);
            this._rdoByInterval.CheckedChanged += new EventHandler(this.MethodCheckedChanged);
            this._rdoByVelocity.CheckedChanged += new EventHandler(this.MethodCheckedChanged);
            // 
            // _groupBoxAngle
            // 
            this._groupBoxAngle.Controls.AddRange(new Control[] { this._trackAngle, this._numAngle, this._lblAngleUnit, this._chkRealTime, this._lblCurrentAngle });
            this._groupBoxAngle.Dock = DockStyle.Fill;
            this._groupBoxAngle.Name = "_groupBoxAngle";
            this._groupBoxAngle.Text = "Target Angle";
            this._trackAngle.Scroll += new EventHandler(this._trackAngle_Scroll);
            this._numAngle.ValueChanged += new EventHandler(this._numAngle_ValueChanged);
            // 
            // _groupBoxParameters
            // 
            this._groupBoxParameters.Controls.AddRange(new Control[] { this._lblInterval, this._numInterval, this._lblAccInterval, this._numAccInterval,
                this._lblDecInterval, this._numDecInterval, this._lblTargetVelocity, this._numTargetVelocity, this._lblPower, this._numPower });
            this._groupBoxParameters.Dock = DockStyle.Fill;
            this._groupBoxParameters.Name = "_groupBoxParameters";
            this._groupBoxParameters.Text = "Parameters";
            // 
            // _panel
            // 
            this._panel.Controls.AddRange(new Control[] { this._btnSend, this._btnStop, this._cboStopMode });
            this._panel.Dock = DockStyle.Fill;
            this._panel.Name = "_panel";
            this._btnSend.Click += new EventHandler(this._btnSend_Click);
            this._btnStop.Click += new EventHandler(this._btnStop_Click);
            // 
            // AngleModePad
            // 
            this.AutoScaleDimensions = new SizeF(144F, 144F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "AngleModePad";
            this.Size = new Size(954, 750);
            this._tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
