/*
 * Manages a servo project and drives the servos from the manager view. Opening a project reads the
 * XML file and fills the servo, position, action, macro and joystick-table models and their list
 * views. Macro commands are rebuilt as CommandAdapter objects, and a sub-macro that is not loaded
 * yet is bound later by DelayLoadMacro. Saving turns the adapters back into CommandWrapper entries
 * for serialization. The hold, scan and measure operations only store a servo ID, callbacks and a
 * continuation, then call SetNewTransmissionMode. Edits to the servo model and buffer raise
 * _pauseRecieveMode01Request and hold _lock together.
 */
using System;
using JaltaVik.Robot;
using JaltaVik.SerialManager;
using BrightJade;
using BrightJade.Xml;
using BrightJade.Serial;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO.Ports;
using System.Collections;
using WeifenLuo.WinFormsUI.Docking;
using JaltaVik.ServoManager;
using System.Linq;


namespace JaltaVik.ServoManager
{
    using Action = System.Action;

    /// <summary>
    /// 舵机管理器的窗体
    /// <remarks>
    /// 主要包含:
    /// 1. 工程管理
    /// 2. 舵机编程
    /// </remarks>
    /// </summary>
    public partial  class ServoManagerView : UserControl,ISerialClient
    { 
        /// <summary>
        /// 移除所有的舵机
        /// </summary>
        private void RemoveAllServos()
        {
            // The pause flag is raised before the lock is taken and lowered after it is released,
            // as in AddServos, RemoveSelectedServos and GotoPosition.
            _pauseRecieveMode01Request = true;
            lock (_lock)
            {
                // The model and its list view are cleared together so the view never shows servos
                // the model no longer holds.
                _servoModel.RemoveAll();                
                _servoListView.ClearObjects();
                // Servos still waiting for the list refresh belong to the cleared project; left
                // in the buffer, the refresh would add them back as rows.
                _servoBuffer.Clear();
            }
            _pauseRecieveMode01Request = false;
        }
        /// <summary>
        /// 移除所有的位置
        /// </summary>
        private void RemoveAllPositions()
        {
            _positionModel.RemoveAll();
            // Unlike RemoveAllServos, this also restarts the model's automatic numbering.
            _positionModel.ResetAutoNumber();
            _positionListView.ClearObjects();            
        }
        /// <summary>
        /// 移除所有的动作
        /// </summary>
        private void RemoveAllActions()
        {
            
            _actionModel.RemoveAll();
            _actionModel.ResetAutoNumber();
            // The step list is cleared with the actions because it shows the steps of the selected
            // action.
            _stepListView.ClearObjects();            
            _actionListView.ClearObjects();
        }
        /// <summary>
        /// 移除所有的宏程序
        /// </summary>
        private void RemoveAllMacros()
        {
            _macroModel.RemoveAll();
            _macroModel.ResetAutoNumber();
            // The command model only mirrors the selected macro's commands (see LoadCommandList),
            // so it is emptied with the macros.
            _commandModel.RemoveAll();
            _macroListView.ClearObjects();
            _commandListView.ClearObjects();            
        }
        /// <summary>
        /// 移除所有的按键表
        /// </summary>
        private void RemoveAllJoystickTables()
        {
            _joystickTableModel.RemoveAll();
            // The button mapping model mirrors the selected table (see LoadButtonList), so it is
            // emptied with the tables.
            _buttonMacroMappingModel.RemoveAll();
            _joystickTableListView.ClearObjects();
            _buttonListView.ClearObjects();

        }
        /// <summary>
        /// 装载按键映射的模型
        /// </summary>
        private void LoadButtonList()
        {
            // If nothing is selected, or the selection is not a JoystickTable, the button list
            // keeps its previous contents.
            JoystickTable table = _joystickTableListView.SelectedObject as JoystickTable;
            if (table != null)
            {
                _buttonMacroMappingModel.RemoveAll();
                _buttonMacroMappingModel.AddRange(table.Buttons);
                _buttonListView.SetObjects(_buttonMacroMappingModel.Objects);
            }

        }
        /// <summary>
        /// 装载指令列表
        /// </summary>
        private void LoadCommandList()
        {
            // The shared command model is rebuilt from the selected macro's commands. If no macro
            // is selected, the model and list are left as they were.
            ServoMacro macro = _macroListView.SelectedObject as ServoMacro;
            if (macro != null)
            {
                _commandModel.RemoveAll();
                _commandModel.AddRange(macro.Commands);
                // The command list is fed in sorted order, while the other lists use Objects.
                _commandListView.SetObjects(_commandModel.SortedObjects);
            }    
        }
        /// <summary>
        /// 刷新指令表列
        /// </summary>
        private void RefreshCommandListView()
        {
            // The same objects are handed back to RefreshObjects so each row is redrawn. After the
            // reorder methods rename actions or macros, the command rows that refer to them show
            // the new captions.
            IEnumerable enumerable = _commandListView.Objects;
            if (enumerable != null)
            {
                List<ICommand> list = new List<ICommand>();
                foreach (var item in enumerable)
                {
                    list.Add(item as ICommand);
                }
                _commandListView.RefreshObjects(list);
            }
        }      
        /// <summary>
        /// 宏运行时的UI状态
        /// </summary>
        /// <param name="isRunning"></param>
        private void MacroRunUIState(bool isRunning)
        {
            // While a macro runs, only Pause and Stop are usable. Every control that could start
            // another run or edit the project is disabled, and the reverse applies when the run
            // ends.
            _btnRunMacro.Enabled = !isRunning;
            _btnPauseMacro.Enabled = isRunning;
            _btnStopMacro.Enabled = isRunning;
            _btnAddMacro.Enabled = !isRunning;
            _btnRemoveMacro.Enabled = !isRunning;
            _macroListView.Enabled = !isRunning;
            _toolBarMain.Enabled = !isRunning;
            _pageServo.Enabled = !isRunning;
            _pagePosition.Enabled = !isRunning;
            _pageAction.Enabled = !isRunning;
            _toolBarCommand.Enabled = !isRunning;
            _commandListContextMenu.Enabled = !isRunning;
            // When a run ends in real-time mode, a broadcast measurement is requested without
            // adding a position, and the pads are updated from the measured angles once it
            // completes.
            if (!isRunning && _servoCanvas.IsRealTimeMode)
            {
                MeasureDegree(false, () =>
                {
                    // 执行完成之后,更新舵机骨架
                    _servoCanvas.UpdateServoPadValue();
                });
            }
        }
        /// <summary>
        /// 延时装载ServoMacro
        /// </summary>
        private void DelayLoadMacro()
        {
            // Runs after every macro of the file is in the model, so a macro can call a macro that
            // comes later in the file. For example, macro 1 calls macro 2, which is read after it.
            // Its adapter gets DelayLoadType Macro and DelayLoadID 2, and is bound here once macro
            // 2 exists.
            foreach (var macro in _macroModel.Objects)
            {
                if (macro.Commands != null)
                {
                    foreach (var cmd in macro.Commands)
                    {
                        // Commands read from a file are the CommandAdapter objects built in
                        // OpenProject.
                        var adapter = cmd as CommandAdapter;            // 指令转换
                        if (adapter.Command == null && adapter.DelayLoadType == ServoCommandType.Macro)
                        {
                            // Only unbound adapters marked for a delayed macro load are looked up.
                            // If the ID is still absent, the command stays unbound and is removed
                            // by the filter below.
                            var key = new ModelKey(adapter.DelayLoadID);
                            if (_macroModel.ExistExcludeOrder(key))
                            {
                                adapter.Command = _macroModel[key];
                            }
                        }
                    }
                    // Commands left without a target (an action or macro not in the project, a
                    // type with no command class) are dropped: they can be neither shown, run,
                    // saved nor downloaded.
                    macro.Commands = macro.Commands.Where(cmd => (cmd as CommandAdapter).Command != null).ToArray();
                }
            }
        }

        #region 1. 工程管理

        /// <summary>
        /// 创建一个新的连接
        /// <remarks>
        /// 如果保存当前工程过程中点击"取消",则新建工程被取消
        /// </remarks>
        /// </summary>
        public bool NewProject()
        {
            // Returns false only when the save prompt, or the file dialog opened while saving, is
            // cancelled. Choosing No discards the changes.
            if (SaveModifiedProject() != DialogResult.Cancel)
            {
                ClearProject();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 打开当前的工程
        /// </summary>
        public void OpenProject()
        {
            // A save may already have happened when the open dialog is cancelled; the current
            // project then stays loaded.
            if (SaveModifiedProject() != DialogResult.Cancel)
            {
                OpenFileDialog fileDlg = new OpenFileDialog();
                fileDlg.Title = LZ("UI.OpenServoProject");
                fileDlg.Filter = LZ("UI.ProjectFilter");
                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    OpenProject(fileDlg.FileName);
                }
            }
        }

        /// <summary>
        /// 工程被打开后执行的事件
        /// </summary>
        public event EventHandler ProjectOpened;
        /// <summary>
        /// Raised at the end of OpenProject, after the file name is set and the modified flag is
        /// cleared.
        /// </summary>
        protected void OnProjectOpened(object sender, EventArgs e)
        {
            if (ProjectOpened != null)
            {
                ProjectOpened(sender, e);
            }
        }
        /// <summary>
        /// 打开指定路径的工程
        /// </summary>
        /// <param name="projectName"></param>
        public void OpenProject(string projectName)
        {
            // The project is read before anything is cleared, so if Load throws, the models and
            // views stay as they were.
            _servoProject = XmlFile.Load<ServoProject>(projectName);
            ClearProject();
            // The canvas and the toolbar button both take the saved lock state, so they agree.
            _servoCanvas.IsLockScreen = _servoProject.LockScreen;
            _btnCanvasLockScreen.Checked = _servoProject.LockScreen;
            // 设置舵机角度
            SetAngleUnit(_servoProject.IsAngleUnitDegree, null);
            // The pads and servos count in the file's unit at once; the view's follows the board.
            _servoCanvas.IsAngleUnitDegree = _servoProject.IsAngleUnitDegree;
            // 装载舵机
            if (_servoProject.Servos != null)
            {
                foreach (var servo in _servoProject.Servos)
                {
                    _servoModel.Add(servo);
                    // Each servo takes the project's unit after it is added to the model.
                    servo.IsAngleUnitDegree = _servoProject.IsAngleUnitDegree;
                }
                _servoListView.SetObjects(_servoModel.Objects);                
            }
            // 装载位置
            if (_servoProject.Positions != null)
            {
                foreach (var item in _servoProject.Positions)
                {
                    // Each stored angle is kept in the project's unit rather than converted to the
                    // view's unit.
                    Array.ForEach(item.Degrees, ToProjectUnit);
                    _positionModel.Add(item);
                }
                _positionListView.SetObjects(_positionModel.Objects);
            }
            // 装载动作
            if (_servoProject.Actions != null)
            {
                foreach (var action in _servoProject.Actions)
                {
                    // Action steps go through the same unit assignment as position degrees.
                    Array.ForEach(action.Steps, ToProjectUnit);
                    _actionModel.Add(action);
                }
                _actionListView.SetObjects(_actionModel.Objects);
            }
            // 装载宏
            if (_servoProject.Marcos != null)
            {
                // Actions are loaded before macros because action commands look them up in
                // _actionModel. Macros are added in file order, so only earlier macros can be
                // bound directly.
                foreach (var macro in _servoProject.Marcos)
                {
                    // 绑定指令与指令项的关系
                    if (macro.XmlCommands != null)
                    {
                        List<CommandAdapter> list = new List<CommandAdapter>();
                        foreach (var xmlCmd in macro.XmlCommands)
                        {
                            // Every XML command yields an adapter, even when no target is found,
                            // so the command order is kept until DelayLoadMacro filters the list.
                            CommandAdapter adapter = new CommandAdapter();
                            switch (xmlCmd.CommandType)
                            {
                                case ServoCommandType.Action:
                                    ModelKey actionKey = new ModelKey(xmlCmd.ID);
                                    // An action ID not in the model leaves the adapter unbound and
                                    // without a delayed-load mark.
                                    if (_actionModel.Exist(actionKey))
                                    {
                                        adapter.Command = _actionModel[actionKey];
                                    }
                                    break;
                                case ServoCommandType.Delay:
                                    // The delay object is built from the entry's ID field.
                                    adapter.Command = new ServoDelay((xmlCmd.ID));
                                    break;
                                case ServoCommandType.Macro:
                                    ModelKey macroKey = new ModelKey(xmlCmd.ID);
                                    if (_macroModel.Exist(macroKey))
                                    {
                                        // 绑定指令与指令项的关系
                                        adapter.Command = _macroModel[macroKey];                                        
                                    }
                                    else
                                    {
                                        // 采用延迟加载
                                        adapter.DelayLoadType = ServoCommandType.Macro;
                                        adapter.DelayLoadID = xmlCmd.ID;
                                    }
                                    // Loop count is read only for macro commands; other command
                                    // types keep the adapter's default.
                                    adapter.LoopTimes = xmlCmd.LoopTimes;
                                    break;
                                case ServoCommandType.Release:
                                    // Release and stop commands are built from the entry's ID
                                    // field, like the delay.
                                    adapter.Command = new ServoRelease(xmlCmd.ID);
                                    break;
                                case ServoCommandType.Stop:
                                    adapter.Command = new ServoStop(xmlCmd.ID);
                                    break;
                                // An entry with no command class (a condition) becomes an adapter
                                // with no command, which DelayLoadMacro drops.
                                case ServoCommandType.Condition:
                                    break;
                            }
                            // The process ratio is copied for every command type, including
                            // a condition.
                            adapter.ProcessRatio = xmlCmd.ProcessRatio;
                            list.Add(adapter);                         
                        }
                        // The file's command entries are replaced by adapters before the macro
                        // enters the model.
                        macro.Commands = list.ToArray();
                    }
                    _macroModel.Add(macro);
                }

                // 延迟装载ServoMacro对象
                DelayLoadMacro();
                // The list is set only after DelayLoadMacro, so it never shows unbound commands.
                _macroListView.SetObjects(_macroModel.Objects);
            }
            // 装载按键表
            if (_servoProject.JoystickTables != null)
            {
                foreach (var joystickTable in _servoProject.JoystickTables)
                {
                    // The button count is taken from the stored button array instead of being
                    // trusted from the file.
                    joystickTable.ButtonCount = (short)joystickTable.Buttons.Length;
                    _joystickTableModel.Add(joystickTable);
                }
                _joystickTableListView.SetObjects(_joystickTableModel.Objects);
            }

            // 首先保存文件名
            ProjectFileName = projectName;
            // Cleared after all loading steps, so the freshly opened project counts as unmodified
            // whatever those steps set.
            IsModified = false;
            OnProjectOpened(this, new EventArgs());
        }
        /// <summary>
        /// A degree read from the file holds its angle in the project's unit: it takes that unit
        /// (unconverted), then the angle, clamped to that unit's range.
        /// </summary>
        private void ToProjectUnit(ServoDegree degree)
        {
            // Degree is read before the unit changes and written back afterwards, so the file's
            // number is kept rather than converted.
            short angle = degree.Degree;
            degree.IsAngleUnitDegree = _servoProject.IsAngleUnitDegree;
            degree.Degree = angle;
        }
        /// <summary>
        /// 保存工程
        /// </summary>
        /// <param name="isSaveAs">是否无视当前的路径保存</param>
        public void SaveProject(bool isSaveAs = false)
        {
            // Starts as OK so a project that already has a file name is saved without a dialog.
            DialogResult result = DialogResult.OK;
            // Cancelling this dialog leaves ProjectFileName and IsModified as they were, which
            // SaveModifiedProject reads as a cancelled save.
            if (isSaveAs || string.IsNullOrEmpty(ProjectFileName))
            {
                SaveFileDialog fileDlg = new SaveFileDialog();
                fileDlg.Title = isSaveAs ? LZ("UI.SaveServoProjectAs") : LZ("UI.SaveServoProject");
                fileDlg.Filter = LZ("UI.ProjectFilter");
                result = fileDlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    ProjectFileName = fileDlg.FileName;
                }
            }
            
            if (result == DialogResult.OK)
            {
                // 首先要将对象装配到_servoProject中, 然后XML序列化
                _servoProject.LockScreen = _servoCanvas.IsLockScreen;
                // The project keeps the unit its angles are in (ConvertAngleUnit sets it), which
                // the view's unit is not until the board has answered.
                // 保存舵机
                _servoProject.Servos = _servoModel.Objects;
                // 保存位置                
                _servoProject.Positions = _positionModel.Objects;
                // 保存动作
                _servoProject.Actions = _actionModel.Objects;
                // 保存宏程序
                _servoProject.Marcos = _macroModel.Objects;
                // 保存按键表
                _servoProject.JoystickTables = _joystickTableModel.Objects;
                // 对相应的宏过程的指令进行适配, 交给XML序列化
                foreach (var macro in _servoProject.Marcos)
                {
                    // 交给XML序列化的指令
                    if (macro.Commands != null)
                    {
                        // Each adapter is flattened into a CommandWrapper holding its target's
                        // key, type, process ratio and loop count. Loop count is written for every
                        // type, though loading reads it back only for macros.
                        List<CommandWrapper> xmlCommands = new List<CommandWrapper>();
                        foreach (var adapter in macro.Commands)
                        {
                            CommandWrapper wrapper = new CommandWrapper();
                            CommandAdapter commandAdapter = adapter as CommandAdapter;
                            // Needs a bound command. DelayLoadMacro's filter ensures this for
                            // macros read from a file.
                            wrapper.ID = commandAdapter.Command.ID.Key;
                            wrapper.CommandType = adapter.CommandType;
                            wrapper.ProcessRatio = adapter.ProcessRatio;
                            wrapper.LoopTimes = commandAdapter.LoopTimes;
                            xmlCommands.Add(wrapper);
                        }
                        macro.XmlCommands = xmlCommands.ToArray();
                    }
                }
                // 序列化
                _servoProject.Save(ProjectFileName);
                // Cleared only after Save returns, so a failed save leaves the project marked
                // modified.
                IsModified = false;
            }
        }
        /// <summary>
        /// 保存当前被修改的工程，弹框提示
        /// </summary>
        public DialogResult SaveModifiedProject()
        {
            // Defaults to Yes so an unmodified project goes ahead without a prompt. Callers only
            // test the result against Cancel.
            DialogResult result = DialogResult.Yes;
            if (IsModified)
            {
                result = MessageBox.Show(LZ("Prompt.SaveModifiedProject"),
                                LZ("UI.ProjectModified"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    // Saving here may still show a file dialog for an unnamed project. Cancelling
                    // that dialog turns this result into Cancel.
                    SaveProject();
                    if (IsModified)
                    {
                        result = DialogResult.Cancel;
                    }
                }
            }
            return result;
        }
        #endregion

        #region 2. 舵机操作
        /// <summary>
        /// 启动舵机,是保持使能还是松开
        /// </summary>
        /// <param name="flags"></param>
        /// <param name="turnOn"></param>
        public void ServoStart(IServoFlag[] flags,bool turnOn)
        {
            // Each listed servo is marked held and queued in the servo buffer through SetHoldFag.
            foreach(var flag in flags)
            {
                SetHoldFag(flag.ID,true);
            }
        }

        //  菜单栏 舵机 菜单
        /// <summary>
        /// 添加舵机
        /// </summary>
        public void AddServos()
        {
            // Servos whose ID is already in the model are skipped, so the existing entries keep
            // their settings.
            AddServosDialog dlg = new AddServosDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _pauseRecieveMode01Request = true;
                lock (_lock)
                {
                    foreach (var servo in dlg.Servos)
                    {
                        if (!_servoModel.Exist(servo.ID))
                        {
                            _servoModel.Add(servo);
                        }
                    }
                    _servoListView.SetObjects(_servoModel.Objects);
                }
                _pauseRecieveMode01Request = false;
            }
        }
        /// <summary>
        /// 移除选中的舵机
        /// </summary>
        public void RemoveSelectedServos()
        {
            // Only confirmed removals touch the model, under the same pause flag and lock as the
            // other servo edits.
            if (MessageBox.Show(LZ("Prompt.RemoveServo"),
                                          LZ("UI.RemoveServo"),
                                          MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                _pauseRecieveMode01Request = true;
                lock (_lock)
                {
                    foreach (Servo servo in _servoListView.SelectedObjects)
                    {
                        _servoModel.Remove(servo.ID);
                    }
                    _servoListView.SetObjects(_servoModel.Objects);
                }
                _pauseRecieveMode01Request = false;
            }
        }

        /// <summary>
        /// 驻锁指定ID的舵机
        /// </summary>
        /// <param name="servoID"></param>
        public void HoldOnServo(byte servoID)
        {
            // Nothing moves here. The ID and a hold callback are stored and the measure callback
            // is cleared, then the transmission mode change starts the stored continuation.
            _scanServoID = servoID;
            _measureDegreeCallback = null;
            // The callback builds one degree per matching servo from its adjusted angle. With
            // servoID 3 it stops at the first servo with ID 3; with 0xFF every servo in the model
            // is included.
            _holdOnServoCallback = () =>
            {
                // 驻锁所有舵机:取出此时的时刻
                List<ServoDegree> degrees = new List<ServoDegree>();
                foreach (var servo in _servoModel.Objects)
                {
                    if (servoID == servo.ID || servoID == 0xFF)
                    {
                        // The angle is taken in the view's current unit, and the servo's adjust
                        // value is copied onto the degree.
                        ServoDegree degree = new ServoDegree(servo.ID, (short)servo.AfterAdjustedDegree, IsAngleUnitDegree);
                        degree.AdjustDegree = servo.AdjustDegree;      // 赋值Degree的值
                        degrees.Add(degree);
                        if (servoID != 0xFF)
                        {
                            break;
                        }
                    }
                }
                // 转到位置
                ServoPosition position = new ServoPosition(degrees.ToArray(), "");
                // Passing 0 gives an explicit zero interval; only a negative interval falls back
                // to the speed chosen in the combo box.
                GotoPosition(position, 0);
            };
            // 存储要执行的动作
            _afterTransmissionModeSettingAtScanServo = AfterTransmissionModeSettingAtScanServo;
            SetNewTransmissionMode();
        }
        /// <summary>
        /// 扫描指定ID的舵机
        /// <remarks>
        /// 当ID采用默认0xFF时,扫描为广播扫描</remarks>
        /// </summary>
        /// <param name="id"></param>
        public void ScanServos(byte id = 0xFF)
        {
            // The first call ignores the given ID. It sets the unit to degrees, measures by
            // broadcast, then converts the project's angle unit once the answer has arrived.
            if (_firstTimeScan)
            {
                // 如果是第一次扫描了, 那么直接扫描角度
                _firstTimeScan = false;
                SetAngleUnit(true,() =>
                    MeasureDegree(false, () =>
                    {
                        // 设置舵机单位
                        ConvertAngleUnit();
                    }));
            }
            else
            {
                // Later calls scan with no hold or measure callback, so only the scan itself runs.
                _scanServoID = id;
                _measureDegreeCallback = null;
                _holdOnServoCallback = null;
                // 存储要执行的动作
                _afterTransmissionModeSettingAtScanServo = AfterTransmissionModeSettingAtScanServo;
                SetNewTransmissionMode();
            }
        }


        /// <summary>
        /// 测量角度
        /// </summary>
        /// <param name="isAddPositionAfterMeasureDegree"></param>
        public void MeasureDegree(bool isAddPositionAfterMeasureDegree,Action callback = null)
        {
            // 广播的方式测量角度
            _scanServoID = 0xFF;
            // A measurement is always a broadcast. The caller's callback replaces any stored hold
            // callback, and the flag decides whether a position is added after the response.
            _measureDegreeCallback = callback;
            _holdOnServoCallback = null;
            _isAddPositionAfterMeasureDegreeAfterResponse = isAddPositionAfterMeasureDegree;
            // 存储要执行的动作
            _afterTransmissionModeSettingAtScanServo = AfterTransmissionModeSettingAtScanServo;
            SetNewTransmissionMode();
        }
        #endregion

        #region 3. 舵机位置编程
        /// <summary>
        /// 添加一个新的位置
        /// </summary>
        /// <param name="position"></param>
        public void AddPosition(ServoPosition position)
        {
        
            // The dialog is seeded with the measured degrees, and the position keeps only the ones
            // the user selects.
            AddPositionDialog dlg = new AddPositionDialog();
            dlg.SetDegrees(position.Degrees);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // 写入数据
                position.Degrees = dlg.GetSelectedDegrees();
                // 不能添加ID相同的Position
                int positionHashID = position.GetHashCode();
                // Duplicates are detected by the position's hash code, not by its ID. A duplicate
                // is refused with a warning, but the conversion to an action below still runs if
                // it was requested.
                if (_positionModel.Exist(positionHashID))
                {                       
                    // 已经存在
                    MessageBox.Show(LZ("Prompt.PositionExist"),
                                LZ("UI.PositionExist"), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }
                else
                {
                    _positionModel.Add(position);

                    // 重新设置Position列表
                    _positionListView.SetObjects(_positionModel.Objects);
                }
                if (dlg.IsAlsoConvertToAction)
                {
                    // 将位置转移到动作上
                    ConvertPositionToAction(position);

                }
            }
        }
        /// <summary>
        /// 移除选中的位置
        /// </summary>
        public void RemoveSelectedPosition()
        {
           // Removal is asked for only when the view returns a selection collection.
           var objs = _positionListView.SelectedObjects;
            if (objs != null)
            {
                if (MessageBox.Show(LZ("Prompt.RemovePosition"),
                               LZ("UI.RemovePosition"),
                               MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    foreach (ServoPosition position in objs)
                    {
                        _positionModel.Remove(position.ID);
                    }
                    _positionListView.SetObjects(_positionModel.Objects);
                }
               
            }
        }       
        /// <summary>
        /// 自动排序名称
        /// </summary>
        public void ReorderPositionCaption()
        {
            // 重新排序定位名称
            bool isModified = _positionModel.ReorderAutoCaption();

            // The list is refreshed even when nothing was renamed.
            _positionListView.SetObjects(_positionModel.Objects);

            // This can only raise the modified flag, never clear it.
            IsModified = isModified || IsModified;
        }

        /// <summary>
        /// 自动排序动作名称
        /// </summary>
        public void ReorderActionCaption()
        {
            // 重新排序动作名称
            bool isModified = _actionModel.ReorderAutoCaption();

            _actionListView.SetObjects(_actionModel.Objects);
            // Command rows that refer to the renamed actions are redrawn with the new captions.
            RefreshCommandListView();
            IsModified = isModified || IsModified;
        }

        /// <summary>
        /// 自动排序宏名称
        /// </summary>
        public void ReorderMacroCaption()
        {
            // 重新排序宏名称
            bool isModified = _macroModel.ReorderAutoCaption();
            _macroListView.SetObjects(_macroModel.Objects);
            // Sub-macro command rows are redrawn the same way after macros are renamed.
            RefreshCommandListView();
            IsModified = isModified || IsModified;
        }
        #endregion


        #region on2-舵机运动控制

        /// <summary>
        /// 获取舵机测试运动的速度
        /// </summary>
        /// <returns></returns>
        private int GetServoTestSpeed()
        {
            // The array order must match the combo box items. For example, index 1 gives
            // ServoSpeedMedium.
            int[] speeds = new int[]{ServoSpeedFast ,
                                       ServoSpeedMedium,ServoSpeedSlow};
            return speeds[_cboServoSpeed.SelectedIndex];
        }
        /// <summary>
        /// 设置指定舵机的驻锁并加入到缓冲区中
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isHoldOn"></param>
        private void SetHoldFag(byte id,bool isHoldOn)
        {
            // The hold flag is updated every time, but a servo enters the buffer only once,
            // however often it is flagged.
            Servo servo = _servoModel[id];
            servo.HoldOnFlag = isHoldOn;
            if (!_servoBuffer.Contains(servo))
            {
                _servoBuffer.Add(servo);
            }
        }
        /// <summary>
        /// 在指定时间内运动到指定的位置
        /// </summary>
        /// <param name="position"></param>
        public void GotoPosition(ServoPosition position,int interval = -1)
        {
            // A null position is ignored. The default -1 takes the combo box speed, and a zero or
            // positive value is used as given.
            if (position != null)
            { 
                // 设置运动速度
                if (interval < 0)
                {
                    position.GlobalInterval = GetServoTestSpeed();
                }
                else
                {
                    position.GlobalInterval = interval;
                }
                // 1. 装入到位置
                var steps = new List<ServoStep>();
                // 2. 启动舵机
                var flags = new List<IServoFlag>();
                foreach (var degree in position.Degrees)
                {
                    // Steps take the view's current unit, while ConvertPositionToAction keeps each
                    // degree's own unit.
                    ServoStep step = new ServoStep(degree, (short)position.GlobalInterval, IsAngleUnitDegree);
                    IServoFlag servo = _servoModel[degree.ID];
                    steps.Add(step);
                    flags.Add(servo);
                }
                // 3. 启动
                var action = new ServoAction();
                action.Steps = steps.ToArray();
                _pauseRecieveMode01Request = true;
                lock (_lock)
                {
                    ServoStart(flags.ToArray(),true);
                    // The unnamed action runs against the whole servo list, inside the same lock
                    // that queued the held servos.
                    _servoController.ExecuteAction(action, _servoModel.Objects);
                }
                _pauseRecieveMode01Request = false;
            }
        }
        /// <summary>
        /// 转到选中的位置
        /// </summary>
        public void GotoSelectedPosition()
        {
            // A missing or non-position selection becomes null, which GotoPosition ignores.
            ServoPosition position = _positionListView.SelectedObject as ServoPosition;
            GotoPosition(position);
        }
        /// <summary>
        /// 显示PositionDetailDialog详情窗口
        /// </summary>
        /// <param name="position"></param>
        public void ShowPositionDetail(ServoPosition position)
        {
            // A null position shows nothing. Otherwise the dialog is modal and shows the caption
            // and degrees.
            if (position != null)
            {
                PositionDetailDialog dlg = new PositionDetailDialog();
                dlg.Caption = position.Caption;
                dlg.SetDegrees(position.Degrees);
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// 显示选中的位置详情
        /// </summary>
        public void ShowSelectedPositionDetail()
        {
            ServoPosition position = _positionListView.SelectedObject as ServoPosition;
            ShowPositionDetail(position);
        }
        /// <summary>
        /// 将选中的位置转化为动作
        /// </summary>
        public void ConvertSelectedPositionToAction()
        {

            ServoPosition position = _positionListView.SelectedObject as ServoPosition;
            ConvertPositionToAction(position);
        }
        /// <summary>
        /// 将指定位置转换为动作
        /// </summary>
        /// <param name="position"></param>
        public void ConvertPositionToAction(ServoPosition position)
        {
            // Each degree becomes a step with the position's interval. The dialog gets the
            // existing actions so the user can either overwrite one or create a new one.
            if (position != null)
            {
                List<ServoStep> steps = new List<ServoStep>();
                foreach (var degree in position.Degrees)
                {
                    ServoStep step = new ServoStep(degree, (short)position.GlobalInterval, degree.IsAngleUnitDegree);
                    steps.Add(step);
                }
                var dlg = new AddActionDialog(_actionModel.Objects);
                dlg.EditableSteps = steps.ToArray();
                dlg.GlobalInterval = position.GlobalInterval;
                dlg.ActionCaption = _actionModel.NextDefaultCaption;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // When an existing action is chosen, only its steps are replaced; its caption
                    // and ID stay, and it is selected in the list.
                    ServoAction oAction = dlg.OverwritedAction;
                    if (oAction != null)
                    {
                        oAction.Steps = dlg.ReadyAction.Steps;
                       
                        // 替换动作
                        _actionListView.SetObjects(_actionModel.Objects);
                        _actionListView.SelectedObject = oAction;
                    }
                    else
                    {
                        // A caption that merely matches the model's automatic pattern is stored as
                        // empty.
                        if (_actionModel.IsAutoCaption(dlg.ReadyAction.Caption))
                        {
                            dlg.ReadyAction.Caption = string.Empty;
                        }
                        _actionModel.Add(dlg.ReadyAction);
                        _actionListView.SetObjects(_actionModel.Objects);
                        _actionListView.SelectedObject = dlg.ReadyAction;
                    }         
                }
            }
        }
        #endregion

        #region on3-动作编辑

        /// <summary>
        /// 移除被选中的动作
        /// </summary>
        public void RemoveSelectedAction()
        {
            // Matching commands are removed from every macro before the actions leave the model.
            var objs = _actionListView.SelectedObjects;
            if (objs != null)
            {
                if (MessageBox.Show(LZ("Prompt.RemoveAction") + Environment.NewLine +
                   LZ("Prompt.RemoveActionPS"),
                   LZ("UI.RemoveAction"),
                   MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // 删除所有的Macro中的命令
                    RemoveActionFromMacros(objs);
                    foreach (ServoAction action in objs)
                    {
                        _actionModel.Remove(action.ID);
                    }
                    _actionListView.SetObjects(_actionModel.Objects);

                }              
            }
        }

        /// <summary>
        /// Each selected action is cloned under the caption "&lt;caption&gt; - &lt;copy text&gt;"
        /// and added without a confirmation prompt.
        /// </summary>
        public void CopySelectedAction()
        {
            var objs = _actionListView.SelectedObjects;
            if (objs != null)
            {
                foreach (ServoAction action in objs)
                {
                    ServoAction newAction = action.Clone(string.Format("{0} - {1}",
                                              action.Caption,LZ("UI.Copy")),false);
                    _actionModel.Add(newAction);
                }
                _actionListView.SetObjects(_actionModel.Objects);
            }
        }
        /// <summary>
        /// 从宏中移除指定的动作 (or the sub-macro commands of the given macros)
        /// </summary>
        /// <param name="actions"></param>
        private void RemoveActionFromMacros(IList actions)
        {
            // Each macro's commands are copied into a fresh CommandModel, so removing from the
            // copy does not disturb the loop over the original array. A command matches only when
            // both its type and its target ID match, so an action and a macro that share an ID are
            // kept apart.
            foreach (ICommand action in actions)
            {
                foreach (ServoMacro macro in _macroModel.Objects)
                {
                    if (macro.Commands != null)
                    {
                        CommandModel model = new CommandModel();
                        model.AddRange(macro.Commands);
                        foreach (ICommand command in macro.Commands)
                        {
                            CommandAdapter adapter = command as CommandAdapter;
                            if (adapter.CommandType == action.CommandType
                                && adapter.Command.ID == action.ID)
                            {
                                model.Remove(command.ID);
                            }
                        }
                        // The surviving commands are written back in the model's sorted order.
                        macro.Commands = model.SortedObjects;
                    }
                }
            }
            _macroListView.SetObjects(_macroModel.Objects);
            // The shared command model is rebuilt from the selected macro, so neither the list nor
            // the next edit of the macro brings the removed commands back.
            LoadCommandList();
        }

        /// <summary>
        /// 通过动作来启动舵机
        /// </summary>
        /// <param name="actions"></param>
        /// <param name="turnOn"></param>
        public void ServoStartByAction(ServoAction[] actions, bool turnOn)
        {
            // 通过ServoAction启动舵机
            List<IServoFlag> flags = new List<IServoFlag>();
            // Servos used by several steps or actions are gathered once. For example, two actions
            // both moving servos 1 and 2 give the flags [1, 2].
            foreach (var action in actions)
            {
                foreach (var step in action.Steps)
                {
                    // 获取ID
                    IServoFlag flag = _servoModel[step.ID];
                    if (!flags.Contains(flag))
                    {
                        flags.Add(flag);
                    }
                }
            }
            ServoStart(flags.ToArray(), turnOn);
        }
        /// <summary>
        /// 执行动作
        /// </summary>
        /// <param name="action"></param>
        public void RunAction(ServoAction action)
        {
            // A null action is ignored. The action's servos are flagged held before it runs
            // against the full servo list.
            if (action != null)
            {
                ServoStartByAction(new ServoAction[] { action }, true);
                _servoController.ExecuteAction(action, _servoModel.Objects);
            }
        }
        /// <summary>
        /// 执行选中的动作
        /// </summary>
        public void RunSelectedAction()
        {
            // A missing or non-action selection becomes null, which RunAction ignores.
            ServoAction action = _actionListView.SelectedObject as ServoAction;
            RunAction(action);
        }

        #endregion
    }
}
