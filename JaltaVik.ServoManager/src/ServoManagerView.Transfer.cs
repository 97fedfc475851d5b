/*
 * Reads a whole project back from the servo board and writes one to it, as two chains of callbacks
 * driven by board replies. An import starts a fresh project, switches the board to the new
 * transmission mode, then asks in turn for actions, macros, joystick tables, servo parameters and
 * the project ID. Lists are read one entry at a time, with a running index. An export sends
 * macros, then actions, then servo parameters, then the project ID. Each callback runs on the UI
 * thread, clears its own pending-handler field, and sets the next one just before sending the next
 * request, so only one step is awaited at a time.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;


using BrightIdeasSoftware;
using BrightJade;

using JaltaVik.Robot;
using JaltaVik.SerialManager;
using JaltaVik.Robot.Protocol.New;

namespace JaltaVik.ServoManager
{
    /// <summary>
    /// 舵机管理 UI 界面逻辑  
    /// </summary>
    public partial class ServoManagerView : UserControl, ISerialClient
    {
        #region 公开属性
        /// <summary>
        /// 当前工程名称
        /// </summary>
        public string ProjectFileName
        {
            get
            {
                // The name is kept only in the text box, with no backing field, so reading it
                // returns whatever the user has typed.
                return _txtProjectName.Text;
            }
            set
            {
          
                 _txtProjectName.Text = value;
            }
        }
        /// <summary>
        /// 当前工程中是否存在修改, 若存在修改, 保存按钮亮起
        /// </summary>
        public bool IsModified
        {
            get
            {
                return _isModified;
            }
            set
            {
                // The save menu item is switched along with the flag, so clearing IsModified also
                // greys out saving.
                _mnuSaveProject.Enabled = value;
                _isModified = value;           
            }
        }

      
        /// <summary>
        /// 舵机角度单位： true 为 degree，false 为 rad
        /// </summary>
        public bool IsAngleUnitDegree
        {
            get
            {
                // Only a getter exists here; the import passes this value to every ServoStep it
                // builds, so it decides how board angles are read.
                return _isAngleUnitDegree;
            }
        }
        /// <summary>
        /// 是否调整零位
        /// </summary>
        public bool IsServoHoldOnDefault
        {
            get ;
            set ;
        }

        /// <summary>
        /// 舵机是否同步调整频率
        /// </summary>
        public bool IsServoSynDefault
        {
            get;
            set;
        }

        /// <summary>
        /// 是否读角度后附加到动作的首端
        /// </summary>
        public bool IsAddPositionAfterMeasureDegree
        {
            get;
            set;
        }

        /// <summary>
        /// 快速阈值
        /// </summary>
        public int ServoSpeedFast
        {
            // The three speed values are plain stored numbers; this code applies no range or
            // ordering check to them.
            get;
            set;
        }
        /// <summary>
        /// 中速阈值
        /// </summary>
        public int ServoSpeedMedium
        {
            get;
            set;
        }
        /// <summary>
        /// 慢速阈值
        /// </summary>
        public int ServoSpeedSlow
        {
            get;
            set;
        }

      
        #endregion

        #region 公开方法
        /// <summary>
        /// 移除选中的总控表
        /// </summary>
        public void RemoveSelectedJoystickTables()
        {
            // Nothing is removed unless the user confirms; cancelling leaves both the model and
            // the list untouched.
            if (MessageBox.Show(LZ("Prompt.RemoveJoystickTable"),LZ("UI.RemoveJoystickTable"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                foreach (JoystickTable table in _joystickTableListView.SelectedObjects)
                {
                    // Tables are removed from the model by ID, not from the view, so the view must
                    // be reloaded afterwards.
                    _joystickTableModel.Remove(table.ID);
                }
                // Reloading from the model keeps the list matching what was removed; with nothing
                // selected this only refreshes the list.
                _joystickTableListView.SetObjects(_joystickTableModel.Objects);
            }
        }

        /// <summary>
        /// 禁用宏动作编辑按钮
        /// </summary>
        private void DisabledMacroEditButton() 
        {
            // All three macro edit buttons are disabled together, whichever column was opened for
            // editing.
            _btnEditButtonPressMacro.Enabled = false;
            _btnEditButtonLongPressMacro.Enabled = false;
            _btnEditButtonUpMacro.Enabled = false;
        }

        /// <summary>
        /// 从板卡中导入数据
        /// </summary>
        public void ImportFromBoard()
        {
            // If NewProject returns false, the import does not start and the current project stays
            // loaded.
            if (NewProject())
            {
                // The callback is stored before the mode switch, because SetNewTransmissionMode
                // may answer at once without waiting for the board.
                _afterTransmissionModeSettingAtImportData = AfterTransmissionModeSettingAtImportData;
                SetNewTransmissionMode();
            } 
        }

        #endregion

        #region 控件事件
        /// <summary>
        ///  <para>所有宏动作的触发连接方式为“并行”，即允许多种方式混合编辑</para>
        ///  <para>当宏动作改变的时候， 底色颜色再次被重置为默认色泽</para>
        /// </summary>
        private void _buttonListView_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            for (int i = 0; i < _buttonListView.Items.Count; i++)
            {
                // WinForms ignores a subitem's BackColor while the item style is used for
                // subitems, so this must be turned off first.
                _buttonListView.Items[i].UseItemStyleForSubItems = false;

                // The three macro columns are repainted on every row after any change, so edited
                // cells keep their own colour.
                _buttonListView.Items[i].SubItems[_colButtonPressMacro.Index].BackColor = _buttonPressCellColor;
                _buttonListView.Items[i].SubItems[_colButtonLongPressMacro.Index].BackColor = _buttonLongPressCellColor;
                _buttonListView.Items[i].SubItems[_colButtonUpMacro.Index].BackColor = _buttonUpCellColor;
            }
        }


        /// <summary>
        /// 移除选中的总控表
        /// </summary>
        private void _btnRemoveJoystickTable_Click(object sender, EventArgs e)
        {
            this.RemoveSelectedJoystickTables();
        }

        /// <summary>
        /// 设置按钮宏列上的色彩
        /// </summary>
        private void _buttonListView_FormatCell(object sender, FormatCellEventArgs e)
        {
            // Only the three macro columns get a colour here; every other cell keeps the list's
            // normal formatting.
            if ( e.ColumnIndex == _colButtonPressMacro.Index)
            {
              
                e.SubItem.BackColor = _buttonPressCellColor;
            }
            else if (e.ColumnIndex == _colButtonLongPressMacro.Index)
            {
                e.SubItem.BackColor = _buttonLongPressCellColor;
            }
            else if (e.ColumnIndex == _colButtonUpMacro.Index)
            {
                e.SubItem.BackColor = _buttonUpCellColor;
            }
        }

        #endregion

        private void _btnEditButtonPressMacro_Click(object sender, EventArgs e)
        {
            //编辑宏动作
            _buttonListView.EditSubItem(_buttonListView.SelectedItem, this._colButtonPressMacro.Index);
            // The edit buttons are disabled once the cell editor has been opened on the selected
            // row.
            this.DisabledMacroEditButton();
        }

        private void _btnEditButtonLongPressMacro_Click(object sender, EventArgs e)
        {
            //编辑宏动作
            _buttonListView.EditSubItem(_buttonListView.SelectedItem, this._colButtonLongPressMacro.Index);
            this.DisabledMacroEditButton();
        }

        private void _btnEditButtonUpMacro_Click(object sender, EventArgs e)
        {
            //编辑宏动作
            _buttonListView.EditSubItem(_buttonListView.SelectedItem, this._colButtonUpMacro.Index);
            this.DisabledMacroEditButton();
        }

        private void _btnImportData_Click(object sender, EventArgs e)
        {
            this.ImportFromBoard();
        }

        private void _btnExportData_Click(object sender, EventArgs e)
        {
            ExportToBoard();
        }

        private void _btnMultiSelect_Click(object sender, EventArgs e)
        {
            // Multi-select mode follows the toggle button's checked state directly.
            this.IsMultiSelect = _btnMultiSelect.Checked;
        }


        /// <summary>
        /// 设置通信模式为新的通信模式
        /// </summary>
        private void SetNewTransmissionMode() 
        {
            // When the board already uses the new mode, no packet is sent.
            if (_isNewTransmissionMode)
            {
                // 以及是新的通信方式， 则直接生成 Response
                TransmissionModeSettingResponse response = new TransmissionModeSettingResponse();
                // A result of 1 is the value every callback in this file treats as success.
                response.Result = 1;
                // The synthesized reply goes through the response handler directly, so the import
                // goes on at once, as after a real success.
                _dataParser_TransmissionModeSettingResponsed(this, new DataEventArgs<TransmissionModeSettingResponse>(response));
                return;
            }
            // 否则需要发送协议包
            _servoController.TransmissionModeSetting(true);
        }

        #region 写入数据过程中的响应函数

        /// <summary>
        /// 添加宏动作时的逻辑块
        /// </summary>
        private void AfterAddMacroAtImportData(byte result) 
        {
            // Replies may arrive off the UI thread. The call is re-posted to the control's thread
            // with BeginInvoke and this invocation returns, so models, lists and message boxes are
            // only touched on the UI thread. Every callback below follows the same pattern.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterAddMacroAtImportData(result);
                }));
                return;
            }
            // The pending field is cleared first and set again only if another macro is sent, so a
            // stray reply finds no handler once the chain has moved on.
            _afterAddMacroAtExportData = null;
            if (result == 1)
            {
                // RequestSuccess
                if (_exportMacroIndex < _exportMacros.Count)
                {
                    _afterAddMacroAtExportData = AfterAddMacroAtImportData;
                    // Macros are taken in the collection's enumeration order, and only the value
                    // of each entry is sent.
                    _servoController.AddMacro(_exportMacros.ElementAt(_exportMacroIndex++).Value,true);
                }
                else
                {
                    // 发送动作
                    _exportActionIndex = 0;
                    // The action step is started with a synthetic success of 1. With no actions it
                    // passes straight on to the servo parameters.
                    AfterAddActionAtExportData(1);
               
                }
            }
            else
            {
                // Show Error Code
                MessageBox.Show(string.Format(LZ("Prompt.ErrorCode"), "30071"), LZ("UI.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 添加动作时的逻辑块
        /// </summary>
        private void AfterAddActionAtExportData(byte result) 
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterAddActionAtExportData(result);
                }));
                return;
            }
            _afterAddActionAtExportData = null;
            if (result == 1)
            {
                // RequestSuccess
                if (_exportActionIndex < _exportActions.Count)
                {
                    // The same one-at-a-time pattern as for macros. A failure stops the chain with
                    // error code 30031 and sends nothing further.
                    _afterAddActionAtExportData = AfterAddActionAtExportData;
                    _servoController.AddAction(_exportActions.ElementAt(_exportActionIndex++).Value,true);
                }
                else
                {
                    // 调整舵机参数
                    _afterAddServoParameterAtExportData = AfterAddServoParameterAtExportData;
                    // All servo parameters go in a single request rather than one per reply.
                    ServoParameter[] parameters = _exportServoParameters.Values.ToArray();
                    _servoController.AddServoParameter(parameters,true);
                }
            }
            else
            {
                // Show Error Code
                MessageBox.Show(string.Format(LZ("Prompt.ErrorCode"), "30031"), LZ("UI.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 添加舵机调整曲线之后的逻辑块
        /// </summary>
        private void AfterAddServoParameterAtExportData(byte result)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterAddServoParameterAtExportData(result);
                }));
                return;
            }
            _afterAddServoParameterAtExportData = null;
            if (result == 1)
            {
                // The project ID is written last, only after macros, actions and parameters have
                // all succeeded.
                _afterWriteProjectAtExportData = AfterWriteProjectAtExportData;
                // 写入项目ID, 防止产生不匹配
                _servoController.WriteProjectID(this._servoProject.ID,true);
            }
            else
            {
                // Show Error Code
                MessageBox.Show(string.Format(LZ("Prompt.ErrorCode"), "30110"), LZ("UI.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 写入项目ID成功之后的逻辑块
        /// </summary>
        private void AfterWriteProjectAtExportData(byte result) 
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterWriteProjectAtExportData(result);
                }));
                return;
            }
            _afterWriteProjectAtExportData = null;
            // Only this final success shows the export message; any failed step shows its own code
            // and ends the chain.
            if (result == 1)
            {
                // 写入完成
                MessageBox.Show(LZ("Prompt.ExportSucess"), LZ("UI.ExportSucess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Show Error Code
                MessageBox.Show(string.Format(LZ("Prompt.ErrorCode"), "30120"), LZ("UI.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 读出数据过程中的响应函数
        /// <summary>
        /// 通信方式设置成功之后的响应
        /// </summary>
        /// <param name="result"></param>
        private void AfterTransmissionModeSettingAtImportData(byte result)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterTransmissionModeSettingAtImportData(result);
                }));
                return;
            }
            // The pending field is cleared here whatever the result.
            this._afterTransmissionModeSettingAtImportData = null;
            // A failed mode switch ends the import silently, with no message and no further
            // request.
            if (result == 1)
            {
                // 查询行动列表 
                this._afterQueryActionListAtImportData = AfterQueryActionListAtImportData;
                // The callback is set before the query, so the reply can never arrive before a
                // handler is in place.
                _servoController.QueryActionList();
            }
        }
        /// <summary>
        /// 查询到动作列表之后的响应
        /// </summary>
        /// <param name="actionList"></param>
        private void AfterQueryActionListAtImportData(ActionBrief[] actionList)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterQueryActionListAtImportData(actionList);
                }));
                return;
            }
            this._afterQueryActionListAtImportData = null;
            // The list is kept in a field because each per-action reply reads it to find the next
            // ID.
            _importActionList = actionList;
            // A null action list stops the chain here. An empty one goes straight on to the
            // macros, so a board with no actions still has its macros and tables read back.
            if (_importActionList != null)
            {
                _importActionIndex = 0;
                // 首次进入，所以发送空的参数
                AfterQueryActionAtImportData(null);
            }
        }
        /// <summary>
        /// 查询到单个动作之后的响应
        /// </summary>
        /// <param name="action"></param>
        private void AfterQueryActionAtImportData(Robot.Action action)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterQueryActionAtImportData(action);
                }));
                return;
            }
            this._afterQueryActionAtImportData = null;
            if (action != null)
            {
                // 添加一个动作
                ServoBrief[] servoList = action.ServoList;
                // Each board action becomes a ServoAction whose key is built from the board's
                // action ID.
                ServoAction servoAction = new ServoAction();
                servoAction.ID = new ModelKey(action.ActionID );
                servoAction.Caption = action.ActionCaption;
                servoAction.Steps = new ServoStep[action.StepCount];
                for (int i = 0; i < servoAction.Steps.Length; i++)
                {
                    // The board stores a step interval in units of ten. The editor keeps ten times
                    // that value, so a board interval of 25 becomes 250 here. The loop assumes
                    // ServoList holds at least StepCount entries.
                    // The angle comes in the board's unit, the view's (an ADC-unit step as ADC
                    // counts), and is read as ExecuteAction's angle is made, the other way round.
                    servoAction.Steps[i] = new ServoStep(servoList[i].ServoID >> 4, servoList[i].ServoID & 0x0F, 0, servoList[i].Interval * 10, IsAngleUnitDegree);
                    servoAction.Steps[i].ServoRealDegree = servoList[i].Degree;

                    // 添加舵机ID
                    if (!_servoModel.Exist(servoList[i].ServoID))
                    {
                        Servo servo = new Servo(servoList[i].ServoID);
                        _servoModel.Add(servo);
                    }
                }
                _actionModel.Add(servoAction);                
            }
            // For a list of three actions, the first call with null sends action 0. Each reply
            // adds its action and sends the next. After the third reply the index is 3, so the
            // lists are refreshed and macros are queried.
            if (_importActionIndex < _importActionList.Length)
            {
                this._afterQueryActionAtImportData = AfterQueryActionAtImportData;
                _servoController.QueryAction(_importActionList[_importActionIndex++].ActionID);
            }
            else
            {
                // 将数据扔到列表中
                _servoListView.SetObjects(_servoModel.Objects);
                // Both lists are refreshed only once, after every action has been read.
                _actionListView.SetObjects(_actionModel.Objects);

                // 进行下一步, 此时舵机和动作已经导入完毕
                this._afterQueryMacroListAtImportData = AfterQueryMacroListAtImportData;
                _servoController.QueryMacroList();

            }

        }
        /// <summary>
        /// 查询到宏动作列表之后的响应
        /// </summary>
        /// <param name="macroList"></param>
        private void AfterQueryMacroListAtImportData(MacroBrief[] macroList)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterQueryMacroListAtImportData(macroList);
                }));
                return;
            }
            this._afterQueryMacroListAtImportData =null ;
            // Kept in a field for the same reason as the action list: each macro reply reads the
            // next ID from it.
            _importMacroList = macroList;
            // As with actions, a null macro list ends the import here; an empty one goes on.
            if(_importMacroList != null)
            {               
                _importMacroIndex = 0;
                // 首次进入，所以发送空的参数
                AfterQueryMacroAtImportData(null);
            }            
        }
        /// <summary>
        /// 查询到单个宏动作之后的响应函数
        /// </summary>
        /// <param name="macro"></param>
        private void AfterQueryMacroAtImportData(Robot.Macro macro) 
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterQueryMacroAtImportData(macro);
                }));
                return;
            }
            this._afterQueryMacroAtImportData = null;

            if (macro != null)
            {
                // 保存动作
                ServoMacro servoMacro = new ServoMacro();
                servoMacro.ID = new ModelKey(macro.MacroID);
                servoMacro.Caption = macro.MacroCaption;
                servoMacro.Commands = new CommandAdapter[macro.CommandList.Length];
                // Every macro read from the board is marked as reserved.
                servoMacro.IsReserved = true;

                // Commands are gathered in a list and replace the preallocated array below, so the
                // array's size only matters until then.
                List<CommandAdapter> commands = new List<CommandAdapter>();

                foreach (CommandBrief cmd in macro.CommandList)
                {
                    // 尝试对指令进行读取
                    CommandAdapter cmdAdapter = new CommandAdapter();
                    // A type value outside the handled cases falls through to default. It
                    // produces an adapter without a command, which DelayLoadMacro drops.
                    ServoCommandType cmdType = (ServoCommandType)cmd.Type;
                    switch (cmdType)
                    {
                        case ServoCommandType.Action:
                            // 跳转动作命令， 此时直接尝试获取
                            ModelKey actionKey = new ModelKey(cmd.CommandID);
                            // If the referenced action was not imported, Command stays unset;
                            // DelayLoadMacro then drops the adapter.
                            if (_actionModel.Exist(actionKey))
                            {
                                cmdAdapter.Command = _actionModel[actionKey];
                            }
                            break;
                        case ServoCommandType.Delay:
                            // 延时舵机
                            cmdAdapter.Command = new ServoDelay(cmd.CommandID);
                            break;
                        case ServoCommandType.Release:
                            // 释放舵机
                            cmdAdapter.Command = new ServoRelease(cmd.CommandID);
                            break;
                        case ServoCommandType.Stop:
                            // 刹舵机
                            cmdAdapter.Command = new ServoStop(cmd.CommandID);
                            break;
                        case ServoCommandType.Macro:
                            // 跳转宏动作， 此时尝试从集合中获取
                            ModelKey macroKey = new ModelKey(cmd.CommandID);
                            if (_macroModel.Exist(macroKey))
                            {
                                cmdAdapter.Command = _macroModel[macroKey];
                            }
                            else
                            {
                                // A macro may refer to one not yet read. Its ID and type are kept
                                // so DelayLoadMacro can resolve it once all macros exist.
                                cmdAdapter.DelayLoadType = ServoCommandType.Macro;
                                cmdAdapter.DelayLoadID = cmd.CommandID;
                            }
                            // The loop count is copied only for macro commands; other command
                            // types keep the adapter's own value.
                            cmdAdapter.LoopTimes = cmd.Loop;
                            break;
                        default:
                            break;
                    }
                    // The ratio is copied for every command, including those left without a
                    // command.
                    cmdAdapter.ProcessRatio = cmd.Ratio;
                    commands.Add(cmdAdapter);
                }
                // Commands keep the board's order, one adapter for each command in the list.
                servoMacro.Commands = commands.ToArray() ;
                _macroModel.Add(servoMacro);
               
              
            }
            if (_importMacroIndex < _importMacroList.Length)
            {
                this._afterQueryMacroAtImportData = AfterQueryMacroAtImportData;
                _servoController.QueryMacro(_importMacroList[_importMacroIndex++].MacroID);
            }
            else
            {
                // 进行延时加载
                DelayLoadMacro();
                // References are resolved before the list is shown, so the list reflects the
                // resolved macros.
                _macroListView.SetObjects(_macroModel.Objects);
                // 进行下一步
                this._afterQueryJoystickTableListAtImportData = AfterQueryJoystickTableListAtImportData;
                // Joystick tables are read only after macros, using the same pattern.
                _servoController.QueryJoystickTableList();

            }
        }

        /// <summary>
        /// 查询到专家模式总控表列表之后的回调函数
        /// </summary>
        private void AfterQueryJoystickTableListAtImportData(JoystickTableBrief[] tableList) 
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterQueryJoystickTableListAtImportData(tableList);
                }));
                return;
            }
            this._afterQueryJoystickTableListAtImportData = null;
            // The table list is kept for the per-table replies, which read the next ID from it.
            _importJoystickTableList = tableList;
            // A null table list ends the import here; an empty one goes on to the servo offsets
            // and the project ID.
            if (_importJoystickTableList != null)
            {
                _importJoystickTableIndex = 0;
                // 首次进入，所以发送空表
                AfterQueryJoystickTableAtImportData(null);
            }
        }

        /// <summary>
        /// 查询出专家模式总控表之后的回调函数
        /// </summary>
        private void AfterQueryJoystickTableAtImportData(JoystickTable table) 
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterQueryJoystickTableAtImportData(table);
                }));
                return;
            }
            this._afterQueryJoystickTableAtImportData = null;
            if (table != null)
            {
                // Tables from the board are added to the model as they arrive, with no conversion.
                _joystickTableModel.Add(table);
            }
            // Same index walk as for actions: the null first call sends table 0, and each reply
            // adds a table and sends the next.
            if (_importJoystickTableIndex < _importJoystickTableList.Length)
            {
                this._afterQueryJoystickTableAtImportData = AfterQueryJoystickTableAtImportData;
                _servoController.QueryJoystickTable(_importJoystickTableList[_importJoystickTableIndex++].TableID);
            }
            else
            {
                // 直接显示出来了
                _joystickTableListView.SetObjects(_joystickTableModel.Objects);
                // 进行下一步
                this._afterQueryServoParameterAtImportData = AfterQueryServoParameterAtImportData;
                // Servo parameters are read after tables, once every servo has been registered
                // from the imported actions.
                _servoController.QueryServoParameter();
            }
        }

        /// <summary>
        /// 在查询到舵机调整曲线之后的逻辑
        /// </summary>
        private void AfterQueryServoParameterAtImportData(ServoParameter[] parameters)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterQueryServoParameterAtImportData(parameters);
                }));
                return;
            }
            this._afterQueryServoParameterAtImportData = null;

            if (parameters != null)
            {
                foreach (ServoParameter param in parameters)
                {
                    // Parameters for servo IDs that no imported action uses are skipped rather
                    // than added.
                    if (_servoModel.Exist(param.ServoID))
                    {
                        _servoModel[param.ServoID].AdjustDegree = param.AdjustedDegree;
                        _servoModel[param.ServoID].Caption = param.ServoCaption;
                    }
                }
                foreach (ServoAction act in _actionModel.Objects)
                {
                    foreach (var step in act.Steps)
                    {
                        // Each step's Degree is shifted by its servo's offset; Degree 0 with an
                        // AdjustDegree of 3 becomes 3. This runs once per import, after all
                        // offsets are set, so every step gets its servo's final value.
                        step.Degree += _servoModel[step.ID].AdjustDegree;
                    }
                }
                _actionListView.SetObjects(_actionModel.Objects);
                // 将舵机纠偏值导入
                _servoListView.SetObjects(_servoModel.Objects);
            }
            // 进行下一步
            this._afterQueryProjectAtImportData = AfterQueryProjectAtImportData;
            // The project ID is queried even when no parameters were returned.
            _servoController.QueryProjectID();
        }
        /// <summary>
        /// 查询到项目ID之后的回调
        /// </summary>
        private void AfterQueryProjectAtImportData(int projectID)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterQueryProjectAtImportData(projectID);
                }));
                return;
            }
            this._afterQueryProjectAtImportData = null;
            // An ID of 0 leaves the project's current ID in place; the success message is shown
            // either way.
            if (projectID != 0)
            {
                this._servoProject.ID = projectID;
            }

            MessageBox.Show(LZ("Prompt.ImportSucess"), LZ("UI.ImportSucess"),
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

    }

  
}
