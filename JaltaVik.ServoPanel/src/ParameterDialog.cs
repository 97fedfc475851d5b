/*
 * Hosts one parameter row of type TInputer above OK and Cancel buttons in a fixed, centered
 * dialog. Caption, RemoteValue and LocalValue pass straight through to the row, and Value reads
 * back whatever the row holds when the caller checks it.
 */
using System.Drawing;
using System.Windows.Forms;
using BrightJade.Develop.UI.Controls;
using JaltaVik.ServoPanel.Resources;

namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// Asks for one value: one parameter row (local value, the servo's value) with OK and Cancel.
    /// WriteIDDialog and WriteBaudDialog are its two forms.
    /// </summary>
    public class ParameterDialog<TInputer> : Form where TInputer : ParameterInputerBase, new()
    {
        public string Caption
        {
            get { return _inputer.Caption; }
            set { _inputer.Caption = value; }
        }

        public int RemoteValue
        {
            get { return _inputer.RemoteValue; }
            set { _inputer.RemoteValue = value; }
        }

        public int LocalValue
        {
            get { return _inputer.LocalValue; }
            set { _inputer.LocalValue = value; }
        }

        /// <summary>
        /// The value in the editor when the dialog closes.
        /// </summary>
        public int Value
        {
            get { return _inputer.Value; }
        }

        public ParameterDialog()
        {
            // InitializeComponent creates _inputer and both buttons, so it must come before these
            // lines. The localized texts replace its fixed ones and are empty strings if
            // LocaleHelper.Initialize has not run.
            InitializeComponent();
            _btnOK.Text = LZ("UI.OK");
            _btnCancel.Text = LZ("UI.Cancel");
            _inputer.NotAvailableString = LZ("UI.NotAvailable");
        }

        string LZ(string text) => LocaleHelper.GetString(text);

        protected TInputer _inputer;
        private Button _btnOK;
        private Button _btnCancel;

        private void InitializeComponent()
        {
            this._inputer = new TInputer();
            this._btnOK = new Button();
            this._btnCancel = new Button();
            this.SuspendLayout();
            // 
            // _inputer
            // 
            this._inputer.LocalFieldWidth = 100;
            this._inputer.Location = new Point(12, 16);
            this._inputer.Name = "_inputer";
            this._inputer.Size = new Size(400, 26);
            this._inputer.TabIndex = 0;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = DialogResult.OK;
            this._btnOK.Location = new Point(230, 60);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new Size(84, 30);
            this._btnOK.TabIndex = 1;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new Point(328, 60);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(84, 30);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // ParameterDialog
            // 
            this.AcceptButton = this._btnOK;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new Size(424, 102);
            this.Controls.Add(this._inputer);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
