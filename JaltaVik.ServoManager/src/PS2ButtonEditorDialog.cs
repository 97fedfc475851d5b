/*
 * Edits a list of joystick templetes, each a title plus an array of PS2 buttons, in two linked
 * lists: picking a templete on the left shows its buttons on the right. SetTempletes loads the
 * working list and selects the first entry. The add and remove handlers change the list or the
 * selected templete's Buttons array, then call LoadButtonList to refresh the right list and the
 * enabled states. GetTempletes hands the list back as an array. The list is new, but its entries
 * are the objects passed in, so button edits change those objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using JaltaVik.Robot;

using JaltaVik.ServoManager.Resources;

namespace JaltaVik.ServoManager
{
    /// <summary>
    /// 编辑摇杆模板库: 模板的名称和其中的PS2按键.
    /// </summary>
    partial class PS2ButtonEditorDialog : Form
    {
        /// <summary>
        /// Working list shown by the templete list view; it starts empty so GetTempletes works
        /// before SetTempletes is called.
        /// </summary>
        private List<JoystickTemplete> _templetes = new List<JoystickTemplete>();

        public PS2ButtonEditorDialog()
        {
            InitializeComponent();
            Locale();
        }

        public void SetTempletes(JoystickTemplete[] templetes)
        {
            // A null array gives an empty list rather than an exception.
            _templetes = new List<JoystickTemplete>(templetes ?? new JoystickTemplete[0]);
            _templeteListView.SetObjects(_templetes);
            if (_templetes.Count > 0)
            {
                _templeteListView.SelectedObject = _templetes[0];
            }
            // Called explicitly so the button list and the button states match the selection even
            // when there is no templete to select.
            LoadButtonList();
        }

        public JoystickTemplete[] GetTempletes()
        {
            return _templetes.ToArray();
        }

        private void LoadButtonList()
        {
            JoystickTemplete templete = _templeteListView.SelectedObject as JoystickTemplete;
            // With no templete selected the button list gets null, and removing a templete or
            // adding a button is disabled.
            _buttonListView.SetObjects(templete == null ? null : templete.Buttons);
            _btnRemoveTemplete.Enabled = templete != null;
            _btnAddButton.Enabled = templete != null;
            _btnRemoveButton.Enabled = _buttonListView.SelectedObject != null;
        }

        private void _templeteListView_SelectionChanged(object sender, EventArgs e)
        {
            LoadButtonList();
        }

        private void _buttonListView_SelectionChanged(object sender, EventArgs e)
        {
            _btnRemoveButton.Enabled = _buttonListView.SelectedObject != null;
        }

        private void _btnAddTemplete_Click(object sender, EventArgs e)
        {
            JoystickTemplete templete = new JoystickTemplete();
            // Example: with two templetes the new one gets the localized "UI.Templete" text and 3;
            // after a removal the count drops, so a title can repeat.
            templete.Title = string.Format("{0} {1}", LZ("UI.Templete"), _templetes.Count + 1);
            templete.Buttons = new ButtonBrief[0];
            _templetes.Add(templete);
            // SetObjects again so the view holds the new entry before it is selected.
            _templeteListView.SetObjects(_templetes);
            _templeteListView.SelectedObject = templete;
            LoadButtonList();
        }

        private void _btnRemoveTemplete_Click(object sender, EventArgs e)
        {
            JoystickTemplete templete = _templeteListView.SelectedObject as JoystickTemplete;
            if (templete != null)
            {
                _templetes.Remove(templete);
                _templeteListView.SetObjects(_templetes);
                LoadButtonList();
            }
        }

        private void _btnAddButton_Click(object sender, EventArgs e)
        {
            JoystickTemplete templete = _templeteListView.SelectedObject as JoystickTemplete;
            AddPS2ButtonDialog dlg = new AddPS2ButtonDialog();
            // The && short-circuits, so the button dialog is shown only when a templete is
            // selected.
            if (templete != null && dlg.ShowDialog() == DialogResult.OK)
            {
                uint id = (uint)dlg.GetButtonValue();
                // A button can appear only once in a templete.
                foreach (ButtonBrief button in templete.Buttons)
                {
                    if (button.ButtonID == id)
                        return;
                }
                // Buttons is an array, so adding means building a new array and assigning it back
                // to the templete.
                List<ButtonBrief> buttons = new List<ButtonBrief>(templete.Buttons);
                buttons.Add(new ButtonBrief(id, dlg.GetButtonText()));
                templete.Buttons = buttons.ToArray();
                LoadButtonList();
            }
        }

        private void _btnRemoveButton_Click(object sender, EventArgs e)
        {
            JoystickTemplete templete = _templeteListView.SelectedObject as JoystickTemplete;
            ButtonBrief selected = _buttonListView.SelectedObject as ButtonBrief;
            if (templete != null && selected != null)
            {
                List<ButtonBrief> buttons = new List<ButtonBrief>(templete.Buttons);
                // List.Remove drops the first entry equal to the selected one.
                buttons.Remove(selected);
                templete.Buttons = buttons.ToArray();
                LoadButtonList();
            }
        }

        private string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }
        /// <summary>
        /// Replaces the designer's English texts with strings looked up by key.
        /// </summary>
        private void Locale()
        {
            this._btnOK.Text = LZ("UI.OK");
            this._btnCancel.Text = LZ("UI.Cancel");
            this._btnAddTemplete.Text = LZ("UI.AddTemplete");
            this._btnRemoveTemplete.Text = LZ("UI.RemoveTemplete");
            this._btnAddButton.Text = LZ("UI.AddButton");
            this._btnRemoveButton.Text = LZ("UI.RemoveButton");
            this._colTempleteTitle.Text = LZ("UI.Templete");
            this._colButtonCaption.Text = LZ("UI.Caption");
            this.Text = LZ("UI.PS2ButtonEditor");
        }
    }
}
