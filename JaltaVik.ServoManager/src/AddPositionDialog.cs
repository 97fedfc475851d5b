/*
 * Shows a list of servo degrees, all selected at first, and lets the user choose a subset to add.
 * The OK button is enabled only while at least one row is selected. After the dialog closes,
 * GetSelectedDegrees returns the chosen rows and IsAlsoConvertToAction returns the checkbox state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrightIdeasSoftware;
using JaltaVik.ServoManager.Resources;
using JaltaVik.Robot;

namespace JaltaVik.ServoManager
{
    internal partial class AddPositionDialog : Form
    {
        public AddPositionDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized strings replace the designer's
            // default texts.
            Locale();
        }

        public bool IsAlsoConvertToAction
        {
            get
            {
                return _chkAlsoConvertToAction.Checked;
            }

            set
            {
                _chkAlsoConvertToAction.Checked = value;
            }
        }

        /// <summary>
        /// Selecting every row lets SelectionChanged enable OK. An empty array leaves OK disabled,
        /// as the designer sets it.
        /// </summary>
        public void SetDegrees(ServoDegree[] degrees)
        {
            _degreesView.SetObjects(degrees);
            _degreesView.SelectAll();
            _degreesView.Focus();
        }

        /// <summary>
        /// Casts each selected row back to ServoDegree. Gives an empty array when nothing is
        /// selected.
        /// </summary>
        public ServoDegree[] GetSelectedDegrees()
        {
            var arr = new List<ServoDegree>();

            foreach (var item in _degreesView.SelectedObjects)
            {
                arr.Add((ServoDegree)item);
            }

            return arr.ToArray();
        }

        private void _degreesView_SelectionChanged(object sender, EventArgs e)
        {
            // Re-evaluated on every selection change.
            _btnOK.Enabled = _degreesView.SelectedItems.Count > 0;
        }

        #region Locale

        string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }

        void Locale()
        {
            _btnOK.Text = LZ("UI.OK");
            _btnCancel.Text = LZ("UI.Cancel");

            _colStream.Text = LZ("UI.Stream");
            _colOrder.Text = LZ("UI.Order");
            _colDegree.Text = LZ("UI.Degree");

            _chkAlsoConvertToAction.Text = LZ("UI.AlsoConvertToActionLabel");

            Text = LZ("UI.AddPosition");
        }
        #endregion
    }
}
