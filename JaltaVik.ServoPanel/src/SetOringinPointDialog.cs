/*
 * Offers a choice between using the current position as origin and a reset, replacing the
 * designer's captions with localized strings after layout.
 */
using System.Text;
using System.Windows.Forms;
using JaltaVik.ServoPanel.Resources;

namespace JaltaVik.ServoPanel
{
    public partial class SetOringinPointDialog : Form
    {
        /// <summary>
        /// True only when the reset option is checked; the current-position option starts checked,
        /// so this stays false unless the user switches.
        /// </summary>
        public bool IsReset => this._rdoReset.Checked;  
        public SetOringinPointDialog()
        {
            InitializeComponent();
            this.Text = LZ("UI.SetOriginPoint");
            this._btnOK.Text = LZ("UI.OK");
            this._btnCancel.Text = LZ("UI.Cancel");
            this._lblOptions.Text = LZ("UI.Options");
            this._rdoCurrentPosition.Text = LZ("UI.CurrentPosition");
            this._rdoReset.Text = LZ("UI.ResetOrigin");
        }
        string LZ(string text) => LocaleHelper.GetString(text);
    }
}
