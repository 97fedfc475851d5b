/*
 * Sets up the servo manager control and routes traffic between the serial port, a protocol parser,
 * the data models and the servo canvas. The constructor subscribes the parser's typed responses to
 * handlers; apart from the Mode01 status reply, each handler passes the payload to a matching
 * _after…At… callback field if one is set, so a multi-step import, export, scan or parameter
 * operation receives each reply in turn. Received bytes enter through ProcessRx, are queued onto
 * the UI thread and appended to the parser, while bytes sent by the servo controller are
 * republished through DataSent tagged with this client's ID and port. Mode01 replies create or
 * refresh Servo objects under _lock, and model add/remove events keep the canvas and the stream
 * combo in step. Canvas drags are throttled into position commands by a timer, and macro playback
 * drives the servo controller and highlights the running command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Security.Cryptography;
using System.ComponentModel.Design;

using JaltaVik.Robot;
using JaltaVik.SerialManager;
using JaltaVik.ServoManager.Resources;
using BrightIdeasSoftware;
using System.Drawing;
using JaltaVik.Robot.Protocol.New;
using JaltaVik.Robot.Protocol;
using BrightJade;

namespace JaltaVik.ServoManager
{
    /// <summary>
    /// 进行舵机库的管理。<br />
    /// 本窗体作用为：舵机管理.<br />
    /// </summary>
    public partial class ServoManagerView : UserControl, ISerialClient
    {
        /// <summary>
        /// Fixed RGB cell colors, one each for the button press, long press and release macro
        /// cases.
        /// </summary>
        Color _buttonPressCellColor = Color.FromArgb(0x97, 0xD5, 0xF6);
        Color _buttonLongPressCellColor = Color.FromArgb(0x98, 0xCA, 0x8A);
        Color _buttonUpCellColor = Color.FromArgb(0xFE, 0xD7, 0x9D);

        /// <summary>
        /// Guards _servoModel and _servoBuffer: the Mode01 handler changes them under it, and
        /// RollbackToogleStatus iterates the servo list under it.
        /// </summary>
        object _lock = new object();
        //数据模型区
        /// <summary>
        /// 数据分析器
        /// </summary>
        DataParser _dataParser = new DataParser();
        //ServoModel
        /// <summary>
        /// 舵机模型
        /// </summary>
        ServoModel _servoModel = new ServoModel();
        //位置模型
        /// <summary>
        /// 位置模型
        /// </summary>
        PositionModel _positionModel = new PositionModel();
        //动作模型
        /// <summary>
        /// 动作模型
        /// </summary>
        ActionModel _actionModel = new ActionModel();
        /// <summary>
        /// 宏模型
        /// </summary>
        MacroModel _macroModel = new MacroModel();
        /// <summary>
        /// 命令模型(检测损坏的情况用)
        /// </summary>
        CommandModel _commandModel = new CommandModel();
        /// <summary>
        /// 摇杆模型
        /// </summary>
        JoystickTableModel _joystickTableModel = new JoystickTableModel();
        /// <summary>
        /// 按键动作模型
        /// </summary>
        ButtonMacroMappingModel _buttonMacroMappingModel = new ButtonMacroMappingModel();

        //控制区
        //舵机通道控制部分
        /// <summary>
        /// 舵机控制器
        /// </summary>
        ServoController _servoController = new ServoController();
        /// <summary>
        /// 宏指令控制器
        /// </summary>
        MacroController _macroController = new MacroController();

        ServoProject _servoProject = new ServoProject();


        #region 数据列表部分
        /// <summary>
        /// 上次获取位置是角度单位还是Raw单位(决定界面显示)
        /// </summary>
        bool _isAngleUnitDegree = true;
        /// <summary>
        /// 上次实时控制拖拽的时间
        /// </summary>
        DateTime _lastRealTime = DateTime.Now;
        /// <summary>
        /// 舵机管理的选择序号
        /// </summary>
        List<int> _servoSelectionList = new List<int>();
        #endregion
        #region 舵机扫描部分
        /// <summary>
        /// 当前的扫描的ServoID
        /// </summary>
        byte _scanServoID = 0xff;
        /// <summary>
        /// 第一次是否扫描
        /// </summary>
        bool _firstTimeScan = true;
        //设定舵机的ServoID
        /// <summary>
        /// 设置的舵机ID
        /// </summary>
        byte _setServoID = 0xff;
       
        #endregion
        #region 数据MODEL的角度单位部分
        /// <summary>
        /// 设置角度单位为degree(Degree/Raw)
        /// </summary>
        bool _setAngleUnitIsDegree = true;
        #endregion
        /// <summary>
        /// Order matters here: text is localized first, then model, canvas, parser and controller
        /// events are subscribed, then ObjectListView getters and putters are installed.
        /// _servoBuffer is created before the list update timer starts, and it must exist before
        /// any Mode01 reply is handled, because that handler adds servos to it.
        /// </summary>
        public ServoManagerView()
        {
            InitializeComponent();
            //多语言动态加载
            Locale();
            // Adding or removing a servo in the model is mirrored on the canvas and rebuilds the
            // stream selection combo.
            _servoModel.ObjectAdded += new EventHandler<DataEventArgs<Servo>>(_servoModel_ObjectAdded);
            _servoModel.ObjectRemoved += new EventHandler<DataEventArgs<byte>>(_servoModel_ObjectRemoved);

            // Canvas events cover hold-on clicks, angle drags and their end, pad selection and
            // property edits.
            _servoCanvas.ServoHoldOnChanged += new EventHandler<DataEventArgs<byte>>(_servoCanvas_ServoHoldOnChanged);
            _servoCanvas.ServoAngleChanged += new EventHandler<DataEventArgs<byte>>(_servoCanvas_ServoAngleChanged);
            _servoCanvas.ServoAngleChangeFinished += new EventHandler(_servoCanvas_ServoAngleChangeFinished);
            _servoCanvas.PadSelected += new EventHandler<DataEventArgs<byte[]>>(_servoCanvas_PadSelected);
            _servoCanvas.PropertyChanged += new EventHandler<EventArgs>(_servoCanvas_PropertyChanged);

            //舵机控制区
            _servoListContextMenu.ImageScalingSize = new Size(16, 16);
            // Every context menu uses 16x16 icons.
            _positionListContextMenu.ImageScalingSize = new Size(16, 16);
            _actionListContextMenu.ImageScalingSize = new Size(16, 16);
            _macroListContextMenu.ImageScalingSize = new Size(16, 16);
            _commandListContextMenu.ImageScalingSize = new Size(16, 16);
            //事件绑定
            HandleDestroyed += new EventHandler(OnHandleDestroyed);
            //数据解析器事件绑定
            _dataParser.Mode01Responsed += new EventHandler<DataEventArgs<Mode01Response>>(_dataParser_Mode01Responsed);
            _dataParser.TransmissionModeSettingResponsed += new EventHandler<DataEventArgs<TransmissionModeSettingResponse>>(_dataParser_TransmissionModeSettingResponsed);
            _dataParser.ClearAllDataResponsed += new EventHandler<DataEventArgs<ClearAllDataResponse>>(_dataParser_ClearAllDataResponsed);
            _dataParser.QueryMemorySizeResponsed += new EventHandler<DataEventArgs<QueryMemorySizeResponse>>(_dataParser_QueryMemorySizeResponsed);
            _dataParser.AddJoystickTableResponsed += new EventHandler<DataEventArgs<AddJoystickTableResponse>>(_dataParser_AddJoystickTableResponsed);
            _dataParser.AddMacroResponsed += new EventHandler<DataEventArgs<AddMacroResponse>>(_dataParser_AddMacroResponsed);
            _dataParser.AddActionResponsed += new EventHandler<DataEventArgs<AddActionResponse>>(_dataParser_AddActionResponsed);
            _dataParser.QueryActionListResponsed += new EventHandler<DataEventArgs<QueryActionListResponse>>(_dataParser_QueryActionListResponsed);
            _dataParser.QueryActionResponsed += new EventHandler<DataEventArgs<QueryActionResponse>>(_dataParser_QueryActionResponsed);
            _dataParser.QueryMacroListResponsed += new EventHandler<DataEventArgs<QueryMacroListResponse>>(_dataParser_QueryMacroListResponsed);
            _dataParser.QueryMacroResponsed += new EventHandler<DataEventArgs<QueryMacroResponse>>(_dataParser_QueryMacroResponsed);
            _dataParser.QueryJoystickTableListResponsed += new EventHandler<DataEventArgs<QueryJoystickTableListResponse>>(_dataParser_QueryJoystickTableListResponsed);
            _dataParser.QueryJoystickTableResponsed += new EventHandler<DataEventArgs<QueryJoystickTableResponse>>(_dataParser_QueryJoystickTableResponsed);
            _dataParser.QueryServoParameterResponsed += new EventHandler<DataEventArgs<QueryServoParameterResponse>>(_dataParser_QueryServoParameterResponsed);
            _dataParser.AddServoParameterResponsed += new EventHandler<DataEventArgs<AddServoParameterResponse>>(_dataParser_AddServoParameterResponsed);
            _dataParser.WriteProjectIDResponsed += new EventHandler<DataEventArgs<WriteProjectIDResponse>>(_dataParser_WriteProjectIDResponsed);
            _dataParser.QueryProjectIDResponsed += new EventHandler<DataEventArgs<QueryProjectIDResponse>>(_dataParser_QueryProjectIDResponsed);
            _dataParser.QueryServoListResponsed += new EventHandler<DataEventArgs<QueryServoListResponse>>(_dataParser_QueryServoListResponsed);
            _dataParser.QueryServoResponsed += new EventHandler<DataEventArgs<QueryServoResponse>>(_dataParser_QueryServoResponsed);
            _dataParser.SetServoParameterResponsed += new EventHandler<DataEventArgs<SetServoParameterResponse>>(_dataParser_SetServoParameterResponsed);
            _dataParser.SetAngleUnitResponsed += new EventHandler<DataEventArgs<SetAngleUnitResponse>>(_dataParser_SetAngleUnitResponsed);
            

            // Every action the servo controller sends is followed by ScanServos(0xff).
            _servoController.ActionSent += new EventHandler(_servoController_ActionSent);
            _servoController.DataSent += new EventHandler<BrightJade.Serial.SerialDataEventArgs>(_servoController_DataSent);

            // The macro controller can raise these events off the UI thread, so both handlers
            // re-post themselves with BeginInvoke.
            _macroController.ActionSent += new EventHandler<ServoActionEventArgs>(_macroController_ActionSent);
            _macroController.MacroEnd += new EventHandler(_macroController_MacroEnd);

            #region 自定义绘图
            // Chooses the dot image from IsOnline alone: the "Offline" image when false and the
            // "Online" image when true.
            _colIsOnline.ImageGetter = delegate(object rowObject)
            {
                IServo servo = rowObject as IServo;
                return !servo.IsOnline ? _imageDotList.Images["Offline"] : _imageDotList.Images["Online"];
            };
            // An offline servo always shows the "ToggleNone" image whatever its hold flag; an
            // online one shows On or Off by HoldOnFlag.
            _colToggleHold.ImageGetter = delegate(object rowObject)
            {
                IServo servo = rowObject as IServo;
                if (servo.IsOnline)
                {
                    if (servo.HoldOnFlag)
                    {
                        return _imageToggleList.Images["ToggleOn"];
                    }
                    return _imageToggleList.Images["ToggleOff"];
                }
                return _imageToggleList.Images["ToggleNone"];
            };
            #endregion
            #region 自定义列对象绘图
            // Shows the caption of the mapped macro. When the stored key is not found by
            // ExistExcludeOrder, the getter writes 0 back into the row and shows the unset text.
            // Example: ButtonPressMacro is 5 and macro 5 has been deleted, so the next draw sets
            // it to 0, and the mapping stays cleared from then on.
            _colButtonPressMacro.AspectGetter = delegate(object rowObject)
            {
                ButtonMacroMapping b = rowObject as ButtonMacroMapping;
                ModelKey key = new ModelKey(b.ButtonPressMacro);
                if (_macroModel.ExistExcludeOrder(key))
                {
                    return _macroModel[key].Caption;
                }
                else
                {
                    b.ButtonPressMacro = 0;
                    return this.LZ("UI.Unset");
                }
            };
            // The edited value is unboxed straight to int, so the cell editor must hand back a
            // boxed int macro key; any other type throws InvalidCastException.
            _colButtonPressMacro.AspectPutter = delegate(object rowObject, object newValue)
            {
                ButtonMacroMapping b = rowObject as ButtonMacroMapping;
                b.ButtonPressMacro = (int)newValue;
                
            };

            // Same check-and-reset rule as the press column, applied to ButtonLongPressMacro.
            _colButtonLongPressMacro.AspectGetter = delegate(object rowObject)
            {
                ButtonMacroMapping b = rowObject as ButtonMacroMapping;
                ModelKey key = new ModelKey(b.ButtonLongPressMacro);
                if (_macroModel.ExistExcludeOrder(key))
                {
                    return _macroModel[key].Caption;
                }
                else
                {
                    b.ButtonLongPressMacro = 0;
                    return this.LZ("UI.Unset");
                }
            };
            _colButtonLongPressMacro.AspectPutter = delegate(object rowObject, object newValue)
            {
                ButtonMacroMapping b = rowObject as ButtonMacroMapping;
                b.ButtonLongPressMacro = (int)newValue;

            };
            // Same check-and-reset rule, applied to ButtonUpMacro.
            _colButtonUpMacro.AspectGetter = delegate(object rowObject)
            {
                ButtonMacroMapping b = rowObject as ButtonMacroMapping;
                ModelKey key = new ModelKey(b.ButtonUpMacro);
                if (_macroModel.ExistExcludeOrder(key))
                {
                    return _macroModel[key].Caption;
                }
                else
                {
                    b.ButtonUpMacro = 0;
                    return this.LZ("UI.Unset");
                }
            };
            _colButtonUpMacro.AspectPutter = delegate(object rowObject, object newValue)
            {
                ButtonMacroMapping b = rowObject as ButtonMacroMapping;
                b.ButtonUpMacro = (int)newValue;

            };
            #endregion



            _servoBuffer = new List<IServo>();
            // The timer is stopped again in OnHandleDestroyed.
            _servoListUpdateTimer.Start();
        }

        /// <summary>
        /// 设置layout文件路径
        /// </summary>
        /// <param name="dataPath">App_Data路径</param>
        public void SetLayoutFiles(string dataPath)
        {
            // Walks layout indexes 0 to 10 (eleven in all). A missing layoutN.pjlyot is written
            // from the LayoutFileN resource, and a file that already exists is left untouched. A
            // menu entry is added when the file exists or its resource was found. An index with
            // neither a file nor a resource gets no entry.
            _dataPath = dataPath;
            for (int i = 0; i <= 10; i++)
            {
                //把layout复制一份
                bool b = true;
                string dest = Path.Combine(dataPath, string.Format("layout{0}.pjlyot", i));
                if (!File.Exists(dest))
                {
                    // ResourceManager.GetString returns null when no resource of that name exists,
                    // which is what clears b below.
                    string text = Resource.ResourceManager.GetString(string.Format("LayoutFile{0}", i));
                    if (text != null)
                    {
                        File.WriteAllText(dest, text);
                    }
                    else
                    {
                        b = false;
                    }

                }
                //如果存在就加载进去
                if (b)
                {

                    // Uses the per-index caption if it is non-empty; otherwise the generic caption
                    // plus the index, e.g. the generic text followed by " 3" for index 3.
                    string s = LZ(string.Format("UI.LayoutFile{0}", i));
                    s = string.IsNullOrEmpty(s) ? LZ("UI.LayoutFile") + string.Format(" {0}", i) : s;
                    ToolStripMenuItem item = new ToolStripMenuItem(s, null, ReadLayoutFromFile);
                    // The index travels in Tag, so the shared ReadLayoutFromFile click handler can
                    // tell which layout was chosen.
                    item.Tag = i;
                    _btnServoPadLayout.DropDownItems.Add(item);
                }


            }
        }

        void _dataParser_QueryProjectIDResponsed(object sender, DataEventArgs<QueryProjectIDResponse> e)
        {
            // These one-shot callbacks are set by an ongoing import or export step; when none is
            // pending, the reply is dropped.
            if (this._afterQueryProjectAtImportData != null)
            {
                this._afterQueryProjectAtImportData(e.Data.ProjectID);
            }
        }

        void _dataParser_WriteProjectIDResponsed(object sender, DataEventArgs<WriteProjectIDResponse> e)
        {
            if (this._afterWriteProjectAtExportData != null)
            {
                this._afterWriteProjectAtExportData(e.Data.Result);
            }
        }

        void _servoCanvas_ServoHoldOnChanged(object sender, DataEventArgs<byte> e)
        {
            byte SID = e.Data;
            // The toggle is acted on only for a servo that is known to the model and online;
            // clicks on unknown or offline pads are ignored.
            if (_servoModel.Exist(SID))
            {
                Servo servo = _servoModel[SID];
                //如果舵机在线上
                if (servo.IsOnline == true)
                {
                    HoldOnTrigger(servo);
                }
            }
        }

        void _servoController_ActionSent(object sender, EventArgs e)
        {
            // Rescans after every action the servo controller reports as sent.
            ScanServos(0xff);
        }



        /// <summary>
        /// 舵机角度拖拽结束.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        void _servoCanvas_ServoAngleChangeFinished(object sender, EventArgs e)
        {
            //停止旋转
            this._realTimeServoTimer.Enabled = false;
            //判断是不是最后的实时位置
            if (_realTimePosition != null)
            {
                // The drag timer was just disabled, so the last buffered drag position is sent
                // here instead of being lost.
                GotoPosition(_realTimePosition);
            }
        }
        /// <summary>
        /// 舵机角度拖拽改变.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e.Data： ServoID</param>
        void _servoCanvas_ServoAngleChanged(object sender, DataEventArgs<byte> e)
        {
            // Throttles drag events: a slow event sends its position at once, while fast ones keep
            // only the newest position and leave it to _realTimeServoTimer or the drag-end handler
            // to send.
            byte SID = e.Data;
            if (_servoModel.Exist(SID))
            {
                Servo servo = _servoModel[SID];
                //如果舵机在线上
                if (servo.IsOnline == true)
                {
                    //计算舵机旋转的角度
                    //先停止实时任务..
                    this._realTimeServoTimer.Enabled = false;
                    // The gap since the previous drag event, whichever servo it concerned.
                    TimeSpan delta = DateTime.Now.Subtract(_lastRealTime);
                    _realTimePosition = _servoCanvas.GetPosition(e.Data);
                    //如果时间间隔大于40ms则断定为停顿
                    if (delta.TotalMilliseconds > 40)
                    {
                        // Example: events 100 ms apart each send at once. Events 10 ms apart each
                        // replace _realTimePosition, and turning the timer off and on again
                        // restarts its interval, so only the newest position is sent, when the
                        // drag pauses or ends.
                        GotoPosition(_realTimePosition);
                        // Cleared so that neither the timer tick nor the drag-end handler sends
                        // the same position a second time.
                        _realTimePosition = null;
                    }
                    else//否则进行实时刷新
                    {
                        //如果在实时刷新期间舵机的旋转角度没有变化则直接运行
                        this._realTimeServoTimer.Enabled = true;
                    }
                    //更新上次时间滤波
                    _lastRealTime = DateTime.Now;
                }
            }
        }
        /// <summary>
        /// 实时舵机刷新
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        void _realTimeServoTimer_Tick(object sender, EventArgs e)
        {
            // Used one-shot: the tick disables the timer before sending, and the next fast drag
            // event enables it again.
            _realTimeServoTimer.Enabled = false;
            //判断是不是最后的实时位置
            if (_realTimePosition != null)
            {
                GotoPosition(_realTimePosition);
            }
        }
        public void UpdateJoystickTempleteLib(JoystickTempleteLib lib)
        {
            // A null library is stored, but the combo keeps its old items. Otherwise the items are
            // rebuilt in Templetes order, so a combo index matches a template index.
            _joystickTempleteLib = lib;
            if (_joystickTempleteLib != null)
            {
                if (_cboJoystickTempleteLib.Items.Count > 0)
                {
                    _cboJoystickTempleteLib.Items.Clear();
                }
                foreach (JoystickTemplete template in _joystickTempleteLib.Templetes)
                {
                    _cboJoystickTempleteLib.Items.Add(template.Title);
                }
                if (_cboJoystickTempleteLib.Items.Count > 0)
                {
                    // The first template is selected whenever the library has any templates.
                    _cboJoystickTempleteLib.SelectedIndex = 0;
                }
            }
        }

        void _servoCanvas_PropertyChanged(object sender, EventArgs e)
        {
            // Any canvas property edit redraws the selected rows and marks the project as
            // modified.
            _servoListView.RefreshSelectedObjects();
            IsModified = true;
        }

        void _servoCanvas_PadSelected(object sender, DataEventArgs<byte[]> e)
        {

            // Flags that the list selection about to change came from the canvas.
            _isSelectedFromCanvas = true;
            if (e.Data == null)
            {
                // A null ID array clears the list selection.
                _servoListView.SelectedObject = null;
            }
            else
            {
                List<Servo> list = new List<Servo>();
                foreach (byte SID in e.Data)
                {
                    // Each ID from the canvas is looked up directly in the servo model.
                    list.Add(_servoModel[SID]);
                }
                _servoListView.SelectObjects(list);
            }
            //检查舵机模型
            this.CheckSelectedServoStatus();

        }

        /// <summary>
        /// Rebuilds the stream combo from the model. Distinct Stream numbers are collected, and -1
        /// (all servos) and 0 (selected servos) are added only when at least one servo exists. The
        /// list is then sorted and the combo filled in that order, so a combo index maps to
        /// _servoSelectionList. Example: streams 3, 1, 3 give [-1, 0, 1, 3], shown as All,
        /// Selected, stream 1, stream 3. With no servos, both the list and the combo end up empty.
        /// </summary>
        private void GetServoSelectionList()
        {
            _servoSelectionList.Clear();
            foreach (Servo s in _servoModel.Objects)
            {
                if (!_servoSelectionList.Contains(s.Stream))
                {
                    _servoSelectionList.Add(s.Stream);
                }
            }
            if (_servoSelectionList.Count > 0)
            {
                _servoSelectionList.Add(-1);
                _servoSelectionList.Add(0);
            }
            _servoSelectionList.Sort();
            _cboServoStreamList.Items.Clear();

            foreach (int i in _servoSelectionList)
            {
                if (i == -1)
                {
                    _cboServoStreamList.Items.Add(this.LZ("UI.AllServo"));
                }
                else if (i == 0)
                {
                    _cboServoStreamList.Items.Add(this.LZ("UI.SelectedServo"));
                }
                else
                {
                    _cboServoStreamList.Items.Add(String.Format(this.LZ("UI.StreamFormat"), i));
                }
            }
        }

        void _servoModel_ObjectRemoved(object sender, DataEventArgs<byte> e)
        {
            // The canvas pad goes first, then the stream combo is rebuilt, since the removed servo
            // may have been the last one on its stream.
            _servoCanvas.RemoveServo(e.Data);
            GetServoSelectionList();
        }

        void _servoModel_ObjectAdded(object sender, DataEventArgs<Servo> e)
        {
            // A servo added while the view counts in ADC (read back, added by hand, first
            // reported) reads its angles in ADC too, as a scanned one does.
            e.Data.IsAngleUnitDegree = this.IsAngleUnitDegree;
            // The unit is set before the servo reaches the canvas, so its pad is drawn in the
            // current unit.
            _servoCanvas.AddServo(e.Data);
            GetServoSelectionList();
        }

        void _dataParser_AddServoParameterResponsed(object sender, DataEventArgs<AddServoParameterResponse> e)
        {
            if (this._afterAddServoParameterAtExportData != null)
            {
                this._afterAddServoParameterAtExportData(e.Data.Result);
            }
        }

        void _dataParser_QueryServoParameterResponsed(object sender, DataEventArgs<QueryServoParameterResponse> e)
        {
            // Import steps receive whole lists (parameters, tables, macros, actions) through these
            // callbacks and decide the next query.
            if (this._afterQueryServoParameterAtImportData != null)
            {
                this._afterQueryServoParameterAtImportData(e.Data.ParameterList);
            }
        }

        void _dataParser_QueryJoystickTableResponsed(object sender, DataEventArgs<QueryJoystickTableResponse> e)
        {
            if (this._afterQueryJoystickTableAtImportData != null)
            {
                this._afterQueryJoystickTableAtImportData(e.Data.Table);
            }
        }

        void _dataParser_QueryJoystickTableListResponsed(object sender, DataEventArgs<QueryJoystickTableListResponse> e)
        {
            if (this._afterQueryJoystickTableListAtImportData != null)
            {
                this._afterQueryJoystickTableListAtImportData(e.Data.TableList);
            }
        }

        void _dataParser_QueryMacroResponsed(object sender, DataEventArgs<QueryMacroResponse> e)
        {
            if (this._afterQueryMacroAtImportData != null)
            {
                this._afterQueryMacroAtImportData(e.Data.Macro);
            }
        }

        void _dataParser_QueryMacroListResponsed(object sender, DataEventArgs<QueryMacroListResponse> e)
        {
            if (this._afterQueryMacroListAtImportData != null)
            {
                this._afterQueryMacroListAtImportData(e.Data.MacroList);
            }
        }

        void _dataParser_QueryActionResponsed(object sender, DataEventArgs<QueryActionResponse> e)
        {
            if (this._afterQueryActionAtImportData != null)
            {
                this._afterQueryActionAtImportData(e.Data.Action);
            }
        }

        void _dataParser_QueryActionListResponsed(object sender, DataEventArgs<QueryActionListResponse> e)
        {
            if (this._afterQueryActionListAtImportData != null)
            {
                this._afterQueryActionListAtImportData(e.Data.ActionList);
            }
        }

        void _dataParser_AddActionResponsed(object sender, DataEventArgs<AddActionResponse> e)
        {
            // Export steps receive only the device's Result value for each add or clear command.
            if (this._afterAddActionAtExportData != null)
            {
                this._afterAddActionAtExportData(e.Data.Result);
            }
        }

        void _dataParser_AddMacroResponsed(object sender, DataEventArgs<AddMacroResponse> e)
        {
            if (this._afterAddMacroAtExportData != null)
            {
                this._afterAddMacroAtExportData(e.Data.Result);
            }
        }

        void _dataParser_AddJoystickTableResponsed(object sender, DataEventArgs<AddJoystickTableResponse> e)
        {
            if (this._afterAddJoystickTableAtExportData != null)
            {
                this._afterAddJoystickTableAtExportData(e.Data.Result);
            }
        }

        void _dataParser_ClearAllDataResponsed(object sender, DataEventArgs<ClearAllDataResponse> e)
        {
            if (this._afterClearAllDataAtExportData != null)
            {
                this._afterClearAllDataAtExportData(e.Data.Result);
            }
        }

        void _dataParser_TransmissionModeSettingResponsed(object sender, DataEventArgs<TransmissionModeSettingResponse> e)
        {
            // Any Result other than 1 leaves the view in the old transmission mode.
            _isNewTransmissionMode = e.Data.Result == 1 ? true : false;

            //检测新型传输模式
            if (this._afterTransmissionModeSettingAtExportData != null)
            {
                // The same Result goes to all five pending callbacks (export, import, scan, servo
                // parameter and angle unit), so each operation waiting on the mode switch can
                // continue.
                this._afterTransmissionModeSettingAtExportData(e.Data.Result);
            }
            if (this._afterTransmissionModeSettingAtImportData != null)
            {
                this._afterTransmissionModeSettingAtImportData(e.Data.Result);
            }
            if (this._afterTransmissionModeSettingAtScanServo != null)
            {
                this._afterTransmissionModeSettingAtScanServo(e.Data.Result);
            }
            if (this._afterTransmissionModeSettingAtSetServoParameter != null)
            {
                this._afterTransmissionModeSettingAtSetServoParameter(e.Data.Result);
            }
            if (this._afterTransmissionModeSettingAtSetAngleUnit != null)
            {
                this._afterTransmissionModeSettingAtSetAngleUnit(e.Data.Result);
            }

        }

        void _dataParser_QueryMemorySizeResponsed(object sender, DataEventArgs<QueryMemorySizeResponse> e)
        {
            if (this._afterQueryMemorySizeAtExportData != null)
            {
                // Passes the reported memory size to the export step that asked for it.
                this._afterQueryMemorySizeAtExportData(e.Data.Size);
            }

        }

        void _dataParser_SetServoParameterResponsed(object sender, DataEventArgs<SetServoParameterResponse> e)
        {
            if (_afterSetServoParameterAtSetServoParameter != null)
            {
                // Passes the servo ID and the start and hold-on states reported by the device back
                // to the parameter-setting step.
                _afterSetServoParameterAtSetServoParameter(e.Data.ServoID, e.Data.IsServoStart, e.Data.IsServoHoldOn);
            }
        }

        void _dataParser_SetAngleUnitResponsed(object sender, DataEventArgs<SetAngleUnitResponse> e)
        {
            // The angle unit reply goes to the callback named
            // _afterSetServoParameterAtSetAngleUnit, with the servo ID and the reported unit type.
            if (_afterSetServoParameterAtSetAngleUnit != null)
            {
                _afterSetServoParameterAtSetAngleUnit(e.Data.ServoID, e.Data.UnitType);
            }
        }

        void _dataParser_QueryServoResponsed(object sender, DataEventArgs<QueryServoResponse> e)
        {
            // A scan uses two replies: this one carries Servo objects, and the next handler
            // carries bare ID lists.
            if (_afterQueryServoAtScanServo != null)
            {
                _afterQueryServoAtScanServo(e.Data.ServoList);
            }
        }

        void _dataParser_QueryServoListResponsed(object sender, DataEventArgs<QueryServoListResponse> e)
        {
            if (_afterQueryServoListAtScanServo != null)
            {
                _afterQueryServoListAtScanServo(e.Data.ServoIDList);
            }
        }

        //宏指令控制器事件绑定
        void _macroController_MacroEnd(object sender, EventArgs e)
        {
            // Queued onto the UI thread and then returned, because MacroRunUIState touches
            // controls.
            if (InvokeRequired == true)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    _macroController_MacroEnd(sender, e);
                });
                return;
            }
            MacroRunUIState(false);
        }
        void _macroController_ActionSent(object sender, ServoActionEventArgs e)
        {
            if (InvokeRequired == true)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    _macroController_ActionSent(sender, e);
                });
                return;
            }
            // Release and Stop both call SetServoParameter with 255; they differ only in the third
            // argument, false for Release and true for Stop.
            if (e.CommandType == ServoCommandType.Action)//执行动作
            {
                _servoController.ExecuteAction(e.Action, _servoModel.Objects);
            }
            else if (e.CommandType == ServoCommandType.Release)
            {
                _servoController.SetServoParameter(255, false, false);
            }
            else if (e.CommandType == ServoCommandType.Stop)
            {
                _servoController.SetServoParameter(255, false, true);
            }

            // Depth 0 is a command from the top-level list. If it is a macro, it is remembered so
            // that its depth-1 steps can keep it highlighted.
            if (e.MacroDepth == 0)
            {
                if (e.Adapter.CommandType == ServoCommandType.Macro)
                {
                    _submacro = e.Adapter;
                }
                else
                {
                    _submacro = null;
                }
                HighlightSelectedCommand(e.Adapter);
            }
            else if (e.MacroDepth == 1)
            {
                if (_submacro != null)
                {
                    HighlightSelectedCommand(_submacro);
                }
                _subcommandListView.SelectedObject = e.Adapter;
                _subcommandListView.EnsureModelVisible(e.Adapter);
            }
        }
        void HighlightSelectedCommand(CommandAdapter adapter)
        {
            // Selects the command, scrolls it into view and redraws its row.
            this._commandListView.SelectedObject = adapter;
            this._commandListView.EnsureModelVisible(adapter);
            this._commandListView.UpdateObject(adapter);
        }
        #region 串口协议实现
        /// <summary>
        /// 返回Serial协议的ID，该ID用于区分不同的协议上.
        /// </summary>
        public string ID { get { return "2FCD0028-D063-46E1-BEB5-0306F7A24480"; } }

        /// <summary>
        /// 当前的串口名称
        /// </summary>
        public string PortName { get; set; }
        /// <summary>
        /// 当前的波特率
        /// </summary>
        public int Baud { get; set; }
        /// <summary>
        /// 是否是空设备
        /// </summary>
        public bool IsNullDevice
        {
            get
            {
                // A port name that does not start with COM, in any letter case, counts as a null
                // device: "com3" is a real device, while "Loopback" is not.
                return !PortName.ToUpper().StartsWith("COM");
            }
        }
        /// <summary>
        /// 当数据被发送之后.
        /// </summary>
        public event EventHandler<SerialClientEventArgs> DataSent;
        /// <summary>
        /// 客户端申请打开Port
        /// </summary>
        public event EventHandler<SerialPortEventArgs> OpenPortRequested;
        /// <summary>
        /// 客户端申请关闭Port.
        /// </summary>
        public event EventHandler<SerialPortEventArgs> ClosePortRequested;
        /// <summary>
        /// 客户端强制关闭Port.
        /// </summary>
        public event EventHandler<SerialPortEventArgs> ForcedClosePortRequested;
        /// <summary>
        /// 串口客户端打开Port.
        /// </summary>
        public void PortOpen()
        {
            // The board may have been reset while the port was closed, so its transmission mode is
            // set again before the next request.
            _isNewTransmissionMode = false;
            // Start is disabled and Stop and Scan are enabled.
            this.ControlEnabledWithSerial(true);
        }
        /// <summary>
        /// 串口客户端关闭某个Port.
        /// </summary>
        public void PortClose()
        {
            this.ControlEnabledWithSerial(false);
        }
        /// <summary>
        /// 串口出错: 端口已被关闭, 舵机都成为离线状态.
        /// </summary>
        public void PortError()
        {
            this.ControlEnabledWithSerial(false);
            // Unlike PortClose, an error also marks every servo offline, so the next Mode01 reply
            // for a servo is treated as a reconnect.
            this.SetAllServosOffline();
        }
        /// <summary>
        /// 处理串口接受到的数据.
        /// </summary>
        /// <param name="data">Port当前接受到的数据</param>
        public void ProcessRx(byte[] data)
        {
            if (InvokeRequired == true)
            {
                // BeginInvoke queues the calls, so received chunks reach the parser on the UI
                // thread in the order they were posted.
                BeginInvoke((MethodInvoker)delegate
                {
                    ProcessRx(data);
                });
                return;
            }
            //数据接受器
            _dataParser.AppendData(data);
            
        }
        /// <summary>
        /// 处理客户端发送的数据.
        /// </summary>
        /// <param name="data">客户端向当前Port发送的数据</param>
        public void ProcessTx(byte[] data)
        {

        }

        /// <summary>
        /// 客户端申请打开Port时，激发的事件.
        /// </summary>
        /// <param name="e">SerialPortEventArgs.</param>
        protected virtual void OnOpenPortRequested(object sender, SerialPortEventArgs e)
        {

            if (OpenPortRequested != null)
            {
                // Raised only when someone has subscribed.
                OpenPortRequested(sender, e);
            }
        }
        /// <summary>
        /// 客户端申请关闭Port时，激发的事件.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">SerialPortEventArgs</param>
        protected virtual void OnClosePortRequested(object sender, SerialPortEventArgs e)
        {

            if (ClosePortRequested != null)
            {
                ClosePortRequested(sender, e);
            }
        }
        /// <summary>
        /// 客户端强制关闭Port时，激发的事件.
        /// </summary>
        /// <param name="e">SerialPortEventArgs</param>
        protected virtual void OnForcedClosePortRequested(object sender, SerialPortEventArgs e)
        {
            if (ForcedClosePortRequested != null)
            {
                ForcedClosePortRequested(sender, e);
            }
        }

        /// <summary>
        /// 数据发送之后，激发的事件.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected virtual void OnDataSent(object sender, SerialClientEventArgs e)
        {
            if (DataSent != null)
            {
                DataSent(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// 客户端申请指定波特率打开Port时，激发的事件.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">SerialPortEventArgs.</param>
        protected virtual void OnOpenPortWithBaudRequested(object sender, SerialPortEventArgs e)
        {
            if (OpenPortWithBaudRequested != null)
            {
                OpenPortWithBaudRequested(sender, e);
            }
        }
        private void OnHandleDestroyed(object sender, EventArgs e)
        {
            // From here on, ControlEnabledWithSerial leaves the buttons alone.
            _controlDestroyed = true;
            _servoListUpdateTimer.Stop();
        }

        void _servoController_DataSent(object sender, BrightJade.Serial.SerialDataEventArgs e)
        {
            // The controller's raw bytes are republished as this client's data, tagged with ID and
            // the current PortName.
            OnDataSent(this, new SerialClientEventArgs(this.ID, PortName, e.Data));
        }


        void _dataParser_Mode01Responsed(object sender, DataEventArgs<Mode01Response> e)
        {
            // Replies are dropped while _pauseRecieveMode01Request is set; RollbackToogleStatus
            // sets it for the whole of its loop.
            if (_pauseRecieveMode01Request == false)
            {
                //此处需要多线程锁定，因为还要访问_servoModel
                lock (this._lock)
                {
                    Mode01Response response = e.Data;
                    if (_servoModel.Exist(response.ServoID))
                    {
                        Servo servo = _servoModel[response.ServoID];
                        //如果舵机是从离线状态切回到在线状态，则视为新接入的舵机，按键状态恢复成默认值
                        if (servo.IsOnline == false)
                        {
                            // Hold-on and sync revert to the view's defaults each time a servo
                            // goes from offline back to online.
                            servo.IsServoHoldOn = this.IsServoHoldOnDefault;
                            servo.IsServoSyn = this.IsServoSynDefault;
                        }
                        // Must come after the reconnect check above, which reads the old IsOnline.
                        servo.IsOnline = true;
                        //ADC更新一下
                        _servoModel.Update(response.ServoID, response.Degree, response.CurrentADC, response.TemperatureADC, response.Timer, false, false);
                        //该舵机对象是否存在在缓冲池中，如果不存在则添加
                        if (_servoBuffer.Contains(servo) == false)
                        {
                            _servoBuffer.Add(servo);
                        }
                    }
                    else
                    {
                        // A first reply for an unknown ID creates the servo from the reply's
                        // values with default hold-on and sync flags. It is new, so the buffer
                        // cannot hold it yet and no Contains check is needed.
                        Servo servo = new Servo(response.ServoID, response.Degree,
                            response.CurrentADC, response.TemperatureADC, response.Timer);
                        servo.IsServoHoldOn = this.IsServoHoldOnDefault;
                        servo.IsServoSyn = this.IsServoSynDefault;

                        servo.IsOnline = true;
                        _servoModel.Add(servo);
                        //该舵机对象是否存在在缓冲池中，如果不存在则添加
                        _servoBuffer.Add(servo);
                    }
                }


            }
        }

        /// <summary>
        /// 检测串口是否连接
        /// </summary>
        private void ControlEnabledWithSerial(bool isStarted)
        {
            // After the handle is destroyed, the buttons are left alone.
            if (!_controlDestroyed)
            {
                // Start is enabled only while disconnected; Stop and Scan only while connected.
                _btnStart.Enabled = !isStarted;
                _btnStop.Enabled = isStarted;

                _btnScanServos.Enabled = isStarted;
            }
        }

        /// <summary>
        /// 回滚舵机的开启/锁定状态(仅对于在线的舵机)
        /// </summary>
        private void RollbackToogleStatus()
        {
            // 暂停Mode01Request
            _pauseRecieveMode01Request = true;
            //此处需要多线程锁定
            lock (this._lock)
            {
                //回退舵机的锁定与开启状态
                foreach (Servo s in _servoModel.Objects.Where(s => s.RollbackToogleStatus()))//只进行过切换的舵机状态切换
                {
                    // Sends a status command only for servos whose own RollbackToogleStatus
                    // returned true, i.e. the ones it rolled back.
                    _servoController.ServoStatus(s.ID, s.IsServoStart, s.IsServoHoldOn, s.IsServoSyn);//切换状态
                    // The thread waits 20 ms after each command, so rolling back 5 servos blocks
                    // for about 100 ms while _lock is held.
                    Thread.Sleep(20);
                }
            }

            //恢复舵机状态查询
            _pauseRecieveMode01Request = false;
        }

        /// <summary>
        /// 关闭现在的工程，清空所有数据.
        /// </summary>
        private void ClearProject()
        {
            //修改项目名称
            this.ProjectFileName = string.Empty;
            //解锁屏幕
            _servoCanvas.IsLockScreen = false;
            // The toolbar check state is kept in line with the canvas lock flag that was just
            // cleared.
            _btnCanvasLockScreen.Checked = false;
            //手动选择的功能按键Disable
            _btnGotoPositionFromCanvas.Enabled = false;
            // The canvas-driven buttons are disabled, since an empty project has nothing to select
            // or go to.
            _btnSelectFromCanvas.Enabled = false;
            _btnAddPositionFromCanvas.Enabled = false;
            _btnSetStreamSkinColor.Enabled = false;
            //清空所有的数据
            RemoveAllServos();
            // After servos are removed, positions, actions, macros and joystick tables are cleared
            // too.
            RemoveAllPositions();
            RemoveAllActions();
            RemoveAllMacros();
            // Once the model is empty, the rebuild below leaves both the stream list and the combo
            // empty.
            RemoveAllJoystickTables();
            //修改ServoStreamList
            this.GetServoSelectionList();
            //修改状态为False
            this.IsModified = false;


        }


    }
}
