/*
 * Lists the given servo actions so one can be picked as a macro's action command. The constructor
 * localizes the texts and then loads the list. Each selection change enables OK only when a single
 * row is selected, and the caller reads SelectedCommand after the dialog closes.
 */
using System.Windows.Forms;

using JaltaVik.Robot;

using JaltaVik.ServoManager.Resources;

namespace JaltaVik.ServoManager
{
    /// <summary>
    /// 选择一个动作, 作为宏的动作指令.
    /// </summary>
    partial class AddActionCommandDialog : Form
    {
        public ICommand SelectedCommand
        {
            // Null when nothing is selected or the selected object is not an ICommand, because as
            // yields null instead of throwing.
            get { return _actionListView.SelectedObject as ICommand; }
        }

        /// <summary>
        /// Actions are shown as given; OK stays disabled until exactly one row is selected.
        /// </summary>
        public AddActionCommandDialog(ServoAction[] actions)
        {
            InitializeComponent();
            Locale();
            this._actionListView.SetObjects(actions);
        }

        private void _actionListView_SelectionChanged(object sender, System.EventArgs e)
        {
            this._btnOK.Enabled = this._actionListView.SelectedItems.Count == 1;
        }

        private string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }
        private void Locale()
        {
            this._btnOK.Text = LZ("UI.OK");
            this._btnCancel.Text = LZ("UI.Cancel");
            this._colActionCaption.Text = LZ("UI.Caption");
            this._colStepCount.Text = LZ("UI.Count");
            this.Text = LZ("UI.AddActionCommand");
        }
    }
}
