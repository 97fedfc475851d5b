// Stand-in for the maker's library BrightJade (BrightJade.Develop.UI.Controls): the parameter
// inputer interface and the row both inputers share, with the members the servo panel's ServoParameterPad uses.
// One row: caption, local editor, device (remote) value, Fetch and Restore buttons, and an info
// strip under the row that ShowInfo(true) reveals.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrightJade.Develop.UI.Controls
{
    public interface IParameterInputer
    {
        /// <summary>The committed value; setting it also puts it in the editor.</summary>
        int LocalValue { get; set; }
        /// <summary>The device value; setting it makes IsRemoteValueAvailable true.</summary>
        int RemoteValue { get; set; }
        /// <summary>The editor's current value.</summary>
        int Value { get; }
        bool IsRemoteValueAvailable { get; set; }
        /// <summary>Value differs from LocalValue.</summary>
        bool IsModified { get; }
        bool InputerEnabled { set; }
        Image FetchValuesImage { set; }
        Image RestoreValuesImage { set; }
        Color InfoForeColor { set; }
        Color InfoBackColor { set; }
        string InfoText { set; }
        void ShowInfo(bool show);
        /// <summary>Puts RemoteValue in the editor, when there is one.</summary>
        void FetchValueFromRemote();
        /// <summary>Puts LocalValue back in the editor.</summary>
        void RestoreValue();
    }

    /// <summary>The row shared by the numerical and enumerated inputers; a subclass supplies the editor.</summary>
    public abstract class ParameterInputerBase : UserControl, IParameterInputer
    {
        const int RowHeight = 26, InfoHeight = 20, ButtonWidth = 24, RemoteWidth = 72;

        readonly Label _caption = new Label { TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        readonly Label _remote = new Label { TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText };
        readonly Button _fetch = new Button { Text = "<" };
        readonly Button _restore = new Button { Text = "R" };
        readonly Label _info = new Label { TextAlign = ContentAlignment.MiddleLeft, Visible = false };
        protected readonly ToolTip ToolTip = new ToolTip();
        readonly Control _editor;

        int _localValue, _remoteValue, _value, _localFieldWidth = 120;
        bool _isRemoteValueAvailable, _enabled = true;
        string _notAvailableString = "N/A";
        /// <summary>True while code, not the user, writes the editor.</summary>
        protected bool Updating;

        public event EventHandler ValueChanged;

        protected ParameterInputerBase(Control editor)
        {
            _editor = editor;
            Height = RowHeight;
            _fetch.Click += (s, e) => FetchValueFromRemote();
            _restore.Click += (s, e) => RestoreValue();
            ToolTip.SetToolTip(_fetch, "Fetch the device value");
            ToolTip.SetToolTip(_restore, "Restore the local value");
            Controls.AddRange(new Control[] { _caption, _editor, _remote, _fetch, _restore, _info });
            _remote.Text = _notAvailableString;
            UpdateButtons();
        }

        /// <summary>Shows v in the editor (Updating is set meanwhile).</summary>
        protected abstract void ShowValue(int v);
        /// <summary>The text the remote read-out shows for v.</summary>
        protected abstract string TextOf(int v);

        public string Caption { get { return _caption.Text; } set { _caption.Text = value; } }
        public int LocalFieldWidth { get { return _localFieldWidth; } set { _localFieldWidth = value; PerformLayout(); } }
        public string NotAvailableString { get { return _notAvailableString; } set { _notAvailableString = value; UpdateRemote(); } }

        public int Value { get { return _value; } }
        public int LocalValue { get { return _localValue; } set { _localValue = value; SetValue(value, false); } }
        public int RemoteValue { get { return _remoteValue; } set { _remoteValue = value; IsRemoteValueAvailable = true; } }
        public bool IsRemoteValueAvailable { get { return _isRemoteValueAvailable; } set { _isRemoteValueAvailable = value; UpdateRemote(); } }
        public bool IsModified { get { return _value != _localValue; } }
        public bool InputerEnabled { set { _enabled = value; _editor.Enabled = value; UpdateButtons(); } }

        public Image FetchValuesImage { set { _fetch.Image = value; _fetch.Text = value == null ? "<" : ""; } }
        public Image RestoreValuesImage { set { _restore.Image = value; _restore.Text = value == null ? "R" : ""; } }
        public Color InfoForeColor { set { _info.ForeColor = value; } }
        public Color InfoBackColor { set { _info.BackColor = value; } }
        public string InfoText { set { _info.Text = value; } }

        public void ShowInfo(bool show)
        {
            _info.Visible = show;
            Height = show ? RowHeight + InfoHeight : RowHeight;
        }

        public void FetchValueFromRemote()
        {
            if (_isRemoteValueAvailable) SetValue(_remoteValue, false);
        }

        public void RestoreValue()
        {
            SetValue(_localValue, false);
        }

        /// <summary>Sets Value; when the user made it, the editor already shows it. Raises ValueChanged when it changes.</summary>
        protected void SetValue(int v, bool byUser)
        {
            bool changed = v != _value;
            _value = v;
            if (!byUser)
            {
                Updating = true;
                try { ShowValue(v); } finally { Updating = false; }
            }
            UpdateButtons();
            if (changed) ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        void UpdateRemote()
        {
            _remote.Text = _isRemoteValueAvailable ? TextOf(_remoteValue) : _notAvailableString;
            UpdateButtons();
        }

        void UpdateButtons()
        {
            _fetch.Enabled = _enabled && _isRemoteValueAvailable;
            _restore.Enabled = _enabled;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int w = ClientSize.Width;
            int x = w - 2 * ButtonWidth - 2;
            _restore.SetBounds(x + ButtonWidth, 1, ButtonWidth, RowHeight - 2);
            _fetch.SetBounds(x, 1, ButtonWidth, RowHeight - 2);
            x -= RemoteWidth;
            _remote.SetBounds(x, 0, RemoteWidth, RowHeight);
            x -= _localFieldWidth + 2;
            _editor.SetBounds(x, (RowHeight - _editor.Height) / 2, _localFieldWidth, _editor.Height);
            _caption.SetBounds(4, 0, Math.Max(0, x - 6), RowHeight);
            _info.SetBounds(4, RowHeight, Math.Max(0, w - 8), InfoHeight);
        }
    }
}
