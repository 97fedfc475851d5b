/*
 * Lets the user pick a damping power and hands it on as a DampingModeCommand through the
 * CommandSent event; it talks to no servo itself. The Send button and the public Send method take
 * the same path, reading the power input at the moment of the call. Localized texts replace the
 * designer's defaults once the controls exist.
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
    /// 阻尼模式指令版
    /// </summary>
    class DampingModePad : UserControl
    {
        private GroupBox _groupBoxPower;
        private NumericUpDown _numPower;
        private Label _lblPowerUnit;
        private Button _btnSend;

        private IContainer components = null;

        #region 事件

        /// <summary>
        /// 命令触发
        /// </summary>
        public event EventHandler<DataEventArgs<DampingModeCommand>> CommandSent;
        protected virtual void OnCommandSent(object sender, DataEventArgs<DampingModeCommand> e)
        {
            // Without subscribers the command is dropped without any error.
            if (CommandSent != null)
                CommandSent(sender, e);
        }

        #endregion

        public DampingModePad()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes to the controls that method
            // creates; if LocaleHelper is not yet initialized, it is first set to US English.
            Locale();
        }

        #region 本地化

        /// <summary> 设置本地化的文字</summary>
        private void Locale()
        {
            if (!LocaleHelper.IsInitialize)
            {
                LocaleHelper.Initialize(PluginCore.Localization.LocaleVersion.en_US);
            }
            _groupBoxPower.Text = LZ("UI.Power");
            _btnSend.Text = LZ("UI.Send");
        }

        string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }
        #endregion

        /// <summary>
        /// Puts the servo in damping mode with the given power.
        /// </summary>
        public void Send()
        {
            DampingModeCommand command = new DampingModeCommand();
            // The input spans 0 to 1000 and shows no decimals, so the cast keeps the value whole:
            // the default 500 goes out as 500.
            command.Power = (ushort)_numPower.Value;
            OnCommandSent(this, new DataEventArgs<DampingModeCommand>(command));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._groupBoxPower = new GroupBox();
            this._numPower = new NumericUpDown();
            this._lblPowerUnit = new Label();
            this._btnSend = new Button();
            this._groupBoxPower.SuspendLayout();
            ((ISupportInitialize)(this._numPower)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupBoxPower
            // 
            this._groupBoxPower.Controls.Add(this._numPower);
            this._groupBoxPower.Controls.Add(this._lblPowerUnit);
            this._groupBoxPower.Dock = DockStyle.Top;
            this._groupBoxPower.Name = "_groupBoxPower";
            this._groupBoxPower.Size = new Size(636, 94);
            this._groupBoxPower.TabIndex = 0;
            this._groupBoxPower.TabStop = false;
            this._groupBoxPower.Text = "Power";
            // 
            // _numPower
            // 
            this._numPower.Location = new Point(15, 42);
            this._numPower.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this._numPower.Name = "_numPower";
            this._numPower.Size = new Size(130, 29);
            this._numPower.TabIndex = 0;
            this._numPower.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // _lblPowerUnit
            // 
            this._lblPowerUnit.AutoSize = true;
            this._lblPowerUnit.Location = new Point(150, 45);
            this._lblPowerUnit.Name = "_lblPowerUnit";
            this._lblPowerUnit.Text = "(mW)";
            // 
            // _btnSend
            // 
            this._btnSend.Location = new Point(18, 110);
            this._btnSend.Name = "_btnSend";
            this._btnSend.Size = new Size(90, 36);
            this._btnSend.TabIndex = 1;
            this._btnSend.Text = "Send";
            this._btnSend.UseVisualStyleBackColor = true;
            this._btnSend.Click += (s, e) => Send();
            // 
            // DampingModePad
            // 
            this.AutoScaleDimensions = new SizeF(144F, 144F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this._btnSend);
            this.Controls.Add(this._groupBoxPower);
            this.Name = "DampingModePad";
            this.Size = new Size(636, 434);
            this._groupBoxPower.ResumeLayout(false);
            this._groupBoxPower.PerformLayout();
            ((ISupportInitialize)(this._numPower)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
