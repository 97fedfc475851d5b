/*
 * Handles the editing commands and UI events of the servo manager view. Toolbar and menu handlers
 * pass their work to public methods, and selection handlers turn buttons on or off by whether one
 * item or several are selected. The command model holds the command list of the macro selected in
 * the macro list. After every add, remove or move, its sorted list is copied back to that macro's
 * Commands and shown again in the command list view. Most changes set IsModified. Macros run
 * through the macro controller, and a timer copies buffered servo status into the servo list and
 * canvas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrightIdeasSoftware;
using BrightJade;
using BrightJade.Serial;
using BrightJade.Xml;
using JaltaVik.Robot;
using JaltaVik.SerialManager;


namespace JaltaVik.ServoManager
{
    public partial class ServoManagerView : UserControl, ISerialClient
    {

        
        /// <summary>
        /// Creates an empty macro, adds it to the macro model and reloads the whole macro list from
        /// the model, so the new row is shown.
        /// </summary>
        public void AddMacro()
        {
            ServoMacro macro = new ServoMacro();
            _macroModel.Add(macro);
            _macroListView.SetObjects(_macroModel.Objects);
        }

        /// <summary>
        /// The dialog offers the loaded actions. On OK the chosen action is wrapped in a new
        /// CommandAdapter and appended to the command model. Writing SortedObjects back to the
        /// selected macro keeps the macro's order the same as the list's, and refreshing the macro
        /// row shows the changed macro.
        /// </summary>
        public void AddActionCommand()
        {
            AddActionCommandDialog partsSelectionDialog = new AddActionCommandDialog(_actionModel.Objects);
            if (partsSelectionDialog.ShowDialog() == DialogResult.OK)
            {
                CommandAdapter command = new CommandAdapter();
                ServoMacro macro = _macroListView.SelectedObject as ServoMacro;
                command.Command = partsSelectionDialog.SelectedCommand;
                _commandModel.Add(command);
                macro.Commands = _commandModel.SortedObjects;
                _commandListView.SetObjects(_commandModel.SortedObjects);
                _macroListView.RefreshSelectedObjects();
                IsModified = true;
            }
        }


        /// <summary>
        /// 返回下一个可用的默认名称
        /// </summary>
        private string GetNextJoystickTableDefaultTitle(string prefix="")
        {
            string title = string.Empty;
            // 防止死循环
            int n = 0;
            do
            {
                title = string.Format("{0}-{1:000}", prefix, ++_increaseJoystickTableNumber);
                n++;
            } while (IsTheSameTitle(title) && n < 1000);
            return title;
        }


        /// <summary>
        /// 判断在已经加载的动作组是否已经有一样的名称
        /// </summary>
        private bool IsTheSameTitle(string title)
        {
            foreach (JoystickTable table in _joystickTableModel.Objects)
            {
                if (table.TableCaption.Equals(title))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 添加控制表.
        /// </summary>
        public void AddJoystickTable()
        {
            JoystickTemplete templete = _joystickTempleteLib.Templetes[_cboJoystickTempleteLib.SelectedIndex];
            JoystickTable table = templete.CopyToTable(GetNextJoystickTableDefaultTitle(templete.Title));
            _joystickTableModel.Add(table);
            _joystickTableListView.SetObjects(_joystickTableModel.Objects);
        }

        /// <summary>
        /// 删除所有选中的宏
        /// </summary>
        public void RemoveSelectedMacros()
        {
            IList macros = _macroListView.SelectedObjects;
            if (macros == null) return;
            if (MessageBox.Show(LZ("Prompt.RemoveMacro"), LZ("UI.RemoveMacro"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                foreach (ServoMacro macro in macros)
                {
                    _macroModel.Remove(macro.ID);
                }
                // The sub-macro commands that call a removed macro go with it, as the commands of
                // a removed action do.
                RemoveActionFromMacros(macros);
                _macroListView.SetObjects(_macroModel.Objects);
            }

        }




        /// <summary>
        /// The dialog shows the same DelayTime field for all three types. The switch picks which
        /// timed command class wraps that value: Delay, Release or Stop. The new command then goes
        /// through the same append and write-back steps as an action command.
        /// </summary>
        public void AddIntervalCommand(ServoCommandType commandType = ServoCommandType.Delay)
        {
            AddDelayCommandDialog delayCommandDialog = new AddDelayCommandDialog(commandType);
            if (delayCommandDialog.ShowDialog() == DialogResult.OK)
            {
                CommandAdapter command = new CommandAdapter();
                ServoMacro macro = _macroListView.SelectedObject as ServoMacro;
                WritableCommand customCommand = null;
                switch (commandType)
                {
                    case ServoCommandType.Delay:
                        customCommand = new ServoDelay(delayCommandDialog.DelayTime);
                        break;
                    case ServoCommandType.Release:
                        customCommand = new ServoRelease(delayCommandDialog.DelayTime);
                        break;
                    case ServoCommandType.Stop:
                        customCommand = new ServoStop(delayCommandDialog.DelayTime);
                        break;
                }
                command.Command = customCommand;
                _commandModel.Add(command);
                macro.Commands = _commandModel.SortedObjects;
                _commandListView.SetObjects(_commandModel.SortedObjects);
                _macroListView.RefreshSelectedObjects();
                IsModified = true;
            }
        }


        /// <summary>
        /// 删除选中的动作指令.
        /// </summary>
        public void RemoveSelectedCommand()
        {
            ServoMacro macro = _macroListView.SelectedObject as ServoMacro;
            IList commands = _commandListView.SelectedObjects;
            RemoveCommand(macro, commands);
        }

        /// <summary>
        /// 删除实例指定的动作指令
        /// </summary>
        public void RemoveCommand(ServoMacro macro, IList commands)
        {
            if (MessageBox.Show(LZ("Prompt.RemoveCommand"), LZ("UI.RemoveCommand"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                foreach (ICommand cmd in commands)
                {
                    _commandModel.Remove(cmd.ID);
                }
                _commandListView.SetObjects(_commandModel.SortedObjects);
                macro.Commands = _commandModel.SortedObjects;
                _macroListView.RefreshSelectedObjects();
                IsModified = true;
            }
        }



        /// <summary>
        /// 上升选中的动作指令.
        /// </summary>
        public void AscendSelectedCommand()
        {
            ServoMacro macro = _macroListView.SelectedObject as ServoMacro;
            ICommand command = _commandListView.SelectedObject as ICommand;
            AscendCommand(macro, command);
        }

        /// <summary>
        /// 上升指定的动作指令
        /// </summary>
        public void AscendCommand(ServoMacro macro, ICommand command)
        {
            if (command != null)
            {
                _commandModel.Ascend(command.ID);
                LoadCommandList();
                _commandListView.SelectedObject = command;
                macro.Commands = _commandModel.SortedObjects;
                IsModified = true;
            }
        }

        /// <summary>
        /// 下降选中的动作指令.
        /// </summary>
        public void DescendSelectedCommand()
        {
            ServoMacro macro = _macroListView.SelectedObject as ServoMacro;
            ICommand command = _commandListView.SelectedObject as ICommand;
            DescendCommand(macro, command);
        }

        /// <summary>
        /// 下降指定的动作指令
        /// </summary>
        public void DescendCommand(ServoMacro macro, ICommand command)
        {
            if (command != null)
            {
                _commandModel.Descend(command.ID);
                LoadCommandList();
                _commandListView.SelectedObject = command;
                macro.Commands = _commandModel.SortedObjects;
                IsModified = true;
            }
        }


        /// <summary>
        /// 执行选中的宏
        /// </summary>
        public void RunSelectedMacro()
        {
            ServoMacro macro = _macroListView.SelectedObject as ServoMacro;
            RunMacro(macro);
        }

        /// <summary>
        /// 执行指定的宏
        /// </summary>
        public void RunMacro(ServoMacro macro)
        {
            if (macro == null) return;
            _commandListView.Focus(); //使焦点离开其它文本框
            if (!_macroController.IsPaused)
            {
                _macroController.Load(_macroModel.Objects, macro);
                IServoFlag[] servoFlags = _servoModel.Objects;
                ServoStart(servoFlags, true);
            }
            // The UI shows the run before it starts: a macro whose commands take no time ends
            // within Start, and its end must be the state left.
            MacroRunUIState(true);
            _macroController.Start();
            RefreshCommandListView();
        }



        #region 事件回调函数
        #region 菜单.
        /// <summary>
        /// Requests opening the view's port from whoever listens; this method does not open it.
        /// </summary>
        private void _btnStart_Click(object sender, EventArgs e)
        {
            OnOpenPortRequested(this, new SerialPortEventArgs(PortName));
        }
        /// <summary>
        /// Requests closing the view's port from whoever listens; this method does not close it.
        /// </summary>
        private void _btnStop_Click(object sender, EventArgs e)
        {
            OnClosePortRequested(this, new SerialPortEventArgs(PortName));
        }
        private void _btnNewProject_Click(object sender, EventArgs e)
        {
            NewProject();
        }
        private void _btnOpenProject_Click(object sender, EventArgs e)
        {
            OpenProject();
        }

        #endregion

        #region Servo 工具条.
        private void _btnAddServos_Click(object sender, EventArgs e)
        {
            AddServos();
        }

        private void _btnRemoveServos_Click(object sender, EventArgs e)
        {
            RemoveSelectedServos();
        }

        private void _btnScanServos_Click(object sender, EventArgs e)
        {
            ScanServos();
        }
        #endregion

        #region Position 工具条.
        private void _btnMeasureDegree_Click(object sender, EventArgs e)
        {
            // The toolbar passes IsAddPositionAfterMeasureDegree, which decides whether a position
            // is added after measuring.
            MeasureDegree(IsAddPositionAfterMeasureDegree);
        }

        private void _btnAddPosition_Click(object sender, EventArgs e)
        {
            // Adds the servos' present position as read by the servo model.
            AddPosition(_servoModel.GetPosition());
        }

        private void _btnRemovePosition_Click(object sender, EventArgs e)
        {
            RemoveSelectedPosition();
        }

        /// <summary>
        /// After renumbering, calling the selection handler sets the button states again for the
        /// current selection.
        /// </summary>
        private void _btnReorderPositionCaption_Click(object sender, EventArgs e)
        {
            ReorderPositionCaption();
            _positionListView_SelectionChanged(sender, e);
        }
        #endregion

        #region Action 工具条.
        private void _btnRemoveAction_Click(object sender, EventArgs e)
        {
            RemoveSelectedAction();
        }

        private void _btnRunAction_Click(object sender, EventArgs e)
        {
            RunSelectedAction();
        }

        private void _btnCopyActionCaption_Click(object sender, EventArgs e)
        {
            CopySelectedAction();
        }

        private void _mnuCopyActionCaption_Click(object sender, EventArgs e)
        {
            CopySelectedAction();
        }
        #endregion
        #region Position上下文菜单.
        private void _btnPositionDetail_Click(object sender, EventArgs e)
        {
            ShowSelectedPositionDetail();
        }

        private void _btnGotoPosition_Click(object sender, EventArgs e)
        {
            GotoSelectedPosition();
        }

        private void _btnConvertToAction_Click(object sender, EventArgs e)
        {
            ConvertSelectedPositionToAction();
        }





        private void _btnAddMacro_Click(object sender, EventArgs e)
        {
            AddMacro();
        }

        private void _btnRemoveMacro_Click(object sender, EventArgs e)
        {
            RemoveSelectedMacros();
        }


        private void _btnAscendCommand_Click(object sender, EventArgs e)
        {
            AscendSelectedCommand();
        }

        private void _btnDescendCommand_Click(object sender, EventArgs e)
        {
            DescendSelectedCommand();
        }

        private void _btnRemoveCommand_Click(object sender, EventArgs e)
        {
            RemoveSelectedCommand();
        }



        /// <summary>
        /// Pausing keeps the controller's place, so the next RunMacro resumes instead of reloading,
        /// and the UI goes back to its not-running state.
        /// </summary>
        private void _btnPauseMacro_Click(object sender, EventArgs e)
        {
            _macroController.Pause();
            MacroRunUIState(false);
        }

        /// <summary>
        /// Stops the controller and puts the UI back to its not-running state; unlike pause, the
        /// next run loads the macro again.
        /// </summary>
        private void _btnStopMacro_Click(object sender, EventArgs e)
        {
            _macroController.Stop();
            MacroRunUIState(false);
        }

        #endregion
        #endregion

        /// <summary>
        /// Renumbers the action captions, then runs the selection handler so button states and the
        /// step list match the selection.
        /// </summary>
        private void _btnReorderActionCaption_Click(object sender, EventArgs e)
        {
            ReorderActionCaption();
            _actionListView_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Renumbers the macro captions, then runs the selection handler so button states and the
        /// command list match the selection.
        /// </summary>
        private void _btnReorderMacroCaption_Click(object sender, EventArgs e)
        {
            ReorderMacroCaption();
            _macroListView_SelectionChanged(sender, e);
        }

        private void _btnRunMacro_Click(object sender, EventArgs e)
        {
            RunSelectedMacro();
        }

        private void _mnuAddActionCommand_Click(object sender, EventArgs e)
        {
            AddActionCommand();
        }


        /// <summary>
        /// Each of these three menu items opens the same interval dialog with a different command
        /// type.
        /// </summary>
        private void _mnuAddDelayCommand_Click(object sender, EventArgs e)
        {
            AddIntervalCommand(ServoCommandType.Delay);
        }
        private void _mnuAddReleaseCommand_Click(object sender, EventArgs e)
        {
            AddIntervalCommand(ServoCommandType.Release);
        }
        private void _mnuAddStopCommand_Click(object sender, EventArgs e)
        {
            AddIntervalCommand(ServoCommandType.Stop);
        }


        private void _mnuSaveProject_Click(object sender, EventArgs e)
        {
            SaveProject();
        }

        /// <summary>
        /// Passing true asks SaveProject to save under a new name.
        /// </summary>
        private void _mnuSaveProjectAs_Click(object sender, EventArgs e)
        {
            SaveProject(true);
        }

        /// <summary>
        /// Passes false as the first argument, unlike the toolbar measure button. The callback
        /// reads the servo model's position and turns it straight into an action.
        /// </summary>
        private void _mnuAddActionFromMeasure_Click(object sender, EventArgs e)
        {
            MeasureDegree(false, () =>
            {
                ServoPosition position = _servoModel.GetPosition();
                ConvertPositionToAction(position);
            });
        }

        private void _mnuAddActionFromPosition_Click(object sender, EventArgs e)
        {
            // The dialog lists every stored position. On OK the chosen position is converted to an
            // action, and on cancel nothing changes.
            AddActionFromPositionDialog addActionFromPositionDialog = new AddActionFromPositionDialog(_positionModel.Objects);
            if (addActionFromPositionDialog.ShowDialog() == DialogResult.OK)
            {
                ConvertPositionToAction(addActionFromPositionDialog.SelectedPosition);
            }
        }

        /// <summary>
        /// Toggles the servo's hold: a servo with HoldOnFlag set gets SetServoParameter with both
        /// flags false, and any other servo is sent HoldOnServo.
        /// </summary>
        private void HoldOnTrigger(IServo servo){
            if (servo.HoldOnFlag)
            {
                SetServoParameter(servo.ID, false, false);
            }
            else
            {
                HoldOnServo(servo.ID);
            }
        }

        private void _servoListView_CellClick(object sender, CellClickEventArgs e)
        {
            // Reacts only to clicks on a real row in the toggle-hold column, and only for servos
            // reported online.
            if (e.Item != null && e.Column == _colToggleHold)
            {
                IServo servo = e.Item.RowObject as IServo;
                if (servo.IsOnline)
                {
                    HoldOnTrigger(servo);
                }
            }
        }

        /// <summary>
        /// The remove button is turned off when focus leaves the list and is turned on again by the
        /// next selection change.
        /// </summary>
        private void _servoListView_Leave(object sender, EventArgs e)
        {
            _btnRemoveServos.Enabled = false;
        }

        /// <summary>
        /// Remove needs at least one selected servo, and caption editing needs exactly one. When
        /// the selection came from the canvas the flag is reset and the IDs are not sent back to
        /// the canvas. Otherwise the canvas is given the same selection. Listeners always get the
        /// port name with the selected IDs.
        /// </summary>
        private void _servoListView_SelectionChanged(object sender, EventArgs e)
        {
            bool b = _servoListView.SelectedItems.Count > 0;
            bool b1 = _servoListView.SelectedItems.Count == 1;
            _btnRemoveServos.Enabled = b;
            _mnuRemoveServos.Enabled = b;
            _mnuEditServoCaption.Enabled = b1;
            byte[] idArray = GetSelectedServoIDArray();
            SelectedItem<byte> selectedItem = new SelectedItem<byte>(PortName, idArray);
            if (_isSelectedFromCanvas)
            {
                _isSelectedFromCanvas = false;
            }
            else
            {
                _servoCanvas.SetSelectedItems(idArray);
            }
            OnSelectedServosChanged(this, new DataEventArgs<SelectedItem<byte>>(selectedItem));
        }



        /// <summary>
        /// Any change in the servo rows marks the project modified. Measuring and adding positions
        /// are allowed only while at least one servo is listed, and the servo group is rebuilt.
        /// </summary>
        private void _servoListView_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            bool b = _servoListView.Items.Count > 0;
            IsModified = true;
            _btnMeasureDegree.Enabled = b;
            _btnAddPosition.Enabled = b;
            UpdateServoGroup();
        }

        /// <summary>
        /// The servo group is rebuilt only when IsModified is set, and the finishing handler sets
        /// it when the text changed.
        /// </summary>
        private void _servoListView_CellEditFinished(object sender, CellEditEventArgs e)
        {

            if (IsModified)
            {
                UpdateServoGroup();
            }

        }

        /// <summary>
        /// A null old value counts as an empty string, so a cell that was empty and stays empty
        /// does not mark the project modified.
        /// </summary>
        private void _servoListView_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            string oValue = e.Value == null ? string.Empty : e.Value.ToString();
            if (oValue != e.NewValue.ToString())
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// Compares string forms, so only an edit that changes the shown text marks the project
        /// modified.
        /// </summary>
        private void _positionListView_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            if (e.Value.ToString() != e.NewValue.ToString())
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// Remove works on several positions. Detail, go-to, convert and the caption or interval
        /// edits need exactly one.
        /// </summary>
        private void _positionListView_SelectionChanged(object sender, EventArgs e)
        {
            bool b = _positionListView.SelectedItems.Count > 0;
            bool b1 = _positionListView.SelectedItems.Count == 1;

            _btnRemovePosition.Enabled = b;
            _mnuRemovePosition.Enabled = b;

            _btnPositionDetail.Enabled = b1;
            _mnuPositionDetail.Enabled = b1;

            _btnGotoPosition.Enabled = b1;
            _mnuGotoPosition.Enabled = b1;

            _btnConvertToAction.Enabled = b1;
            _mnuConvertToAction.Enabled = b1;

            _mnuEditPositionCaption.Enabled = b1;
            _mnuEditPositionInterval.Enabled = b1;
        }

        /// <summary>
        /// Renumbering captions is allowed only while at least one position is listed.
        /// </summary>
        private void _positionListView_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            IsModified = true;
            bool b = _positionListView.Items.Count > 0;
            _btnReorderPositionCaption.Enabled = b;
        }

        private void _positionListView_Leave(object sender, EventArgs e)
        {
            _btnRemovePosition.Enabled = false;
        }






        /// <summary>
        /// Any change in the action rows marks the project modified; renumbering is allowed only
        /// while actions exist.
        /// </summary>
        private void _actionListView_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            _btnReorderActionCaption.Enabled = _actionListView.Items.Count > 0;
            IsModified = true;
        }

        /// <summary>
        /// Remove and copy accept several actions; run and caption edit need exactly one. The step
        /// list shows the steps of a single selected action and is emptied otherwise, so it never
        /// mixes several actions.
        /// </summary>
        private void _actionListView_SelectionChanged(object sender, EventArgs e)
        {
            bool b = _actionListView.SelectedItems.Count > 0;
            bool b1 = _actionListView.SelectedItems.Count == 1;
            _btnRemoveAction.Enabled = b;
            _mnuRemoveAction.Enabled = b;
            _btnCopyActionCaption.Enabled = b;
            _mnuCopyActionCaption.Enabled = b;
            _btnRunAction.Enabled = b1;
            _mnuRunAction.Enabled = b1;
            _mnuEditActionCaption.Enabled = b1;
            if (b1)
            {
                ServoAction action = _actionListView.SelectedObject as ServoAction;
                _stepListView.SetObjects(action.Steps);
            }
            else
            {
                _stepListView.ClearObjects();
            }
        }

        /// <summary>
        /// An action edit can change what the command list shows for commands that wrap that
        /// action, so the list is redrawn.
        /// </summary>
        private void _actionListView_CellEditFinished(object sender, CellEditEventArgs e)
        {
            RefreshCommandListView();
        }

        private void _actionListView_CellEditFinishing(object sender, CellEditEventArgs e)
        {

            if (e.Value.ToString() != e.NewValue.ToString())
            {
                IsModified = true;
            }
        }

        private void _stepListView_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            if (e.Value.ToString() != e.NewValue.ToString())
            {
                IsModified = true;
            }
        }



        /// <summary>
        /// Any change in the macro rows marks the project modified; renumbering is allowed only
        /// while macros exist.
        /// </summary>
        private void _macroListView_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            _btnReorderMacroCaption.Enabled = _macroListView.Items.Count > 0;
            IsModified = true;
        }

        /// <summary>
        /// The command list is loaded only for a single selected macro and emptied otherwise. The
        /// sub-command list is always emptied because it belongs to a selected command, and that
        /// selection is gone.
        /// </summary>
        private void _macroListView_SelectionChanged(object sender, EventArgs e)
        {
            bool b = _macroListView.SelectedItems.Count > 0;
            bool b1 = _macroListView.SelectedItems.Count == 1;
            _btnRemoveMacro.Enabled = b;
            _mnuRemoveMacro.Enabled = b;
            _btnAddCommand.Enabled = b1;
            _btnRunMacro.Enabled = b1;
            _mnuRunMacro.Enabled = b1;
            _mnuEditMacroCaption.Enabled = b1;
            if (b1)
            {
                LoadCommandList();
            }
            else
            {
                _commandListView.ClearObjects();
            }
            _subcommandListView.ClearObjects();
        }

        private void _macroListView_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            if (e.Value.ToString() != e.NewValue.ToString())
            {
                IsModified = true;
            }
        }



        /// <summary>
        /// Run needs exactly one selected macro that has at least one command.
        /// </summary>
        private void _commandListView_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            _btnRunMacro.Enabled = _macroListView.SelectedItems.Count == 1 && _commandListView.Items.Count > 0;
        }
        
        /// <summary>
        /// A null command counts as not an action.
        /// </summary>
        private bool IsAction(ICommand command)
        {
            if (command == null)
            {
                return false;
            }
            else
            {
                return (command as ICommand).CommandType == ServoCommandType.Action;
            }
        }

        /// <summary>
        /// True as soon as one item in the list has the given type; a null list gives false.
        /// </summary>
        private bool IsContainCommandType(IList commands, ServoCommandType commandType)
        {
            if (commands == null) return false;
            foreach (object item in commands)
            {
                if ((item as ICommand).CommandType == commandType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Move up and down are first set by whether one row is selected. For a single row they are
        /// then narrowed so the top command cannot move up and the bottom one cannot move down.
        /// Interval, loop and ratio edits follow the command's type. With several rows, interval
        /// editing is enabled when any selected command is a Delay, and sub-commands are cleared.
        /// </summary>
        private void _commandListView_SelectionChanged(object sender, EventArgs e)
        {
            bool b = _commandListView.SelectedItems.Count > 0;
            bool b1 = _commandListView.SelectedItems.Count == 1;
            _commandListContextMenu.Enabled = b;
            _btnAscendCommand.Enabled = b1;
            _mnuAscendCommand.Enabled = b1;
            _btnDescendCommand.Enabled = b1;
            _mnuDescendCommand.Enabled = b1;
            _btnRemoveCommand.Enabled = b;
            _mnuRemoveCommand.Enabled = b;
            _btnStepAction.Enabled = b && IsAction(_commandListView.SelectedObject as ICommand);
            _mnuStepAction.Enabled = _btnStepAction.Enabled;
            if (b1)
            {
                ICommand command = _commandListView.SelectedObject as ICommand;
                _btnAscendCommand.Enabled = !_commandModel.IsTop(command.ID);
                _mnuAscendCommand.Enabled = _btnAscendCommand.Enabled;
                _btnDescendCommand.Enabled = !_commandModel.IsBottom(command.ID);
                _mnuDescendCommand.Enabled = _btnDescendCommand.Enabled;
                _mnuEditCommandInterval.Enabled = (command.CommandType == ServoCommandType.Delay
                    || command.CommandType == ServoCommandType.Release
                    || command.CommandType == ServoCommandType.Stop);
                _mnuEditLoopTimes.Enabled = (command.CommandType == ServoCommandType.Macro);
                _mnuEditProcessRatio.Enabled = (command.CommandType == ServoCommandType.Action);
                ShowSubcommand(command);
            }
            else
            {
                _mnuEditCommandInterval.Enabled = IsContainCommandType(_commandListView.SelectedObjects, ServoCommandType.Delay);
                _mnuEditLoopTimes.Enabled = false;
                _mnuEditProcessRatio.Enabled = false;
                _subcommandListView.ClearObjects();
            }
        }

        /// <summary>
        /// 显示动作指令或者子宏列表
        /// </summary>
        private void ShowSubcommand(ICommand command)
        {
            if (command.CommandType == ServoCommandType.Macro)
            {
                ICommand[] commands = ((command as CommandAdapter).Command as ServoMacro).Commands;
                _subcommandListView.SetObjects(commands);
            }
            else
            {
                _subcommandListView.ClearObjects();
            }
        }

        /// <summary>
        /// The buttons and context menu are turned off when focus leaves the list and turned on
        /// again by the next selection change.
        /// </summary>
        private void _commandListView_Leave(object sender, EventArgs e)
        {
            _btnAscendCommand.Enabled = false;
            _btnDescendCommand.Enabled = false;
            _btnRemoveCommand.Enabled = false;
            _commandListContextMenu.Enabled = false;
        }

        private void _commandListView_CellEditFinishing(object sender, CellEditEventArgs e)
        {

            if (e.Value.ToString() != e.NewValue.ToString())
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// The loop column can be edited only on macro commands. For timed commands the ratio
        /// column opens the interval editor and the in-place edit is cancelled. Only action
        /// commands edit the ratio in the cell, and every other type is refused.
        /// </summary>
        private void _commandListView_CellEditStarting(object sender, CellEditEventArgs e)
        {
            ICommand command = e.RowObject as ICommand;
            if (e.Column == _colMacroLoop)
            {
                if (command.CommandType != ServoCommandType.Macro)
                {
                    e.Cancel = true;
                }
            }
            else if (e.Column == _colCommandProcessRatio)
            {
                if (command.CommandType == ServoCommandType.Delay
                     || command.CommandType == ServoCommandType.Release
                     || command.CommandType == ServoCommandType.Stop)
                {
                    EditDelayInterval(command);
                    e.Cancel = true;
                }
                else if (command.CommandType != ServoCommandType.Action)
                {
                    e.Cancel = true;
                }
            }
        }


        /// <summary>
        /// 舵机列表定时刷新控件
        /// </summary>
        private void _servoListUpdateTimer_Tick(object sender, EventArgs e)
        {
            _servoListUpdateTimer.Stop();
            lock (_lock)
            {
                if (_servoListView.GetItemCount() > 0)
                {
                    if (_servoBuffer.Count > 0)
                    {
                        foreach (IServo servo in _servoBuffer)
                        {
                            _servoCanvas.UpdateStatus(servo.ID, servo.IsOnline, servo.HoldOnFlag);
                        }
                        _servoListView.UpdateObjects(_servoBuffer);
                        _servoBuffer.Clear();
                    }
                }
                else
                {
                    if (_servoModel.Count > 0)
                    {
                        _servoListView.SetObjects(_servoModel.Objects);
                    }
                }
            }
            _servoListUpdateTimer.Start();
        }

        private void _subcommandListView_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            if (e.Value.ToString() != e.NewValue.ToString())
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// In the sub-command list only action rows can be edited.
        /// </summary>
        private void _subcommandListView_CellEditStarting(object sender, CellEditEventArgs e)
        {
            ICommand command = e.RowObject as ICommand;
            if (command.CommandType != ServoCommandType.Action)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A sub-command edit can change what the parent command list shows, so that list is
        /// redrawn.
        /// </summary>
        private void _subcommandListView_CellEditFinished(object sender, CellEditEventArgs e)
        {
            RefreshCommandListView();
        }

        #region 宏列表右键菜单.

        /// <summary>
        /// The dialog gets every macro and the macro being edited. The chosen macro is wrapped with
        /// the chosen loop count, appended, and written back to the edited macro like any other
        /// command.
        /// </summary>
        private void _mnuAddMacroCommand_Click(object sender, EventArgs e)
        {
            ServoMacro macro = _macroListView.SelectedObject as ServoMacro;
            ICommand[] res = _macroModel.Objects;
            AddMacroCommandDialog dialog = new AddMacroCommandDialog(res, macro);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                CommandAdapter command = new CommandAdapter();
                command.Command = dialog.SelectedMacro;
                command.LoopTimes = dialog.LoopTimes;
                _commandModel.Add(command);
                macro.Commands = _commandModel.SortedObjects;
                _commandListView.SetObjects(_commandModel.SortedObjects);
                _macroListView.RefreshSelectedObjects();
                IsModified = true;
            }
        }



        #endregion

        #region 舵机列表右键菜单.
        private void _mnuRemoveServos_Click(object sender, EventArgs e)
        {
            RemoveSelectedServos();
        }

        private void _mnuEditServoCaption_Click(object sender, EventArgs e)
        {
            // Starts editing column 2 of the selected servo row, the column this menu uses for the
            // caption.
            _servoListView.EditSubItem(_servoListView.SelectedItem, 2);
        }
        #endregion

        #region 位姿列表右键菜单.
        private void _mnuRemovePosition_Click(object sender, EventArgs e)
        {
            RemoveSelectedPosition();
        }

        private void _mnuPositionDetail_Click(object sender, EventArgs e)
        {
            ShowSelectedPositionDetail();
        }

        private void _mnuGotoPosition_Click(object sender, EventArgs e)
        {
            GotoSelectedPosition();
        }

        private void _mnuConvertToAction_Click(object sender, EventArgs e)
        {
            ConvertSelectedPositionToAction();
        }

        private void _mnuEditPositionCaption_Click(object sender, EventArgs e)
        {
            // Starts editing column 0 of the selected position row for its caption.
            _positionListView.EditSubItem(_positionListView.SelectedItem, 0);
        }

        private void _mnuEditPositionInterval_Click(object sender, EventArgs e)
        {
            // Starts editing column 2 of the selected position row for its interval.
            _positionListView.EditSubItem(_positionListView.SelectedItem, 2);
        }
        #endregion

        #region 动作列表右键菜单.
        private void _mnuRemoveAction_Click(object sender, EventArgs e)
        {
            RemoveSelectedAction();
        }

        private void _mnuRunAction_Click(object sender, EventArgs e)
        {
            RunSelectedAction();
        }

        private void _mnuEditActionCaption_Click(object sender, EventArgs e)
        {
            // Starts editing column 0 of the selected action row for its caption.
            _actionListView.EditSubItem(_actionListView.SelectedItem, 0);
        }
        #endregion

        #region 步骤列表右键菜单.
        /// <summary>
        /// Degree and interval edits on steps are enabled whenever at least one step is selected,
        /// so they also apply to several steps.
        /// </summary>
        private void _stepListView_SelectionChanged(object sender, EventArgs e)
        {
            bool b = _stepListView.SelectedItems.Count > 0;
            _mnuEditStepDegree.Enabled = b;
            _mnuEditStepInterval.Enabled = b;
            _btnEditStepDegree.Enabled = b;
            _btnEditStepInterval.Enabled = b;
        }
        #endregion

    }
}
