/*
 * Shows the given positions in a single-select list and lets the user confirm one. OK starts
 * disabled and is enabled only while exactly one row is selected. After the dialog closes, the
 * caller reads SelectedPosition.
 */
using System.Windows.Forms;

using JaltaVik.Robot;

using JaltaVik.ServoManager.Resources;

namespace JaltaVik.ServoManager
{
    partial class AddActionFromPositionDialog : Form
    {
        public JaltaVik.Robot.ServoPosition SelectedPosition
        {
            // Null when nothing is selected or when the selected object is not a ServoPosition.
            get { return _positionListView.SelectedObject as ServoPosition; }
        }
        public AddActionFromPositionDialog(ServoPosition[] positions)
        {
            InitializeComponent();
            Locale();
            this._positionListView.SetObjects(positions);
        }

        private void _positionListView_SelectionChanged(object sender, System.EventArgs e)
        {
            // Keeps OK disabled until a single row is chosen.
            this._btnOK.Enabled = this._positionListView.SelectedItems.Count == 1;
        }

        private string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }
        private void Locale()
        {
            this._btnOK.Text = LZ("UI.OK");
            this._btnCancel.Text = LZ("UI.Cancel");
            this._colPositionCaption.Text = LZ("UI.Caption");
            this._colDegreeCount.Text = LZ("UI.Count");
            this.Text = LZ("UI.AddActionFromPosition");
        }
    }
}
