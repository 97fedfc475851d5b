/*
 * A WinForms user control that lets the user choose how a wheel-mode run is done (normal, by cycle
 * count or by time), which direction it turns and at what speed. It raises CommandSent with a
 * WheelModeCommand built from those choices. The method radio buttons switch which numeric input
 * is enabled. The Send button packs direction and method into one byte, while Stop sends a command
 * with every field left at its default. Localized texts overwrite the designer texts, so
 * localization must run after the controls are created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BrightJade;
using System.Resources;

using JaltaVik.ServoPanel.Resources;

namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// 轮式模式指令版
    /// </summary>
    class WheelModePad : UserControl
    {
        private TableLayoutPanel _tableLayoutPanel;
        private GroupBox _groupBoxMethod;
        private GroupBox _groupBoxDirection;
        private RadioButton _rdoByTime;
        private RadioButton _rdoByCycle;
        private RadioButton _rdoNormal;
        private RadioButton _rdoCounterclockwise;
        private RadioButton _rdoCloclwise;
        private NumericUpDown _numTime;
        private NumericUpDown _numCycle;
        private Panel _panel;
        private Button _btnStop;
        private Button _btnSend;
        private Label _lblRound;
        private Label _lblSec;
        private GroupBox _groupBoxSpeed;
        private Label _lblSpeedUnit;
        private NumericUpDown _numSpeed;

        private IContainer components = null;

        #region 事件

        /// <summary>
        /// 命令触发
        /// </summary>
        public event EventHandler<DataEventArgs<WheelModeCommand>>  CommandSent;
        /// <summary>
        /// Subscribers are called only when at least one is attached. Subclasses can override this
        /// to intercept each command.
        /// </summary>
        protected virtual void OnCommandSent(object sender, DataEventArgs<WheelModeCommand> e)
        {
            if (CommandSent != null)
                CommandSent(sender, e);
        }

        #endregion

        public WheelModePad()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because Locale writes to controls that only
            // exist once that call has run.
            Locale();
        }

        #region 本地化

        /// <summary> 设置本地化的文字</summary>
        private void Locale()
        {
            // The helper falls back to en_US only when nothing has initialized it yet, so a locale
            // set earlier is kept.
            if(!LocaleHelper.IsInitialize)
            {
                LocaleHelper.Initialize(PluginCore.Localization.LocaleVersion.en_US);
            }
            _groupBoxMethod.Text            = LZ("UI.Method");
            _groupBoxDirection.Text         = LZ("UI.Direction");
            _groupBoxSpeed.Text             = LZ("UI.Speed");
            _rdoNormal.Text                 = LZ("UI.Normal");
            _rdoByCycle.Text                = LZ("UI.ByCycle");
            _rdoByTime.Text                 = LZ("UI.ByTime");
            _lblRound.Text                  = LZ("UI.Round");
            _rdoCloclwise.Text              = LZ("UI.Clockwise");
            _rdoCounterclockwise.Text       = LZ("UI.Counterclockwise");
            _btnSend.Text                   = LZ("UI.Send");
            _btnStop.Text                   = LZ("UI.Stop");

        }

        string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }
        #endregion

        /// <summary>
        /// 停止轮式模式
        /// </summary>
        public void Stop()
        {
            // No panel input is read here, so the stop command carries only WheelModeCommand's
            // default values.
            WheelModeCommand command = new WheelModeCommand();
            // 发送命令
            OnCommandSent(this, new DataEventArgs<WheelModeCommand>(command));
        }

        /// <summary>
        /// The three method radio buttons share this handler. When Normal is checked, both numeric
        /// inputs stay disabled.
        /// </summary>
        void MethodCheckedChanged(object sender, EventArgs e)
        {
            _numCycle.Enabled = _rdoByCycle.Checked;
            _numTime.Enabled = _rdoByTime.Checked;
        }


        void _btnSend_Click(object sender, EventArgs e)
        {
            WheelModeCommand command = new WheelModeCommand();
            // The high bit holds the direction and the low bits hold the method. For example,
            // clockwise by cycle gives 0x80 | 0x02 = 0x82, and counterclockwise by time gives
            // 0x03.
            int dir = _rdoCloclwise.Checked ? 0x80: 0x00; // 1000 0000 or 0
            int method = 0x01;
            if (_rdoByCycle.Checked)
                method = 0x02; // 按圈数运行
            else if(_rdoByTime.Checked)
                method = 0x03; // 按时间运行

            command.Method = (byte)(dir | method);
            // The designer limits speed to 100–65535, so the cast to ushort cannot overflow.
            command.Speed = (ushort)_numSpeed.Value;
            // In Normal mode Value is never assigned and keeps its default.
            if (_rdoByCycle.Checked)
                command.Value = (ushort)_numCycle.Value;
            else if (_rdoByTime.Checked)
                command.Value = (ushort)_numTime.Value;

            // 发送命令
            OnCommandSent(this, new DataEventArgs<WheelModeCommand>(command));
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

        /// <summary>
        /// The designer builds a three-row table. The cycle and time inputs start disabled, which
        /// matches Normal being checked by default.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanel = new TableLayoutPanel();
            this._groupBoxMethod = new GroupBox();
            this._lblSec = new Label();
            this._lblRound = new Label();
            this._numTime = new NumericUpDown();
            this._numCycle = new NumericUpDown();
            this._rdoByTime = new RadioButton();
            this._rdoByCycle = new RadioButton();
            this._rdoNormal = new RadioButton();
            this._groupBoxDirection = new GroupBox();
            this._rdoCounterclockwise = new RadioButton();
            this._rdoCloclwise = new RadioButton();
            this._panel = new Panel();
            this._btnStop = new Button();
            this._btnSend = new Button();
            this._groupBoxSpeed = new GroupBox();
            this._lblSpeedUnit = new Label();
            this._numSpeed = new NumericUpDown();
            this._tableLayoutPanel.SuspendLayout();
            this._groupBoxMethod.SuspendLayout();
            ((ISupportInitialize)(this._numTime)).BeginInit();
            ((ISupportInitialize)(this._numCycle)).BeginInit();
            this._groupBoxDirection.SuspendLayout();
            this._panel.SuspendLayout();
            this._groupBoxSpeed.SuspendLayout();
            ((ISupportInitialize)(this._numSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 2;
            this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this._tableLayoutPanel.Controls.Add(this._groupBoxMethod, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._groupBoxDirection, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._panel, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._groupBoxSpeed, 0, 1);
            this._tableLayoutPanel.Dock = DockStyle.Fill;
            this._tableLayoutPanel.Location = new Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 3;
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 180F));
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.Size = new Size(636, 434);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _groupBoxMethod
            // 
            this._groupBoxMethod.Controls.Add(this._lblSec);
            this._groupBoxMethod.Controls.Add(this._lblRound);
            this._groupBoxMethod.Controls.Add(this._numTime);
            this._groupBoxMethod.Controls.Add(this._numCycle);
            this._groupBoxMethod.Controls.Add(this._rdoByTime);
            this._groupBoxMethod.Controls.Add(this._rdoByCycle);
            this._groupBoxMethod.Controls.Add(this._rdoNormal);
            this._groupBoxMethod.Dock = DockStyle.Fill;
            this._groupBoxMethod.Location = new Point(3, 3);
            this._groupBoxMethod.Name = "_groupBoxMethod";
            this._groupBoxMethod.Size = new Size(312, 174);
            this._groupBoxMethod.TabIndex = 0;
            this._groupBoxMethod.TabStop = false;
            this._groupBoxMethod.Text = "Method";
            // 
            // _lblSec
            // 
            this._lblSec.AutoSize = true;
            this._lblSec.Location = new Point(207, 138);
            this._lblSec.Name = "_lblSec";
            this._lblSec.Size = new Size(40, 18);
            this._lblSec.TabIndex = 6;
            this._lblSec.Text = "(ms)";
            // 
            // _lblRound
            // 
            this._lblRound.AutoSize = true;
            this._lblRound.Location = new Point(207, 91);
            this._lblRound.Name = "_lblRound";
            this._lblRound.Size = new Size(65, 18);
            this._lblRound.TabIndex = 2;
            this._lblRound.Text = "round(s)";
            // 
            // _numTime
            // 
            this._numTime.Enabled = false;
            this._numTime.Location = new Point(114, 129);
            this._numTime.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this._numTime.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this._numTime.Name = "_numTime";
            this._numTime.Size = new Size(87, 29);
            this._numTime.TabIndex = 5;
            this._numTime.TextAlign = HorizontalAlignment.Right;
            this._numTime.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // _numCycle
            // 
            this._numCycle.Enabled = false;
            this._numCycle.Location = new Point(114, 82);
            this._numCycle.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this._numCycle.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this._numCycle.Name = "_numCycle";
            this._numCycle.Size = new Size(87, 29);
            this._numCycle.TabIndex = 4;
            this._numCycle.TextAlign = HorizontalAlignment.Right;
            this._numCycle.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // _rdoByTime
            // 
            this._rdoByTime.AutoSize = true;
            this._rdoByTime.Location = new Point(15, 136);
            this._rdoByTime.Name = "_rdoByTime";
            this._rdoByTime.Size = new Size(93, 22);
            this._rdoByTime.TabIndex = 2;
            this._rdoByTime.Text = "By Time";
            this._rdoByTime.UseVisualStyleBackColor = true;
            this._rdoByTime.CheckedChanged += new EventHandler(this.MethodCheckedChanged);
            // 
            // _rdoByCycle
            // 
            this._rdoByCycle.AutoSize = true;
            this._rdoByCycle.Location = new Point(15, 89);
            this._rdoByCycle.Name = "_rdoByCycle";
            this._rdoByCycle.Size = new Size(97, 22);
            this._rdoByCycle.TabIndex = 1;
            this._rdoByCycle.Text = "By Cycle";
            this._rdoByCycle.UseVisualStyleBackColor = true;
            this._rdoByCycle.CheckedChanged += new EventHandler(this.MethodCheckedChanged);
            // 
            // _rdoNormal
            // 
            this._rdoNormal.AutoSize = true;
            this._rdoNormal.Checked = true;
            this._rdoNormal.Location = new Point(15, 42);
            this._rdoNormal.Name = "_rdoNormal";
            this._rdoNormal.Size = new Size(85, 22);
            this._rdoNormal.TabIndex = 0;
            this._rdoNormal.TabStop = true;
            this._rdoNormal.Text = "Normal";
            this._rdoNormal.UseVisualStyleBackColor = true;
            this._rdoNormal.CheckedChanged += new EventHandler(this.MethodCheckedChanged);
            // 
            // _groupBoxDirection
            // 
            this._groupBoxDirection.Controls.Add(this._rdoCounterclockwise);
            this._groupBoxDirection.Controls.Add(this._rdoCloclwise);
            this._groupBoxDirection.Dock = DockStyle.Fill;
            this._groupBoxDirection.Location = new Point(321, 3);
            this._groupBoxDirection.Name = "_groupBoxDirection";
            this._groupBoxDirection.Size = new Size(312, 174);
            this._groupBoxDirection.TabIndex = 1;
            this._groupBoxDirection.TabStop = false;
            this._groupBoxDirection.Text = "Direction";
            // 
            // _rdoCounterclockwise
            // 
            this._rdoCounterclockwise.AutoSize = true;
            this._rdoCounterclockwise.Location = new Point(15, 89);
            this._rdoCounterclockwise.Name = "_rdoCounterclockwise";
            this._rdoCounterclockwise.Size = new Size(156, 22);
            this._rdoCounterclockwise.TabIndex = 2;
            this._rdoCounterclockwise.Text = "Counterclockwise";
            this._rdoCounterclockwise.UseVisualStyleBackColor = true;
            // 
            // _rdoCloclwise
            // 
            this._rdoCloclwise.AutoSize = true;
            this._rdoCloclwise.Checked = true;
            this._rdoCloclwise.Location = new Point(15, 42);
            this._rdoCloclwise.Name = "_rdoCloclwise";
            this._rdoCloclwise.Size = new Size(105, 22);
            this._rdoCloclwise.TabIndex = 1;
            this._rdoCloclwise.TabStop = true;
            this._rdoCloclwise.Text = "Clockwise";
            this._rdoCloclwise.UseVisualStyleBackColor = true;
            // 
            // _panel
            // 
            this._tableLayoutPanel.SetColumnSpan(this._panel, 2);
            this._panel.Controls.Add(this._btnStop);
            this._panel.Controls.Add(this._btnSend);
            this._panel.Dock = DockStyle.Fill;
            this._panel.Location = new Point(3, 283);
            this._panel.Name = "_panel";
            this._panel.Size = new Size(630, 148);
            this._panel.TabIndex = 2;
            // 
            // _btnStop
            // 
            this._btnStop.Location = new Point(121, 12);
            this._btnStop.Name = "_btnStop";
            this._btnStop.Size = new Size(90, 36);
            this._btnStop.TabIndex = 1;
            this._btnStop.Text = "Stop";
            this._btnStop.UseVisualStyleBackColor = true;
            this._btnStop.Click += new EventHandler(this._btnStop_Click);
            // 
            // _btnSend
            // 
            this._btnSend.Location = new Point(18, 12);
            this._btnSend.Name = "_btnSend";
            this._btnSend.Size = new Size(90, 36);
            this._btnSend.TabIndex = 0;
            this._btnSend.Text = "Send";
            this._btnSend.UseVisualStyleBackColor = true;
            this._btnSend.Click += new EventHandler(this._btnSend_Click);
            // 
            // _groupBoxSpeed
            // 
            this._tableLayoutPanel.SetColumnSpan(this._groupBoxSpeed, 2);
            this._groupBoxSpeed.Controls.Add(this._lblSpeedUnit);
            this._groupBoxSpeed.Controls.Add(this._numSpeed);
            this._groupBoxSpeed.Dock = DockStyle.Fill;
            this._groupBoxSpeed.Location = new Point(3, 183);
            this._groupBoxSpeed.Name = "_groupBoxSpeed";
            this._groupBoxSpeed.Size = new Size(630, 94);
            this._groupBoxSpeed.TabIndex = 3;
            this._groupBoxSpeed.TabStop = false;
            this._groupBoxSpeed.Text = "Speed";
            // 
            // _lblSpeedUnit
            // 
            this._lblSpeedUnit.AutoSize = true;
            this._lblSpeedUnit.Location = new Point(108, 53);
            this._lblSpeedUnit.Name = "_lblSpeedUnit";
            this._lblSpeedUnit.Size = new Size(52, 18);
            this._lblSpeedUnit.TabIndex = 7;
            this._lblSpeedUnit.Text = "(°/sec)";
            // 
            // _numSpeed
            // 
            this._numSpeed.Location = new Point(15, 42);
            this._numSpeed.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this._numSpeed.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this._numSpeed.Name = "_numSpeed";
            this._numSpeed.Size = new Size(87, 29);
            this._numSpeed.TabIndex = 5;
            this._numSpeed.TextAlign = HorizontalAlignment.Right;
            this._numSpeed.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // WheelModePad
            // 
            this.AutoScaleDimensions = new SizeF(144F, 144F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "WheelModePad";
            this.Size = new Size(636, 434);
            this._tableLayoutPanel.ResumeLayout(false);
            this._groupBoxMethod.ResumeLayout(false);
            this._groupBoxMethod.PerformLayout();
            ((ISupportInitialize)(this._numTime)).EndInit();
            ((ISupportInitialize)(this._numCycle)).EndInit();
            this._groupBoxDirection.ResumeLayout(false);
            this._groupBoxDirection.PerformLayout();
            this._panel.ResumeLayout(false);
            this._groupBoxSpeed.ResumeLayout(false);
            this._groupBoxSpeed.PerformLayout();
            ((ISupportInitialize)(this._numSpeed)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
