/*
 * Handles the editing side of the servo manager view: menu and button handlers for steps, macros,
 * commands, angle units, the servo canvas, joystick buttons and layouts, most of which forward to
 * methods elsewhere in the partial class. With one row selected, an edit opens the list's in-place
 * cell editor. With several rows selected, a dialog asks for one shared value, which is written to
 * every selected object; the touched rows are then refreshed and IsModified is set. The servo
 * stream combo box drives canvas actions by index: 0 covers all servos, 1 goes with the rows
 * selected in the servo list, and higher indices look up an entry in _servoSelectionList. Changes
 * to the servo group and to the selection are published through events.
 */
using System;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using BrightJade;
using PluginCore;
using BrightJade.Xml;
using BrightJade.Serial;
using JaltaVik.Robot;
using BrightIdeasSoftware;
using JaltaVik.SerialManager;

namespace JaltaVik.ServoManager
{
    using Action = System.Action;

    /// <summary>
    /// Servo Manager view for managing servos and projects
    /// </summary>
    public partial class ServoManagerView : UserControl, ISerialClient
    {
        #region Actions for Editing Steps


        /// <summary>
        /// Edits the (selected) step degree.
        /// </summary>
        public void EditSelectedStepDegree()
        {
            // With no rows selected both flags are false and the method does nothing.
            bool selectedOne = (_stepListView.SelectedItems.Count == 1);
            bool selectedMultiple = (_stepListView.SelectedItems.Count > 1);

            if (selectedOne)
            {
                // Column 2 of the step list is the degree column, edited in place for a single
                // row.
                _stepListView.EditSubItem(_stepListView.SelectedItem, 2);
            } else if (selectedMultiple)
            {
                IList items = _stepListView.SelectedObjects;
                // The dialog is seeded with the first selected step's degree; the confirmed value
                // then replaces the degree of every selected step, even steps whose degrees
                // differed.
                ServoStep step = items[0] as ServoStep;

                EditNumberDialog dlg = new EditNumberDialog(LZ("UI.EditDegree"), "", step.Degree);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (ServoStep item in items)
                    {
                        // The dialog value is cast to short before it is stored in Degree.
                        item.Degree = (short)dlg.Value;
                    }
                    // Only the selected rows are redrawn, and IsModified is raised only after OK,
                    // so cancelling leaves the project unchanged.
                    _stepListView.RefreshSelectedObjects();
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Edits the (selected) step interval.
        /// </summary>
        public void EditSelectedStepInterval()
        {
            // Same selection split as EditSelectedStepDegree, but for column 3 and the step
            // Interval.
            bool selectedOne = (_stepListView.SelectedItems.Count == 1);
            bool selectedMultiple = (_stepListView.SelectedItems.Count > 1);

            if (selectedOne)
            {
                _stepListView.EditSubItem(_stepListView.SelectedItem, 3);
            } else if (selectedMultiple)
            {
                IList items = _stepListView.SelectedObjects;
				ServoStep step = items[0] as ServoStep;

                // The dialog shows the unit "ms." and is seeded with the first selected step's
                // interval.
                EditNumberDialog dlg = new EditNumberDialog(LZ("UI.EditInterval"), "ms.", step.Interval);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (ServoStep item in items)
                    {
                        // Every selected step gets the same interval, cast to short.
                        item.Interval = (short)dlg.Value;
                    }
                    _stepListView.RefreshSelectedObjects();
                    IsModified = true;
                }
            }
        }

        private void _mnuEditStepDegree_Click(object sender, EventArgs e)
        {
            // Both step edit buttons are disabled before every edit, whether it starts from the
            // menu, the toolbar or a cell edit.
            DisableStepEditButton();
            EditSelectedStepDegree();
        }

        private void _mnuEditStepInterval_Click(object sender, EventArgs e)
        {
            DisableStepEditButton();
            EditSelectedStepInterval();
        }

        private void _btnEditStepDegree_Click(object sender, EventArgs e)
        {
            DisableStepEditButton();
            EditSelectedStepDegree();
        }

        private void _btnEditStepInterval_Click(object sender, EventArgs e)
        {
            DisableStepEditButton();
            EditSelectedStepInterval();
        }

        private void DisableStepEditButton()
        {
            _btnEditStepDegree.Enabled = false;
            _btnEditStepInterval.Enabled = false;
        }

        #endregion

        #region Macro Editing

        private void _mnuRemoveMacro_Click(object sender, EventArgs e)
        {
            RemoveSelectedMacros();
        }

        private void _mnuRunMacro_Click(object sender, EventArgs e)
        {
            RunSelectedMacro();
        }

        private void _mnuEditMacroCaption_Click(object sender, EventArgs e)
        {
            // Column 0 of the macro list holds the caption, edited in place for the selected
            // macro.
            _macroListView.EditSubItem(_macroListView.SelectedItem, 0);
        }

        #endregion
        #region Command Editing

        private void _mnuRemoveCommand_Click(object sender, EventArgs e)
        {
            RemoveSelectedCommand();
        }

        private void _mnuAscendCommand_Click(object sender, EventArgs e)
        {
            AscendSelectedCommand();
        }

        private void _mnuDescendCommand_Click(object sender, EventArgs e)
        {
            DescendSelectedCommand();
        }

        private void _mnuEditLoopTimes_Click(object sender, EventArgs e)
        {
            // Column 2 of the command list is edited in place for the loop count.
            _commandListView.EditSubItem(_commandListView.SelectedItem, 2);
        }

        private void _mnuEditProcessRatio_Click(object sender, EventArgs e)
        {
            // Column 3 of the command list is edited in place for the process ratio.
            _commandListView.EditSubItem(_commandListView.SelectedItem, 3);
        }

        /// <summary>
        /// Keeps only Delay, Release and Stop commands, the types whose
        /// interval can be edited. Returns null when the input is null or empty, but an empty array
        /// when there are items and none of them match.
        /// </summary>
        private IList FilterIntervalCommands(IList commands)
        {
            if (commands == null || commands.Count <= 0)
                return null;

            List<ICommand> list = new List<ICommand>();
            foreach (object item in commands)
            {
                ICommand command = item as ICommand;
                if (command.CommandType == ServoCommandType.Delay ||
                    command.CommandType == ServoCommandType.Release ||
                    command.CommandType == ServoCommandType.Stop)
                {
                    list.Add(command);
                }
            }

            // When nothing matched, ToArray gives an empty array, and EditCommandInterval skips it
            // just as it skips null.
            return list.ToArray();
        }

        private void EditCommandInterval(IList commands)
        {
            if (commands != null && commands.Count > 0)
            {
                // The first command seeds the dialog with its current interval; the confirmed
                // value is then written to every command in the list.
                WritableCommand command = (commands[0] as CommandAdapter).Command as WritableCommand;

                // One Delay-type dialog in edit mode serves Delay, Release and Stop commands
                // alike.
                AddDelayCommandDialog dlg = new AddDelayCommandDialog(ServoCommandType.Delay);
                dlg.IsEditMode = true;
                dlg.DelayTime = command.ProcessInterval;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (object item in commands)
                    {
                        command = (item as CommandAdapter).Command as WritableCommand;
                        // ID.Key and ProcessInterval are set to the same value, keeping the
                        // command's key equal to its interval; entering 500 sets both to 500.
                        command.ID.Key = dlg.DelayTime;
                        command.ProcessInterval = dlg.DelayTime;
                    }
                    _commandListView.RefreshObjects(commands);
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Single-command form of EditCommandInterval: the same dialog and the same paired update
        /// of ID.Key and ProcessInterval, with only that one row refreshed.
        /// </summary>
        private void EditDelayInterval(ICommand command)
        {
            if (command != null)
            {
                WritableCommand writable = (command as CommandAdapter).Command as WritableCommand;

                AddDelayCommandDialog dlg = new AddDelayCommandDialog(ServoCommandType.Delay);
                dlg.IsEditMode = true;
                dlg.DelayTime = writable.ProcessInterval;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    writable.ID.Key = dlg.DelayTime;
                    writable.ProcessInterval = dlg.DelayTime;
                    _commandListView.RefreshObject(command);
                    IsModified = true;
                }
            }
        }

        private void _mnuEditDelayInterval_Click(object sender, EventArgs e)
        {
            // Commands that are not Delay, Release or Stop are dropped first, so a mixed selection
            // edits only those three kinds.
            IList commands = FilterIntervalCommands(_commandListView.SelectedObjects);
            EditCommandInterval(commands);
        }

        #endregion
        #region Anlge Unit Converter

        private void ConvertAngleUnit()
        {
            // Runs only when the view's unit differs from the project's; the project's flag is set
            // to match at the end, so a second call does nothing.
            if (this.IsAngleUnitDegree != _servoProject.IsAngleUnitDegree)
            {
                // Update position
                foreach (ServoPosition position in _positionModel.Objects)
                {
                    foreach (ServoDegree sd in position.Degrees)
                    {
                        // Every degree of every stored position takes the view's unit, as does
                        // every step of every action below.
                        sd.IsAngleUnitDegree = this.IsAngleUnitDegree;
                    }
                }

                // Update action
                foreach (ServoAction action in _actionModel.Objects)
                {
                    foreach (ServoStep step in action.Steps)
                    {
                        step.IsAngleUnitDegree = this.IsAngleUnitDegree;
                    }
                }

                // Refresh
                _actionListView.SelectedObject = null;
                // The project and the canvas take the new unit only after all positions and steps
                // have been switched.
                _servoProject.IsAngleUnitDegree = this.IsAngleUnitDegree;
                _servoCanvas.IsAngleUnitDegree = this.IsAngleUnitDegree;

                IsModified = true;
            }
        }

        private void _mnuAngleUnitDegree_Click(object sender, EventArgs e)
        {
            // ConvertAngleUnit is passed as the callback to MeasureDegree, and that call is
            // wrapped in a lambda handed to SetAngleUnit, with true selecting degrees.
            SetAngleUnit(true, () => this.MeasureDegree(false, this.ConvertAngleUnit));
        }

        private void _mnuAngleUnitAdc_Click(object sender, EventArgs e)
        {
			// Same chain as the degree menu item, with false selecting ADC units.
			SetAngleUnit(false, () => this.MeasureDegree(false, this.ConvertAngleUnit));

        }

        #endregion
        #region Servo Canvas

        /// <summary>
        /// Occurs when servo group updated.
        /// </summary>
        public event EventHandler<DataEventArgs<ServoGroup>> ServoGroupUpdated;

        /// <summary>
        /// Called when servo group updated
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument</param>
        protected void OnServoGroupUpdated(object sender, DataEventArgs<ServoGroup> e)
        {
            // The event is raised only when at least one handler is attached; the same pattern is
            // used for SelectedServosChanged.
            if (ServoGroupUpdated != null)
            {
                ServoGroupUpdated(sender, e);
            }
        }

        /// <summary>
        /// Occurs when selected servos changed.
        /// </summary>
        public event EventHandler<DataEventArgs<SelectedItem<byte>>> SelectedServosChanged;

        /// <summary>
        /// Occurs when opening the port with a baud rate is requested.
        /// </summary>
        public event EventHandler<SerialPortEventArgs> OpenPortWithBaudRequested;

        /// <summary>
        /// Called when the selected servos changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument</param>
        protected void OnSelectedServosChanged(object sender, DataEventArgs<SelectedItem<byte>> e)
        {
            if (SelectedServosChanged != null)
            {
                SelectedServosChanged(sender, e);
            }
        }

        /// <summary>
        /// Updates the servo group.
        /// </summary>
        private void UpdateServoGroup()
        {
            // All Servos
            Servo[] servos = _servoModel.Objects.ToArray();
            // The group is rebuilt each time from every servo in the model, the IDs selected in
            // the servo list and the current PortName.
            byte[] ids = this.GetSelectedServoIDArray();
            ServoGroup group = new ServoGroup(PortName, servos, ids);
            OnServoGroupUpdated(this, new DataEventArgs<ServoGroup>(group));
        }

        private byte[] GetSelectedServoIDArray()
        {
            List<byte> list = new List<byte>();

            // With no rows selected the list stays empty, and an empty array, not null, is
            // returned.
            if (_servoListView.SelectedItems.Count > 0) {

                foreach (var item in _servoListView.SelectedItems)
                {
                    // Each ObjectListView item carries the Servo it shows as its RowObject.
                    Servo servo = ((OLVListItem)item).RowObject as Servo;
                    list.Add(servo.ID);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Handles the Enter event of the ServoManagerView control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument.</param>
        private void ServoManagerView_Enter(object sender, EventArgs e)
        {
            // Entering the control republishes the servo group, so subscribers see the current
            // servos and selection.
            UpdateServoGroup();
        }

        /// <summary>
        /// Handles the Click event of the _btnSelectFromCanvas control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument.</param>
        private void _btnSelectFromCanvas_Click(object sender, EventArgs e)
        {
            int selectedIndex = _cboServoStreamList.SelectedIndex;
            // Index 0 selects every servo on the canvas, index 1 does nothing here, and any higher
            // index selects the _servoSelectionList entry at that index.
            if (selectedIndex == 0)
            {
                this._servoCanvas.SelectAllServos();
            } else if (selectedIndex != 1)
            {
                this._servoCanvas.SelectServo(_servoSelectionList[selectedIndex], false);
            }
        }

        /// <summary>
        /// Handles the Click event of the _btnGridMode control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument.</param>
        private void _btnCanvasGridMode_Click(object sender, EventArgs e)
        {
            this._servoCanvas.IsGridMode = _btnCanvasGridMode.Checked;
        }

        /// <summary>
        /// Handles the Click event of the _btnLockScreen control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument.</param>
        private void _btnCanvasLockScreen_Click(object sender, EventArgs e)
        {
            this._servoCanvas.IsLockScreen = _btnCanvasLockScreen.Checked;
            // Locking the canvas marks the project as modified, while grid mode above does not.
            IsModified = true;
        }

        /// <summary>
        /// Gets the angle from position.
        /// </summary>
        private void GetAngleFromSelectedPosition()
        {
            // The selected position is pushed to the canvas, then the servo tab is shown and the
            // canvas focused.
            ServoPosition position = _positionListView.SelectedObject as ServoPosition;
            _servoCanvas.SetPosition(position);
            _tabControl.SelectedTab = _pageServo;
            _servoCanvas.Focus();
        }

        #endregion
        #region Canvas Operation



        private void CheckSelectedServoStatus()
        {
            // flag means some combo entry is chosen, flag2 means at least one servo row is
            // selected, and isSingle means entry 1 is chosen.
            bool flag = (this._cboServoStreamList.SelectedIndex != -1);
            bool flag2 = (this._servoListView.SelectedItems.Count > 0);
            bool isSingle = (this._cboServoStreamList.SelectedIndex == 1);

            // Index -1 disables all four buttons and index 0 enables all four. Index 1 keeps the
            // select button disabled and enables the other three only when a servo row is
            // selected.
            this._btnSelectFromCanvas.Enabled = (flag && !isSingle); // Not for single.
            this._btnGotoPositionFromCanvas.Enabled = flag;
            this._btnAddPositionFromCanvas.Enabled = flag;
            this._btnSetStreamSkinColor.Enabled = flag;
            // For entry 1 the servo list selection, not the combo box, decides whether the three
            // buttons are usable.
            if (isSingle)
            {
                this._btnGotoPositionFromCanvas.Enabled = flag2;
                this._btnAddPositionFromCanvas.Enabled = flag2;
                this._btnSetStreamSkinColor.Enabled = flag2;
            }
        }

        private void _cboServoStreamList_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckSelectedServoStatus();
        }
        
        private void _btnSetStreamSkinColor_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                int selectedIndex = this._cboServoStreamList.SelectedIndex;
                // Index 0 passes 0 to SetSkinColor, index 1 colours the selected servos, and
                // higher indices colour the _servoSelectionList entry; a cancelled colour dialog
                // changes nothing.
                if (selectedIndex == 0)
                {

                    this._servoCanvas.SetSkinColor(0, colorDialog.Color);
                } else if (selectedIndex == 1)
                {
                    this._servoCanvas.SetSelectedServosSkinColor(colorDialog.Color);
                } else
                {
                    this._servoCanvas.SetSkinColor(this._servoSelectionList[selectedIndex], colorDialog.Color);
                }
            }
        }

        private ServoPosition GetPositionForSelection()
        {
            ServoPosition result;
            // Same index mapping: 0 calls GetPosition(false), 1 calls GetPosition(true), and
            // higher indices pass the _servoSelectionList entry.
            int selectedIndex = _cboServoStreamList.SelectedIndex;
            if (selectedIndex == 0)
            {
                result = this._servoCanvas.GetPosition(false);
            }
            else if (selectedIndex == 1)
            {
                result = this._servoCanvas.GetPosition(true);
            }
            else
            {
                result = this._servoCanvas.GetPosition(this._servoSelectionList[selectedIndex]);
            }
            return result;
        }

        private void _btnAddPositionFromCanvas_Click(object sender, EventArgs e)
        {
            AddPosition(GetPositionForSelection());
        }

        private void _btnGotoPositionFromCanvas_Click(object sender, EventArgs e)
        {
            GotoPosition(GetPositionForSelection(), -1);
        }

        private void _btnRealTimeMode_Click(object sender, EventArgs e)
        {
            // Real-time mode is set first, then degrees are measured and the servo pad value is
            // refreshed in the callback.
            this._servoCanvas.IsRealTimeMode = _btnCanvasRealTimeMode.Checked;
            
            this.MeasureDegree(false, new Action(() => { _servoCanvas.UpdateServoPadValue(); }));
        }

        #endregion

        #region Joystick Button

        /// <summary>
        /// Adds the PS2 button.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument.</param>
        private void _btnAddPS2Button_Click(object sender, EventArgs e)
        {
            // Open dialog and choose button

			var dlg = new AddPS2ButtonDialog();
			dlg.ShowDialog();

			// The dialog has already closed when the table is checked, so with no joystick table
			// selected the chosen button is discarded.
			JoystickTable AddPS2Table = _joystickTableListView.SelectedObject as JoystickTable;
            if (AddPS2Table != null)
            {
                PS2Buttons buttonValue = dlg.GetButtonValue();
                ButtonMacroMapping mapping = new ButtonMacroMapping(buttonValue, dlg.GetButtonText());
                // A mapping is added only when the dialog was confirmed and the table has no entry
                // for that button yet; a duplicate button is skipped without any message.
                if (dlg.DialogResult == DialogResult.OK && !AddPS2Table.ButtonExist(buttonValue))
                {
                    IsModified = true;
                    AddPS2Table.AddButton(mapping);
                    _joystickTableListView.UpdateObject(AddPS2Table);
                    // The button list is reloaded so it shows the table's new mapping.
                    LoadButtonList();
                }
            }
        }

        /// <summary>
        /// Removes the PS2 button.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument.</param>
        private void _btnRemovePS2Button_Click(object sender, EventArgs e)
        {
            JoystickTable removePS2Table = _joystickTableListView.SelectedObject as JoystickTable;
            if (removePS2Table != null)
            {

                IsModified = true;
                // The mapping selected in the button list is removed from the selected table, and
                // the button list is reloaded to match.
                ButtonMacroMapping mapping = _buttonListView.SelectedObject as ButtonMacroMapping;
                removePS2Table.RemoveButton(mapping); 
                _joystickTableListView.UpdateObject(removePS2Table);
                LoadButtonList();
            }
        }

        #endregion

        #region Running Actions

        /// <summary>
        /// Step the action.
        /// </summary>
        public void StepAction()
        {
            // The selected command row's adapter wraps the ServoAction that is run.
            CommandAdapter adapter = _commandListView.SelectedObject as CommandAdapter;
            RunAction(adapter.Command as ServoAction);
        }



        /// <summary>
        /// Handles CellEditStarting event of _stepListView
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument.</param>
        private void _stepListView_CellEditStarting(object sender, CellEditEventArgs e)
        {
            // Starting an in-place cell edit disables both step edit buttons, the same as the menu
            // and toolbar paths.
            DisableStepEditButton();
        }


        private void _mnuStepAction_Click(object sender, EventArgs e)
        {
            StepAction();
        }

        private void _btnStepAction_Click(object sender, EventArgs e)
        {
            StepAction();
        }


        #endregion

        #region Generating definitions
        /// <summary>
        /// Generates the macro definition.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument.</param>
        private void _btnGenerateMacroDefination_Click(object sender, EventArgs e)
        {
            CodeDefinationDialog dlg = new CodeDefinationDialog();
            // Each macro gives one definition built from its XmlID and Caption with an empty first
            // field, all under the MACRO prefix, which is also the dialog's default.
            ValueDefinationCollection valueDefinations = new ValueDefinationCollection();
            valueDefinations.Prefix = "MACRO";
            foreach (ServoMacro macro in _macroModel.Objects)
            {
                valueDefinations.Add(new ValueDefination(String.Empty, macro.XmlID, macro.Caption));
            }

            dlg.DefaultPrefix = "MACRO";
            dlg.ValueDefinations = valueDefinations;
            // The dialog is modal and its result is not read here.
            dlg.ShowDialog();
        }


        /// <summary>
        /// Generates the action definition.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument.</param>
        private void _btnGenerateActionDefination_Click(object sender, EventArgs e)
        {
            CodeDefinationDialog dlg = new CodeDefinationDialog();
            ValueDefinationCollection valueDefinations = new ValueDefinationCollection();
            valueDefinations.Prefix = "ACTION";
            // Mirrors the macro generator for actions, using the ACTION prefix.
            foreach (ServoAction action in _actionModel.Objects)
            {
                valueDefinations.Add(new ValueDefination(String.Empty, action.XmlID, action.Caption));
            }

            dlg.DefaultPrefix = "ACTION";
            dlg.ValueDefinations = valueDefinations;
            dlg.ShowDialog();
        }
        #endregion

        #region Servo Pad Events
        //
        // TogglePad hold off or hold on Servo
        // 0xFF for broadcast command
        //
        private void _btnReleaseAllServos_Click(object sender, EventArgs e)
        {
            // Releasing all servos goes through SetServoParameter with two false flags and a null
            // argument; holding goes through HoldOnServo.
            SetServoParameter(0xFF, false, false, null);
        }

        private void _btnHoldAllServos_Click(object sender, EventArgs e)
        {
            HoldOnServo(0xFF);
        }

        private void _servoListView_HeaderCheckBoxChanging(object sender, HeaderCheckBoxChangingEventArgs e)
        {
            // Only the hold column's header checkbox acts: checking holds all servos, unchecking
            // releases them, and the indeterminate state does nothing.
            if (e.Column == _colToggleHold) {

                if (e.NewCheckState == CheckState.Checked) {
						HoldOnServo(0xFF);
                } else if (e.NewCheckState == CheckState.Unchecked) {
                    SetServoParameter(0xFF, false, false, null);
                }
            }
        }

        #endregion

        #region Layout
        private void ReadLayoutFromFile(object sender, EventArgs e)
        {
            ToolStripMenuItem axis = sender as ToolStripMenuItem;

            // The menu item's Tag picks the file, so Tag 2 loads layout2.pjlyot from _dataPath; if
            // the file is missing nothing happens.
            string layoutFile = Path.Combine(_dataPath, string.Format( "layout{0}.pjlyot", axis.Tag));
            if (File.Exists(layoutFile))
            {
                ProjectLayout layout = XmlFile.Load<ProjectLayout>(layoutFile);
                DynamicSlotInfo[] slots = layout.DynamicSlots;
                ServoLocation[] locations = layout.Servos;


                if (slots != null)
                {

                    // Each dynamic slot prompts for a new number, with the prompt text chosen by
                    // the main form's locale; a cancelled dialog keeps the old number.
                    foreach (DynamicSlotInfo slot in slots)
                    {

                        int slotNumber = slot.Number;
                        int newSlotNumber = slotNumber;

                        var dlg = new DynamicSlotInputDialog();
                        dlg.SlotNumber = slotNumber;
                        dlg.Prompt = slot.Prompt(PluginBase.MainForm.Settings.LocaleVersion);
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // Changed.

                            newSlotNumber = dlg.SlotNumber;

                        }

                        // Every location on the old slot moves to the new one, so slot 3 entered
                        // as 5 turns Stream 3 into 5. Slots are handled in order, so a later slot
                        // whose number equals an earlier new number also picks up those locations.
                        foreach (ServoLocation servo in locations)
                        {

                            if (servo.Stream == slotNumber)
                            {
                                servo.Stream = newSlotNumber;
                            }
                        }

                    }
                }

                // Pads are placed by servo ID at the layout's coordinates after all slot remapping
                // is done.
                foreach (ServoLocation servo in locations)
                {

                    // Change locations
                    _servoCanvas.SetServoPadLocation(servo.ID, servo.X, servo.Y);
                }
            }


        }

        private void _mnuReadLayoutFromProject_Click(object sender, EventArgs e)
        {

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = LZ("UI.OpenServoProject");
            dialog.Filter = LZ("UI.ProjectFilter");

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The user is told first that only the layout is taken; the project is then
                // loaded, and each servo's X and Y are applied to the pad with its ID.
                MessageBox.Show(LZ("Prompt.OnlyLayout"), LZ("UI.Layout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                ServoProject project = XmlFile.Load<ServoProject>(dialog.FileName);
                foreach(Servo servo in project.Servos) {
                    // Update Servo Location
                    _servoCanvas.SetServoPadLocation(servo.ID, servo.X, servo.Y);
                }
            }

        }

        #endregion

       
    }
}
