/*
 * Edits a new servo action: the caller hands in the existing actions and sets EditableSteps, the
 * user adjusts the caption and the step intervals, and after OK the caller reads ReadyAction and
 * OverwritedAction. Step intervals can be edited one by one by double-clicking in the list, or all
 * set to the global interval while the "same interval" box is checked. The step objects are shared
 * with the caller and changed in place, and the list is rebound after each bulk change.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using JaltaVik.Robot;
using BrightIdeasSoftware;

using JaltaVik.ServoManager.Resources;

namespace JaltaVik.ServoManager
{
    partial class AddActionDialog : Form
    {
        /// <summary>
        /// Steps shown in the list; the interval handlers write into these objects and ReadyAction
        /// hands back this same array.
        /// </summary>
        ServoStep[] _editableSteps;
        /// <summary>
        /// Kept in the same order as the combo items, so a combo index maps directly to an action
        /// here.
        /// </summary>
        ServoAction[] _actions;
        public JaltaVik.Robot.ServoAction ReadyAction
        {
            get {
                // A new action is built on each get, from the caption box and the current steps,
                // so it reflects edits made up to the moment it is read.
                var action = new ServoAction()
                {
                    Caption = _txtCaption.Text,
                    Steps = _editableSteps
                };
                return action;
            }
        }
        public string ActionCaption
        {
            get { return _txtCaption.Text; }
            set {
                _txtCaption.Text = value;
            }
        }
        public int GlobalInterval
        {
            get { return (int)_numGlobalInterval.Value; }
            set
            {
                // Clamps to the spin box range of 1 to 100000: 0 becomes 1, and 250000 becomes
                // 100000.
                int val = value;
                if (val < _numGlobalInterval.Minimum)
                    val = (int)_numGlobalInterval.Minimum;
                else if (val > _numGlobalInterval.Maximum)
                    val = (int)_numGlobalInterval.Maximum;
                // This raises ValueChanged, which rewrites every step interval when the
                // same-interval box is checked.
                _numGlobalInterval.Value = val;
            }
        }
        public JaltaVik.Robot.ServoStep[] EditableSteps
        {
            get { return _editableSteps; }
            set {
                _stepListView.SetObjects(value);
                _editableSteps = value;
            }
        }
        public JaltaVik.Robot.ServoAction OverwritedAction
        {
            get { 
                // Returns null unless the overwrite box has enabled the combo and the combo has
                // items.
                if(_cboActionList.Enabled && _cboActionList.Items.Count>0)
                    return _actions[_cboActionList.SelectedIndex];
                else
                    return null;
            }
        }
        public AddActionDialog(JaltaVik.Robot.ServoAction[] actions)
        {
            InitializeComponent();
            Locale();
            // With no existing actions the overwrite option stays disabled and the combo stays
            // empty.
            bool enabled = (actions.Length != 0);
            _chkOverwriteSelectedAction.Enabled = enabled;
            if (enabled)
            {
                foreach (var action in actions)
                    _cboActionList.Items.Add(action.Caption);
                _cboActionList.SelectedIndex = 0;
            }
            _actions = actions;
        }
        private void _chkAsTheSameInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (_chkAsTheSameInterval.Checked)
            {
                // Per-cell editing is turned off so single step intervals cannot drift from the
                // global value.
                _stepListView.CellEditActivation = ObjectListView.CellEditActivateMode.None;
                foreach (var item in _editableSteps)
                {
                    item.Interval = (int)_numGlobalInterval.Value;
                }
                // The list is rebound so that it shows the new intervals.
                _stepListView.SetObjects(_editableSteps);
            }
            else
            {
                // Unchecking only restores editing; the intervals set earlier stay as they are.
                _stepListView.CellEditActivation = ObjectListView.CellEditActivateMode.DoubleClick;
            }
        }

        private void _numGlobalInterval_ValueChanged(object sender, EventArgs e)
        {
            if (_chkAsTheSameInterval.Checked)
            {
                foreach (var item in _editableSteps)
                {
                    item.Interval = (int)_numGlobalInterval.Value;
                }
                _stepListView.SetObjects(_editableSteps);
            }
        }

        private string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }
        /// <summary>
        /// Runs after InitializeComponent, so these localized texts replace the designer's
        /// defaults.
        /// </summary>
        private void Locale()
        {
            this._btnOK.Text = LZ("UI.OK");
            this._btnCancel.Text = LZ("UI.Cancel");
            this._colStream.Text = LZ("UI.Stream");
            this._colStream.AspectToStringFormat = LZ("UI.StreamFormat");
            this._colOrder.Text = LZ("UI.Order");
            this._colDegree.Text = LZ("UI.Degree");
            this._colInterval.Text = LZ("UI.Interval");
            this._lblCaption.Text = LZ("UI.CaptionLabel");
            this._chkAsTheSameInterval.Text = LZ("UI.AsTheSameInterval");
            this._chkOverwriteSelectedAction.Text = LZ("UI.OverwriteSelectedAction");
            this.Text = LZ("UI.AddAction");
        }

        private void _chkOverwriteSelectedAction_CheckedChanged(object sender, EventArgs e)
        {
            // Caption box and action combo are mutually exclusive: only one of them is enabled at
            // a time.
            bool enabled = _chkOverwriteSelectedAction.Checked;
            _cboActionList.Enabled = enabled;
            _txtCaption.Enabled = !enabled;
        }
    }
}
