/*
 * Shows one ServoPad per Servo on a scrollable control and keeps two dictionaries keyed by servo
 * ID, one for pads and one for the Servo objects, which are filled and emptied together. Pad
 * events are re-raised as canvas events: selection as PadSelected, hold and angle changes as their
 * own events, and layout, skin or trim edits as PropertyChanged after the Servo object is updated.
 * Dragging moves every selected pad at once, and releasing the mouse snaps them to the grid and
 * writes their positions back to the Servo objects. SetValueLimit converts a pad's values and
 * limits between degree and UI units through ServoSpec, and it needs the servo already in
 * _servoMap.
 */
using BrightJade;
using JaltaVik.Robot;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JaltaVik.ServoManager
{
    public partial class ServoCanvas : UserControl
    {
        #region field
        /// <summary>
        /// Grid step in pixels, used for drawing the dot grid, snapping on mouse up, and as both
        /// the step and the gap in AddServo's search for a free spot.
        /// </summary>
        private int _gridSize = 10;
        private bool _isGridMode = true;
        private bool _isLockScreen = false;
        private bool _isMultiSelect = false;
        private bool _isAngleUnitDegree = true;
        /// <summary>
        /// Both maps use the servo ID as key, and AddServo and RemoveServo change them together;
        /// several methods index _servoMap with a pad's ID and rely on it being there.
        /// </summary>
        private Dictionary<byte, ServoPad> _padMap = new Dictionary<byte, ServoPad>();
        private Dictionary<byte, Servo> _servoMap = new Dictionary<byte, Servo>();
        #endregion
        #region ctor
        public ServoCanvas()
        {
            InitializeComponent();
        }
        #endregion
        #region prop
        public bool IsLockScreen
        {
            get { return this._isLockScreen; }
            set { this._isLockScreen = value; }
        }
        public bool IsMultiSelect
        {
            get { return this._isMultiSelect; }
            set { this._isMultiSelect = value; }
        }
        public bool IsGridMode
        {
            get { return this._isGridMode; }
            set
            {
                this._isGridMode = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Only gates whether ServoAngleChanged is raised while a pad's angle moves;
        /// AngleChangeFinished is forwarded regardless.
        /// </summary>
        public bool IsRealTimeMode { get; set; }
        public bool IsAngleUnitDegree
        {
            get { return this._isAngleUnitDegree; }
            set
            {
                // The old value is kept so the pads are converted only on a real change; setting
                // the same unit again does nothing.
                var diff = this._isAngleUnitDegree;
                this._isAngleUnitDegree = value;
                if (diff != this._isAngleUnitDegree)
                {
                    foreach (var pad in this._padMap)
                    {
                        // Called without isInit, so each pad's current values are converted into
                        // the new unit rather than taken as they are.
                        this.SetValueLimit(pad.Value);
                    }
                }
            }
        }
        /// <summary>
        /// Holds whatever the last ManualControlChanged from any pad reported.
        /// </summary>
        public bool IsUserMove { get; private set; }
        #endregion
        #region public method
        public void AddServo(Servo servo)
        {
            var pad = new ServoPad(servo.ID);
            pad.MouseDown += ServoPad_MouseDown;
            pad.MouseMove += ServoPad_MouseMove;
            pad.MouseUp += ServoPad_MouseUp;
            pad.HoldOnChanged += ServoPad_HoldOnChanged;
            pad.AngleChanged += ServoPad_AngleChanged;
            pad.AngleChangeFinished += ServoPad_AngleChangeFinished;
            pad.AdjustValueChanged += ServoPad_AdjustValueChanged;
            pad.ManualControlChanged += ServoPad_ManualControlChanged;
            // The same handlers are detached in RemoveServo, so the list must be kept in step
            // there.
            pad.Title = string.Format("#{0}-{1}", servo.Stream, servo.Order);

            int x = 0;
            int y = 0;
            // X and Y both -1 marks a servo with no saved position, which is then placed by
            // scanning the canvas.
            if (servo.X == -1 && servo.Y == -1)
            {
                // IsCollision returns true on overlap, so this flag is true while the spot tried
                // is taken; the first free spot breaks both loops and keeps x and y.
                bool isNotOut = false;
                var maxX = Width - pad.Width;
                var maxY = 5000;
                // Rows are scanned from the top in grid steps, left to right, with x kept below
                // Width - pad.Width. For example, with Width 300 and a pad 100 wide and a grid of
                // 10, x tries 0 to 190. If maxX is 0 or less no x is tried, the flag stays true
                // and every row up to 5000 is passed.
                while (y < maxY)
                {
                    isNotOut = true;
                    x = 0;
                    while (x < maxX)
                    {
                        // The pad is not yet in _padMap, so it is tested against every existing
                        // pad, with a gap of one grid step on each side.
                        isNotOut = IsCollision(x, y, pad, _gridSize, _gridSize);
                        if (!isNotOut)
                        {
                            break;
                        }

                        x += _gridSize;
                    }

                    if (!isNotOut)
                    {
                        break;
                    }

                    y += _gridSize;
                }

                if (isNotOut)
                {
                    // Reached when no free spot was found; the pad is centred on the canvas
                    // instead.
                    x = (Width - pad.Width) / 2;
                    y = (Height - pad.Height) / 2;
                }
            }
            else
            {
                x = servo.X;
                y = servo.Y;
            }

            // A Skin of -1 leaves the pad's own default colour.
            if (servo.Skin != -1)
            {
                pad.SkinColor = Color.FromArgb(servo.Skin);
            }

            pad.IsOnline = servo.IsOnline;
            pad.IsHoldOn = servo.HoldOnFlag;
            pad.Location = new Point(x, y);
            pad.BringToFront();
            // The servo must be in _servoMap before SetValueLimit, which reads its ServoType
            // there; a duplicate ID makes this Add throw before the pad is registered or shown.
            this._servoMap.Add(servo.ID, servo);
            this._padMap.Add(servo.ID, pad);
            // isInit takes the pad's values without unit conversion, while still applying the
            // limits and step of the current unit.
            SetValueLimit(pad, true);
            Controls.Add(pad);
            
            // SetValueLimit writes AdjustValue itself, so setting the saved trim earlier would be
            // overwritten.
            pad.AdjustValue = servo.AdjustDegree; // must be set after SetValueLimit

        }

        private void ServoPad_ManualControlChanged(object sender, DataEventArgs<bool> e)
        {
            IsUserMove = e.Data;
        }

        public void UpdateServoPadValue()
        {
            foreach (var item in _padMap)
            {
                var pad = item.Value;
                var servo = _servoMap[pad.ID];
                // Servo.Degree is shown as it is in degree mode and passed through
                // ServoSpec.AdcToUi otherwise.
                var value = IsAngleUnitDegree ? servo.Degree : ServoSpec.AdcToUi(servo.Degree, servo.ServoType);
                pad.Value = value;
            }
        }

        public event EventHandler<DataEventArgs<byte>> ServoHoldOnChanged;

        protected void OnServoHoldOnChanged(DataEventArgs<byte> e)
        {
            var handler = ServoHoldOnChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void ServoPad_HoldOnChanged(object sender, DataEventArgs<byte> e)
        {
            // The pad's event data is passed on unchanged.
            OnServoHoldOnChanged(e);
        }

        public event EventHandler ServoAngleChangeFinished;

        protected void OnServoAngleChangeFinished(EventArgs e)
        {
            var handler = ServoAngleChangeFinished;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void ServoPad_AngleChangeFinished(object sender, EventArgs e)
        {
            OnServoAngleChangeFinished(e);
        }

        public event EventHandler<DataEventArgs<byte>> ServoAngleChanged;

        protected void OnServoAngleChanged(DataEventArgs<byte> e)
        {
            var handler = ServoAngleChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Angle changes reach listeners only in real-time mode and are dropped otherwise.
        /// </summary>
        private void ServoPad_AngleChanged(object sender, DataEventArgs<byte> e)
        {
            if (IsRealTimeMode)
            {
                OnServoAngleChanged(e);
            }
        }

        public void UpdateStatus(byte servoID, bool isOnline, bool isHoldOn)
        {
            // Unknown IDs are ignored.
            if (_padMap.ContainsKey(servoID))
            {
                _padMap[servoID].IsOnline = isOnline;
                _padMap[servoID].IsHoldOn = isHoldOn;
                _padMap[servoID].Refresh();
            }
        }

        private void ServoPad_AdjustValueChanged(object sender, DataEventArgs<int> e)
        {
            var pad = sender as ServoPad;
            // The trim is stored on the Servo object as a short, so values outside the short range
            // are truncated.
            _servoMap[pad.ID].AdjustDegree = (short) e.Data;
            OnPropertyChanged(new EventArgs());
        }

        public void SetSelectedServosSkinColor(Color color)
        {
            var isChange = false;
            foreach (var item in _padMap)
            {
                var servoID = item.Key;
                var pad = item.Value;
                // Only selected pads whose colour actually differs are changed, and
                // PropertyChanged is raised once if any changed.
                if (pad.IsSelected && pad.SkinColor != color)
                {
                    isChange = true;
                    pad.SkinColor = color;
                    _servoMap[servoID].Skin = color.ToArgb();
                }
            }
            if (isChange)
            {
                OnPropertyChanged(new EventArgs());
            }
        }

        public void SetSkinColor(int stream, Color color)
        {
            var isChange = false;
            foreach (var pad in this._padMap)
            {
                var id = pad.Key;
                var servoPad = pad.Value;
                // A stream below 1 matches every pad; otherwise the stream is compared with the
                // value GetHighNibble returns for the servo ID.
                if (stream < 1 || stream == id.GetHighNibble())
                {
                    if (servoPad.SkinColor != color)
                    {
                        isChange = true;
                        servoPad.SkinColor = color;
                        _servoMap[id].Skin = color.ToArgb();
                    }
                }
            }
            if (isChange)
            {
                OnPropertyChanged(new EventArgs());
            }
        }

        public void SetServoPadLocation(byte id, int x, int y)
        {
            if (_padMap.ContainsKey(id))
            {
                // Moves only the pad; Servo.X and Y stay as they were until a mouse up on a
                // selected pad writes them back.
                _padMap[id].Location = new Point(x, y);
            }
            
        }

        public void SetPosition(ServoPosition position)
        {
            foreach (var servoDegree in position.Degrees)
            {
                if (_padMap.ContainsKey(servoDegree.ID))
                {
                    // Degrees are written to the pad without unit conversion, and IDs not on the
                    // canvas are skipped.
                    _padMap[servoDegree.ID].Value = servoDegree.Degree;
                }
            }
        }

        public void SetPosition(ServoAction action)
        {
            foreach (var step in action.Steps)
            {
                if (_padMap.ContainsKey(step.ID))
                {
                    _padMap[step.ID].Value = step.Degree;
                }
            }
        }

        /// <summary>
        ///     获取站位
        /// </summary>
        /// <param name="id">传入0xff时表示获取全部的舵机信息</param>
        public ServoPosition GetPosition(byte id)
        {
            // IDs are unique keys, so the loop stops after the first match unless all servos were
            // asked for; an unknown ID gives an empty position.
            var servos = new List<ServoDegree>();
            foreach (var entry in this._padMap)
            {
                var pad = entry.Value;
                if (id == pad.ID || id == 0xff)
                {
                    // Each entry records whether the pad value is in degrees, since the pad holds
                    // it in the canvas's current unit.
                    var step = new ServoDegree(pad.ID, (short)pad.Value, IsAngleUnitDegree);
                    step.AdjustDegree = (short)pad.AdjustValue;
                    servos.Add(step);
                    if (id != 0xff)
                        break;
                }
            }
            return new ServoPosition(servos.ToArray());
        }

        public ServoPosition GetPosition(int stream)
        {
            var servos = new List<ServoDegree>();
            foreach (var item in this._padMap)
            {
                var key = item.Key;
                var pad = item.Value;
                // Same stream rule as SetSkinColor: below 1 takes every servo.
                if (stream < 1 || stream == key.GetHighNibble())
                {
                    var step = new ServoDegree(pad.ID, (short)pad.Value, IsAngleUnitDegree);
                    step.AdjustDegree = (short)pad.AdjustValue;
                    servos.Add(step);
                }
            }
            return new ServoPosition(servos.ToArray());
        }

        public ServoPosition GetPosition(bool _isOnlySelected = false)
        {
            var servos = new List<ServoDegree>();
            foreach (var item in _padMap)
            {
                var pad = item.Value;
                // With the flag off every pad is taken, with it on only selected ones.
                if (!_isOnlySelected ||
                    _isOnlySelected && pad.IsSelected)
                {
                    var step = new ServoDegree(pad.ID, (short)pad.Value, IsAngleUnitDegree);
                    step.AdjustDegree = (short)pad.AdjustValue;
                    servos.Add(step);
                }
            }
            return new ServoPosition(servos.ToArray());
        }

        #endregion
        #region  pad select

        /// <summary>
        /// Carries the IDs of the selected pads, or null when a click on the empty canvas cleared
        /// the selection.
        /// </summary>
        public event EventHandler<DataEventArgs<byte[]>> PadSelected;

        protected void OnPadSelected(DataEventArgs<byte[]> e)
        {
            var handler = PadSelected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void RemoveServo(byte id)
        {
            if (_padMap.ContainsKey(id))
            {
                var pad = _padMap[id];
                pad.MouseDown -= ServoPad_MouseDown;
                pad.MouseMove -= ServoPad_MouseMove;
                pad.MouseUp -= ServoPad_MouseUp;
                pad.HoldOnChanged -= ServoPad_HoldOnChanged;
                pad.AngleChanged -= ServoPad_AngleChanged;
                pad.AngleChangeFinished -= ServoPad_AngleChangeFinished;
                pad.AdjustValueChanged -= ServoPad_AdjustValueChanged;
                pad.ManualControlChanged -= ServoPad_ManualControlChanged;
                // Handlers are detached first so the removed pad no longer drives canvas events;
                // unknown IDs are ignored.
                Controls.Remove(pad);
                _servoMap.Remove(id);
                _padMap.Remove(id);
            }
        }

        /// <summary>
        ///     全选所有的舵机PAD
        /// </summary>
        public void SelectAllServos()
        {
            // A stream of 0 is below 1, so every pad is selected.
            SelectServo(0, false);
        }

        /// <summary>
        ///     选择属于某一个分线控制盒的全部的舵机
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="isMultiSelected"></param>
        public void SelectServo(int stream, bool isMultiSelected = false)
        {
            var ids = new List<byte>();
            foreach (var item in _padMap)
            {
                var key = item.Key;
                var pad = item.Value;
                // Pads outside the stream are deselected unless isMultiSelected is set, yet the
                // event lists only the pads of this stream, not others that stayed selected.
                if (stream < 1 || stream == key.GetHighNibble())
                {
                    pad.IsSelected = true;
                    ids.Add(key);
                }
                else if (!isMultiSelected)
                {
                    pad.IsSelected = false;
                }
            }
            OnPadSelected(new DataEventArgs<byte[]>(ids.ToArray()));
        }

        public void SetSelectedItems(byte[] items, bool isMerge = false)
        {
            // Null clears every selection; with isMerge the listed pads are added to the current
            // selection instead of replacing it. No PadSelected event is raised here.
            if (items == null)
            {
                foreach (var pad1 in _padMap)
                {
                    pad1.Value.IsSelected = false;
                }
            }
            else
            {
                foreach (var pad1 in _padMap)
                {
                    if (isMerge)
                    {
                        pad1.Value.IsSelected |= items.Contains(pad1.Key);
                    }
                    else
                    {
                        pad1.Value.IsSelected = items.Contains(pad1.Key);    
                    }
                }
            }
        }

        #endregion
        #region private method
        /// <summary>
        /// Rectangle overlap test of the pad placed at newX, newY, grown by the padding on each
        /// side, against every other pad. With strict comparisons and no padding, pads that only
        /// touch at an edge do not collide. Example: a pad at Left 0 and 100 wide, a new x of 105
        /// and padding 10 gives 100 &gt; 95, so they overlap horizontally.
        /// </summary>
        private bool IsCollision(int newX, int newY, ServoPad pad, int paddingX = 0, int paddingY = 0)
        {
            foreach (var item in _padMap)
            {
                var temp = item.Value;
                // 不是自己
                if (temp.ID != pad.ID)
                {
                    // 是否碰撞
                    if (temp.Left < newX + pad.Width + paddingX &&
                        temp.Left + temp.Width > newX - paddingX &&
                        temp.Top < newY + pad.Height + paddingY &&
                        temp.Height + temp.Top > newY - paddingY)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
        #region property changed

        public event EventHandler<EventArgs> PropertyChanged;

        protected void OnPropertyChanged(EventArgs e)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion
        #region events
        private void ServoPad_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Restores the scrolling that ServoPad_MouseMove turned off for the drag.
                this.AutoScroll = true;
                var isChanged = false;
                foreach (var item in _padMap)
                {
                    var pad = item.Value;
                    if (pad.IsSelected)
                    {
                        if (IsGridMode)
                        {
                            // 更改位置
                            pad.Top = pad.Top / _gridSize * _gridSize;
                            // Integer division snaps down to the grid, for example 57 becomes 50
                            // with a grid of 10; positions are never negative because dragging
                            // clamps them at 0.
                            pad.Left = pad.Left / _gridSize * _gridSize;
                        }
                        var servo = _servoMap[pad.ID];
                        // Only a real change of position raises PropertyChanged after the loop.
                        isChanged = isChanged || (servo.X != pad.Left || servo.Y != pad.Top);
                        servo.X = pad.Left;
                        servo.Y = pad.Top;
                    }
                }
                if (isChanged)
                {
                    OnPropertyChanged(new EventArgs());
                }
            }
        }

        private void ServoPad_MouseMove(object sender, MouseEventArgs e)
        {
            var pad = sender as ServoPad;
            // Dragging needs the screen unlocked, the pad to hold mouse capture and the left
            // button down.
            if (IsLockScreen == false)
            {
                if (pad.Capture && e.Button == MouseButtons.Left)
                {
                    this.AutoScroll = false;
                    pad.IsSelected = true;
                    foreach (var item in _padMap)
                    {
                        var loc = item.Value;
                        if (loc.IsSelected)
                        {
                            // Mouse coordinates are relative to the dragged pad, so the change
                            // from the mouse-down point in _pos is the distance moved, and every
                            // selected pad is shifted by it and kept at 0 or more.
                            var y = e.Y + loc.Location.Y - _pos.Y;
                            var x = e.X + loc.Location.X - _pos.X;
                            loc.Top = y < 0 ? 0 : y;
                            loc.Left = x < 0 ? 0 : x;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mouse-down arguments in the pad's coordinates, the reference point for the drag offset
        /// in ServoPad_MouseMove.
        /// </summary>
        private MouseEventArgs _pos;
        private void ServoPad_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _pos = e;
                var pad = sender as ServoPad;
                // Multi-select is on when IsMultiSelect is set or Ctrl is held; then clicking a
                // selected pad deselects it, otherwise the pad is selected alone or added to the
                // selection.
                var isMulti = IsMultiSelect || (ModifierKeys & Keys.Control) == Keys.Control;
                if (isMulti && pad.IsSelected)
                {
                    pad.IsSelected = false;
                }
                else
                {
                    SetSelectedItems(new byte[] {pad.ID}, isMulti);
                }
                // The event reports every pad selected after the click, not just the one clicked.
                var selects = new List<byte>();
                foreach (var item in this._padMap)
                {
                    if (item.Value.IsSelected)
                    {
                        selects.Add(item.Value.ID);
                    }
                }
                OnPadSelected(new DataEventArgs<byte[]>(selects.ToArray()));
            }
        }

        private void ServoCanvas_DragDrop(object sender, DragEventArgs e)
        {
            if (_ctrl != null)
            {
                // The drop point arrives in screen coordinates and is converted to canvas
                // coordinates before the dragged control is moved there.
                _ctrl.Top = PointToClient(new Point(e.X, e.Y)).Y;
                _ctrl.Left = PointToClient(new Point(e.X, e.Y)).X;
            }
        }

        private Control _ctrl;
        private void ServoCanvas_DragEnter(object sender, DragEventArgs e)
        {
            // The dragged control is taken from the first data format and kept for the drop; if
            // the data is not a Control, no effect is set.
            _ctrl = e.Data.GetData(e.Data.GetFormats(true)[0]) as Control;
            if (_ctrl != null)
            {
                e.Effect = (_ctrl == null) ? DragDropEffects.None : DragDropEffects.Move;
            }
        }

        private void ServoCanvas_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (IsGridMode)
            {
                Pen p = new Pen(Color.Black, 1);
                // Draws a dot grid, each dot a line one pixel long at every multiple of _gridSize;
                // a width of 100 with a grid of 10 gives columns at 0 to 90.
                for (int i = 0; i < Width; i += _gridSize)
                {
                    for (int j = 0; j < Height; j += _gridSize)
                    {
                        Point s = new Point(i, j);
                        Point e_ = new Point(i + 1, j);
                        g.DrawLine(p, s, e_);
                    }
                }
            }
        }

        private void ServoCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left click on the empty canvas clears all selection and reports it with null.
                SetSelectedItems(null);
                OnPadSelected(new DataEventArgs<byte[]>(null));
            }
        }
        #endregion

        #region utility func
        /// <summary>
        /// Converts a pad's values and limits into the current unit. The angle comes from
        /// ServoRealValue and the trim is rebuilt as the converted pad Value minus the converted
        /// angle.
        /// </summary>
        private void SetValueLimit(ServoPad p, bool isInit = false)
        {
            short value = 0;
            short adjValue = 0;
            var realValue = p.ServoRealValue;
            var adjRealValue = p.Value;
            var type = this._servoMap[p.ID].ServoType;
            int step, maxValue, minValue;
            step = 0;
            maxValue = 0;
            minValue = 0;
            // The values below are written while the range is ±10000, and the unit's own limits
            // and step are applied only at the end.
            p.AdjustRange = 10000;
            p.MaxValue = 10000;
            p.MinValue = -10000;
            if (this._isAngleUnitDegree)
            {
                maxValue = ServoSpec.MaxAngleDeg(type);
                minValue = ServoSpec.MinAngleDeg(type);
                step = 10;
                value = isInit ? (short)realValue : ServoSpec.UiToDeg((short)realValue, type);
                adjValue = isInit ? (short)adjRealValue : ServoSpec.UiToDeg((short)adjRealValue, type);
            }
            else
            {
                maxValue = ServoSpec.MaxAngleUi(type);
                minValue = ServoSpec.MinAngleUi(type);
                // The step is the ADC to degree ratio times 10, truncated to an integer.
                step = (int)(ServoSpec.AdcDegRatio(type) * 10);
                value = isInit ? (short)realValue : ServoSpec.DegToUi((short)realValue, type);
                adjValue = isInit ? (short)adjRealValue : ServoSpec.DegToUi((short)adjRealValue, type);
                // The snap below moves the angle only: the trim is kept apart while it runs.
                adjValue -= value;
                // 角度，步长 1 的修正 ，让 360 - 10
                // 角度，步长 2 的修正 ，让 360 - 9
                if (value % 10 == 1)
                {
                    // C# % keeps the sign of the dividend, so both signs are checked; a value one
                    // off a multiple of ten moves onto it, as 361 to 360, 359 to 360 and -359 to
                    // -360.
                    value--;
                }
                else if (value % 10 == -1)
                {
                    value++;
                }
                else if (value % 10 == 9)
                {
                    value++;
                }
                else if (value % 10 == -9)
                {
                    value--;
                }
                // Restores the absolute trimmed value. Example: angle 361 and value 371 give a
                // trim of 10; the angle snaps to 360, this gives 370, and AdjustValue stays 10.
                adjValue += value;
            }
            p.AdjustValue = adjValue - value;
            p.ServoRealValue = value;
            p.AdjustRange = step;
            p.MaxValue = maxValue;
            p.MinValue = minValue;
        }
        #endregion
    }
}
