/*
 * Hosts a servo control panel as a host plugin that talks to other plugins only through
 * EventManager commands. Initialize sets up localization, the data folder and settings file, and
 * the serial client manager, and only then subscribes to events. The Initializing event registers
 * the panel client, a five-series chart group and a binary protocol. Serial commands go to the
 * per-port documents held by the manager, and ClientInvoke creates or reshows one docked
 * ServoPanelView per port. Chart start/stop commands reach that port's view, and protocol dump
 * requests reach a per-port Decoder. ProcessDialog is a progress window whose timer reports a scan
 * error when progress stalls.
 */
#region Using Directives

using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;

using PluginCore;
using PluginCore.Controls;
using PluginCore.Helpers;
using PluginCore.Localization;
using PluginCore.Managers;
using PluginCore.Utilities;

using WeifenLuo.WinFormsUI.Docking;
using BrightJade;
using Jaltavik.Chart;
using JaltaVik.Servo;
using JaltaVik.SerialManager;

#endregion

namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// Serves both as the plugin description read by the host and as the event handler EventManager
    /// calls; the two roles share the manager, chart group name and protocol ID fields set during
    /// initialization.
    /// </summary>
    public class PluginMain : IPlugin, IEventHandler
    {
        #region Private Members
        /// <summary>
        /// Plugin GUID
        /// </summary>
        private String _pluginGuid = "D2B279BE-BBE7-40CA-A91A-C3519FC224C2";
        /// <summary>
        /// Plugin help
        /// </summary>
        private String _pluginHelp = String.Format("file:/{0}/{1}/readme.txt",PathHelper.PluginDir,_pluginName);
        /// <summary>
        /// Plugin desc
        /// </summary>
        private String _pluginDesc = "Examplesoft Servo Panel (Internal Version)";
        /// <summary>
        /// Plugin auth
        /// </summary>
        private String _pluginAuth = "Jane Doe";
        /// <summary>
        /// Plugin name
        /// </summary>
        private static String _pluginName = "ServoPanelInternal";
        /// <summary>
        /// 设置的文件名
        /// </summary>
        private String _settingFilename;
        /// <summary>
        /// 设置
        /// </summary>
        private Settings _settingObject;
        /// <summary>
        /// Filled in InitBasics from the main form's image set.
        /// </summary>
        private Image _pluginImage;
        /// <summary>
        /// 串口管理者
        /// </summary>
        private SerialClientManager<ServoPanelView> _panelViewManager;
        /// <summary>
        /// 图表的名字
        /// </summary>
        private String _chartGroupDataName;

        /// <summary>
        /// 图表的标题
        /// </summary>
        private String _chartGroupDataCaption;

        #region Plugin Basics inherites from IPlugin
        public int Api
        {
            get { return 1; }
        }
        public String Version
        {
            // Read from the executing assembly's version on every call, so it follows the built
            // assembly rather than a stored string.
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        public String Name
        {
            get { return _pluginName; }
        }
        public String Guid
        {
            get { return _pluginGuid; }
        }
        public String Help
        {
            get { return _pluginHelp; }
        }
        public String Author
        {
            get { return _pluginAuth; }
        }
        public String Description
        {
            get { return _pluginDesc; }
        }
        
        /// <summary>
        /// Hidden from property grids; the host gets the object LoadSettings produced, so this is
        /// null until Initialize has run.
        /// </summary>
        [Browsable(false)]
        public Object Settings
        {
            get { return _settingObject; }
        }
        #endregion

        #endregion

        private int[] _allowedBaudList = new int[] { 9600, 19200, 38400, 
                                                     57600, 115200, 250000,
                                                     500000, 1000000 };

        /// <summary>
        /// ID under which the protocol is announced to the serial plugin; ProtocolContentDump
        /// requests carrying any other ID are ignored, so both uses rely on this one value.
        /// </summary>
        private int _protocolRegisterID = 1;
        #region Constructors
        public PluginMain()
        {
           
        }
        #endregion


        #region Plugin Initialization inherites from IPlugin
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Persists the settings object held at shutdown, including changes the host made
            // through the Settings property.
            this.SaveSettings();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            // Order matters: localization comes first so the description and later captions are
            // localized, and InitBasics computes the settings path that LoadSettings reads.
            // Handlers are added last, so no command arrives before the manager exists.
            this.InitLocalization();
            this.InitBasics();
            this.LoadSettings();
            this.AddEventHandlers();
        }
        /// <summary>
        /// 初始化基础
        /// </summary>
        private void InitBasics()
        {
            // Settings live in a per-plugin folder under the host's data directory, created on
            // first run.
            String dataPath = Path.Combine(PathHelper.DataDir, _pluginName);

            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }
            this._pluginImage = PluginBase.MainForm.FindImage("134");
            this._settingFilename = Path.Combine(dataPath, "Settings.fsdb");

            // One manager serves every port; each serial event and panel lookup in this class goes
            // through it by port name.
            this._panelViewManager = new SerialClientManager<ServoPanelView>();

        }
        /// <summary>
        /// 触发命令
        /// </summary>
        private void DispatchCommand(String action, Object data)
        {
            // Every message to the chart and serial plugins is a Command DataEvent whose action
            // string names the target, such as ChartEvent.Register.
            DataEvent de = new DataEvent(EventType.Command, action, data);
            EventManager.DispatchEvent(this, de);
        }
        /// <summary>
        /// 注册事件监听
        /// </summary>
        private void AddEventHandlers()
        {
            // HandleEvent answers these three types: Initializing does the registrations,
            // ApplySettings re-copies settings and Command is routed by action string.
            EventManager.AddEventHandler(this, EventType.Initializing);
            EventManager.AddEventHandler(this, EventType.ApplySettings);
            EventManager.AddEventHandler(this, EventType.Command);
        }
        #endregion

        #region Event Function
        /// <summary>
        /// 收集串口的接收事件
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="data"></param>
        private void OnRx(String portName, Byte[] data)
        {
            // Received bytes carry only the port name; the manager decides which view gets them.
            this._panelViewManager.ProcessRx(portName, data);
        }
        /// <summary>
        /// 收集串口的发送事件
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="data"></param>
        private void OnTx(String clientID, String portName, Byte[] data)
        {
            this._panelViewManager.ProcessTx(clientID, portName, data);
        }
        /// <summary>
        /// 打开串口的响应事件
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="baud"></param>
        private void OnPortOpen(String portName, int baud)
        {
            this._panelViewManager.PortOpen(portName, baud);
            
        }
        /// <summary>
        /// 关闭串口
        /// </summary>
        private void OnPortClose(String portName)
        {
            // The manager is told first, then the view on that port, if a panel was ever opened
            // for it, is switched offline; ports without a panel only reach the manager.
            this._panelViewManager.PortClose(portName);
            // 处理界面
            ServoPanelView client = this._panelViewManager.GetDocument(portName)?.Client;
            if(client != null)
            {
                client.Offline();
            }
        }
        /// <summary>
        /// 串口打开出错
        /// </summary>
        /// <param name="portName"></param>
        private void OnPortError(String portName)
        {
            // Treated like a close: after the manager is told, the view on the port goes offline.
            this._panelViewManager.PortError(portName);
            // 处理界面
            ServoPanelView client = this._panelViewManager.GetDocument(portName)?.Client;
            if (client != null)
            {
                client.Offline();
            }
        }
        #endregion

        #region Initialize
        private void InitLocalization()
        {
            var lv = PluginBase.MainForm.Settings.LocaleVersion;
            // English and Simplified Chinese map to themselves; every other locale falls back to
            // the Korean resources.
            switch (lv)
            {
                case LocaleVersion.en_US:
                    Resources.LocaleHelper.Initialize(LocaleVersion.en_US);
                    break;
                case LocaleVersion.zh_CN:
                    Resources.LocaleHelper.Initialize(LocaleVersion.zh_CN);
                    break;
                default:
                    Resources.LocaleHelper.Initialize(LocaleVersion.ko_KR);
                    break;
            }
            // The hard-coded description only holds until this line replaces it with the localized
            // text.
            this._pluginDesc = Resources.LocaleHelper.GetString("Info.Description"); ;

        }

        /// <summary>
        /// 注册窗体到PanelviewManager用于动态生成界面, 并自动
        /// </summary>
        private void RegisterClient()
        {
            // Runs on Initializing, after Initialize has already set the locale, so the localized
            // panel name is available here.
            SerialClientManager<ServoPanelView>.RegisterClient(Resources.LocaleHelper.GetString("Info.ServoPanelViewInterval"), true);
        }

        #endregion

        #region Settings【Serialize Object】
        private void LoadSettings()
        {
            this._settingObject = new Settings();
            // A missing file and a file that does not yield a Settings object both end with a
            // default object written back to disk, so after this method _settingObject is not
            // null.
            if (!File.Exists(this._settingFilename)) 
            {
                this.InitSettings();
            }
            else 
            {
                // The result is cast with as, so content of another type becomes null and is
                // replaced by the check below.
                object obj = ObjectSerializer.Deserialize(this._settingFilename, _settingObject);
                this._settingObject = obj as Settings;
            }
            if (this._settingObject == null) 
                this.InitSettings();
            // 赋值设置
            this.AssignSettings();
        }
        /// <summary>
        /// Creates a default only when nothing is held, then saves; for a missing file the new
        /// object from LoadSettings is saved as it is.
        /// </summary>
        private void InitSettings()
        {
            if (_settingObject == null)
            {
                _settingObject = new Settings();
            }
            this.SaveSettings();
        }
        private void SaveSettings()
        {
            ObjectSerializer.Serialize(this._settingFilename,this._settingObject);
        }
        /// <summary>
        /// 将settings赋值给静态变量
        /// </summary>
        private void AssignSettings()
        {
            // Settings are copied into static members of ServoPanelView, so they apply to every
            // panel at once; this runs on load and again on each ApplySettings event.
            ServoPanelView.ScanIDMax = this._settingObject.ScanIDMax;
            ServoPanelView.EnableFineAngleAdjustment = this._settingObject.EnableFineAngleAdjustment;
        }
        #endregion

        /// <summary>
        /// 添加应用程序的窗口
        /// </summary>
        /// <param name="data"></param>
        private void ShowServoPanelWindow(SerialClientInvokeData data)
        {
            // Requests whose ID differs from this manager's ID are ignored.
            if (this._panelViewManager.ID == data.ID)
            {
                ShowServoPanelView(data);
            }
        }
        /// <summary>
        /// 打开ServoPanelView 应用程序
        /// </summary>
        private void ShowServoPanelView(SerialClientInvokeData data)
        {
            
            var form = PluginBase.MainForm as Form;
            // Serial commands may arrive off the UI thread; the call is re-posted to the main
            // form's thread and returns at once, and the posted call then takes the else branch.
            if (form.InvokeRequired)
            {
                form.BeginInvoke((MethodInvoker)(() => { this.ShowServoPanelView(data); }));
            }
            else
            {
                // 首先判断波特率是否支持
                bool isBaudSupported = ServoPanelView.AllowedBaudList.Contains(data.CurrentBaud);
                // The check uses the list held by ServoPanelView; an unsupported rate only shows a
                // warning and no panel is made.
                if (isBaudSupported)
                {
                    var document = this._panelViewManager.GetDocument(data.PortName);
                    // At most one panel per port: for a port that already has a document the
                    // window is just shown again.
                    if (document == null)
                    {

                        // The view receives its port, the baud rates offered by the caller and all
                        // toolbar images before it is docked.
                        ServoPanelView client = new ServoPanelView
                        {
                            Dock = DockStyle.Fill,
                            AvailableBaudList = data.AvailableBaudList,
                            PortName = data.PortName,
                            StartImage = PluginBase.MainForm.FindImageEx("503", "play"),
                            StopImage = PluginBase.MainForm.FindImageEx("507", "stop"),
                            OpenProjectImage = PluginBase.MainForm.FindImageEx("214", "openedfolder"),
                            SaveProjectImage = PluginBase.MainForm.FindImageEx("168", "save"),
                            NewProjectImage = PluginBase.MainForm.FindImageEx("275", "documents"),
                            ScanServoImage = PluginBase.MainForm.FindImageEx("464", "radar"),
                            WriteIDImage = PluginBase.MainForm.FindImageEx("537", "writetags"),
                            WriteBaudImage = PluginBase.MainForm.FindImageEx("418", "writebaud"),
                            SetOringinPointImage = PluginBase.MainForm.FindImageEx("95", "anglegrinder"),
                            ControlModeImage = PluginBase.MainForm.FindImageEx("243", "servocontrol"),
                            ReadParametersImage = PluginBase.MainForm.FindImageEx("94", "readbook"),
                            WriteParametersImage = PluginBase.MainForm.FindImageEx("116", "writecd"),
                            FetchValuesImage = PluginBase.MainForm.FindImageEx("67", "right"),
                            RestoreValuesImage = PluginBase.MainForm.FindImageEx("66", "refresh"),
                            ExpandParametersImage = PluginBase.MainForm.FindImageEx("28", "downbutton"),
                            CollapseParametersImage = PluginBase.MainForm.FindImageEx("27", "slideup")

                        };
                        // Points the view produces are forwarded to the chart group registered in
                        // RegisterChart.
                        client.DataPointReceived += new EventHandler<DataEventArgs<SeriesPoint>>(this.Client_DataPointReceived);
                        PluginBase.MainForm.AssignToolbarStyle(client);
                        // The new view starts in the state the port had when the request was made.
                        if (data.IsPortOpen)
                        {
                            client.PortOpen();
                        }
                        else
                        {
                            client.PortClose();
                        }
                        DockContent window = PluginBase.MainForm.CreateCustomDocument(client);
                        window.Text = String.Format("{0}-{1}", data.PortName, Resources.LocaleHelper.GetString("Info.ServoPanelViewInterval"));
                        // The closing handler can veto the close; otherwise it tells the chart
                        // that the device on this port is gone.
                        window.FormClosing += new FormClosingEventHandler(this.OnServoPanelViewClosing);
                        document = new SerialClientDocument<ServoPanelView>(data.PortName, window, client);
                        // Only after this line can GetDocument find the port, which the close,
                        // error, chart and Rx paths depend on.
                        this._panelViewManager.AddClientDocument(document, false);

                        // Uses the group name set by RegisterChart during Initializing, paired
                        // with this port.
                        this.DispatchCommand("ChartEvent.DeviceReady", new ChartCommandHeader(this._chartGroupDataName, data.PortName));
                    }
                    else
                    {
                        document.Window.Show();
                    }
                }
                else
                {
                    MessageBox.Show(Resources.LocaleHelper.GetString("Prompt.UnsupportedBaud"), Resources.LocaleHelper.GetString("UI.UnsupportedBaud"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }



            }
        }

        private void Client_DataPointReceived(object sender, DataEventArgs<SeriesPoint> e)
        {
            // Each point is tagged with this plugin's chart group name so the chart plugin can
            // route it to the series registered in RegisterChart.
            SinglePointData spd = new SinglePointData
            {
                ChartName = this._chartGroupDataName,
                Point = e.Data
            };
            this.DispatchCommand("ChartEvent.SinglePoint", spd);
        }
        // 增加关闭的响应函数
        private void OnServoPanelViewClosing(object sender, FormClosingEventArgs e)
        {
            DockContent document = sender as DockContent;
            // The view is found from its docked window through the manager.
            ServoPanelView client = this._panelViewManager.GetClient(document);
            // If saving a modified project is cancelled, the window stays open and DeviceClosed is
            // not sent.
            if (client.SaveModifiedProject() == DialogResult.Cancel)
                e.Cancel = true;
            else 
                this.DispatchCommand("ChartEvent.DeviceClosed", new ChartCommandHeader(this._chartGroupDataName, client.PortName));
        }
        #region 注册事件、二进制数据监听
        /// <summary>
        /// 绘图接口:统一功能模块的事件驱动入口. 统一和SerialPlugin的命名习惯
        /// </summary>
        private void RegisterChart()
        {
            ChartGroupData cgd = new ChartGroupData();
            List<ChartSeries> series = new List<ChartSeries>();
            // 配置图表的名称
            this._chartGroupDataName = "UARTServoParameterLineGraphInternal";
            this._chartGroupDataCaption = Resources.LocaleHelper.GetString("UI.ChartCaptionInternal");

            cgd.Name = this._chartGroupDataName;
            cgd.Caption = this._chartGroupDataCaption;
            cgd.Interval = 40; // 刷新数据的间隔为40毫秒


            // Five series follow, in the order voltage, current, power, temperature and angle,
            // each with a unit and a localized caption.
            ChartSeries cs;

            // 电压
            cs = new ChartSeries
            {
                Name = "Voltage",
                Unit = "mv",
                Caption = Resources.LocaleHelper.GetString("UI.Voltage")
            };
            series.Add(cs);

            // 电流
            cs = new ChartSeries
            {
                Name = "Current",
                Unit = "mA",
                Caption = Resources.LocaleHelper.GetString("UI.Current")
            };
            series.Add(cs);

            // 功率
            cs = new ChartSeries
            {
                Name = "Power",
                Unit = "mW",
                Caption = Resources.LocaleHelper.GetString("UI.Power")
            };
            series.Add(cs);
            // 温度
            cs = new ChartSeries
            {
                Name = "Temperature",
                Unit = "°C",
                Caption = Resources.LocaleHelper.GetString("UI.Temperature")
            };
            series.Add(cs);
            // 角度
            cs = new ChartSeries
            {
                Name = "Angle",
                Unit = "°",
                Caption = Resources.LocaleHelper.GetString("UI.Angle")
            };
            series.Add(cs);

            cgd.Series = series;
            // Sent once on Initializing; the chart plugin later refers back to the group only by
            // its name.
            this.DispatchCommand("ChartEvent.Register", cgd);

        }
        /// <summary>
        /// 二进制数据监听
        /// </summary>
        private void RegisterProtocol()
        {
            // Dump requests for data matched to this protocol come back through
            // SerialEvent.ProtocolContentDump with the same ID.
            ProtocolRegisterItem pri = new ProtocolRegisterItem();
            
            pri.Caption = "UART Servo Protocol(Internal Version)";
            pri.ID = this._protocolRegisterID;
            this.DispatchCommand("SerialEvent.ProtocolRegister", pri);
        }
        #endregion
        #region Event Handlers interface inherites from IEventHandler

        private Dictionary<String, Decoder> _decoderMap = new Dictionary<string, Decoder>();
        
        /// <summary>
        /// 处理事件【FD总线】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="priority"></param>
        public void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority)
        {
            // On Initializing the client, chart and protocol are registered in that order;
            // RegisterChart sets the chart group name that later panel and chart commands use.
            switch (e.Type)
            {
                case EventType.Command:
                    this.HandleCommand(sender, e, priority);
                    break;
                case EventType.ApplySettings:
                    this.AssignSettings();
                    break;
                // 如果初始化完成 注册二进制串口的协议解析规则
                case EventType.Initializing:
                    this.RegisterClient();
                    this.RegisterChart();
                    this.RegisterProtocol();
                    break;
                default:
                    break;
            }

        }
        #endregion

        private void HandleCommand(object sender, NotifyEvent e, HandlingPriority priority) 
        {
            var de = (DataEvent)e;
            switch (de.Action)
            {
                // Open carries SerialPortEventArgs, while Close and Error carry just the port name
                // as a string.
                case "SerialEvent.Open":
                    var arg = (SerialPortEventArgs)de.Data;
                    this.OnPortOpen(arg.PortName, arg.Baud);
                    break;
                case "SerialEvent.Close":
                    String pn = (String)de.Data;
                    this.OnPortClose(pn);
                    break;
                case "SerialEvent.Error":
                    String pn2 = (String)de.Data;
                    this.OnPortError(pn2);
                    break;
                case "SerialEvent.Rx":
                    var rxArgs = de.Data as SerialPortEventArgs;
                    this.OnRx(rxArgs.PortName, rxArgs.Data);
                    break;
                case "SerialEvent.Tx":
                    var txArgs = de.Data as SerialClientEventArgs;
                    this.OnTx(txArgs.ClientID, txArgs.PortName, txArgs.Data);
                    break;
                case "SerialEvent.ClientInvoke":
                    var callData = de.Data as SerialClientInvokeData;
                    ShowServoPanelWindow(callData);
                    break;

                #region 绘图
                // 开启绘图
                case "ChartEvent.Start":
                    ChartStartUpData csua = de.Data as ChartStartUpData;
                    // Starts for other chart groups are theirs to answer.
                    if (csua.Name != this._chartGroupDataName) break;

                    SerialClientDocument<ServoPanelView> panelDoc = this._panelViewManager.GetDocument(csua.PortName);
                    // A port with no panel is answered with DeviceClosed, so the chart plugin
                    // learns the device is not available.
                    if (panelDoc == null)
                    {
                        this.DispatchCommand("ChartEvent.DeviceClosed", new ChartCommandHeader(this._chartGroupDataName, csua.PortName));
                    }
                    else
                    {
                        // Recording runs in the view at the interval the chart requested.
                        panelDoc.Client.StartDataRecord(csua.Interval);
                    }
                    break;
                // 停止绘图
                case "ChartEvent.Stop":
                    ChartStartUpData csuo = de.Data as ChartStartUpData;
                    if (csuo.Name != this._chartGroupDataName) break;

                    SerialClientDocument<ServoPanelView> panelDoc2 = this._panelViewManager.GetDocument(csuo.PortName);
                    if (panelDoc2 == null)
                    {
                        this.DispatchCommand("ChartEvent.DeviceClosed", new ChartCommandHeader(this._chartGroupDataName, csuo.PortName));
                    }
                    else
                    {
                        // Stop is routed the same way as Start: no panel means DeviceClosed is
                        // sent back.
                        panelDoc2.Client.StopDataRecord();
                    }
                    break;
                #endregion
                #region 二进制协议解析
                // 处理二进制事件，动态解析 character dump
                case "SerialEvent.ProtocolContentDump":
                    ProtocolBinaryData pbd = de.Data as ProtocolBinaryData;
                    
                    if (pbd.ID == this._protocolRegisterID)
                    {
                        // One Decoder per port, created on first use and kept in the map for the
                        // plugin's lifetime.
                        if (!this._decoderMap.ContainsKey(pbd.PortName))
                        {
                            this._decoderMap.Add(pbd.PortName, new Decoder());
                        }
                        Decoder decoder = this._decoderMap[pbd.PortName];
                        // The buffer is cleared before each dump; the continuation flag and pipe
                        // from the request are passed through to the decoder.
                        decoder.ClearBuffer();
                        String dumpRes = decoder.DumpFromData(pbd.Bytes, pbd.IsContinued, pbd.Pipe);
                        
                        ProtocolDump pd = new ProtocolDump();
                        pd.PortName = pbd.PortName;
                        pd.Dump = dumpRes;
                        
                        // The dump text is returned tagged with the port name it was produced for.
                        this.DispatchCommand("SerialEvent.ProtocolContentDumpResponse", pd);
                    }
                    break;
                    #endregion
                default:
                    break;
            }

        }
    }

    #region 进度条对话框
    /// <summary>
    /// Progress dialog that reports a scan error if progress does not move on within Timeout ms.
    /// </summary>
    internal class ProcessDialog : Form
    {
        /// <summary>
        /// A System.Timers timer raises Elapsed on a pool thread, which is why the handler re-posts
        /// itself to the dialog's thread. AutoReset is left at its default, so the timer repeats
        /// until it is stopped.
        /// </summary>
        private System.Timers.Timer _dataTimer;
        private System.ComponentModel.IContainer components = null;
        private ProgressBar _progressBar;
        private Label _lblPrompt;
        private Label _lblPercentage;
        

        /// <summary>
        /// Values are clamped to 0..100 before display, so 150 shows 100% and -5 shows 0%.
        /// </summary>
        public int Percentage
        {
            get { return this._progressBar.Value; }
            set
            {
                // The timer is stopped before the bar moves and restarted after it, so every step
                // restarts the full timeout: the error comes when progress stalls for Timeout ms.
                this._dataTimer.Stop();
                if (value <= 0) this._progressBar.Value = 0;  // 双保险
                else if (value > 100)
                {
                    this._progressBar.Value = 100;
                }
                else
                {
                    // For 1..100 the bar is set, stepped back by one and set again, so it still
                    // ends at value; for value 1 the middle step is 0, which is within range.
                    this._progressBar.Value = value;
                    this._progressBar.Value = value - 1;  // Hack WinformsUI
                    this._progressBar.Value = value;
                }
                // The label reads the bar's stored value, so it always shows the clamped number.
                this._lblPercentage.Text = String.Format("{0}%", this._progressBar.Value);
                // If the dialog is not hidden or moved on within Timeout ms, the elapsed handler
                // shows the error and raises ScanErrorOccured.
                this._dataTimer.Start();
            }
        }
        public String Prompt
        {
            get { return this._lblPrompt.Text; }
            set { this._lblPrompt.Text = value; }
        }
        /// <summary>
        /// Read once by the constructor to set the timer interval; the initializer runs before the
        /// constructor body, so the 10000 ms default is what the timer gets.
        /// </summary>
        public int Timeout { get; set; } = 10000;
        public ProcessDialog()
        {
            InitializeComponent();
            this._dataTimer = new System.Timers.Timer(this.Timeout); // 默认进度条传输出错的超时时间为10000 ms
            this._dataTimer.Elapsed += new System.Timers.ElapsedEventHandler(this._dataTimer_Elapsed);
            
        }

        /// <summary>
        /// Start arms the timeout without moving the bar. Unless Stop is called, the elapsed
        /// handler reports a scan error Timeout ms after the last step.
        /// </summary>
        public void Start()
        {
            this._dataTimer.Start();
        }
        public void Stop()
        {
            this._dataTimer.Stop();
        }
        public event EventHandler ScanErrorOccured;
        protected virtual void OnScanErrorOccured(object sender, EventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between check and call does not cause a null call.
            var handler = ScanErrorOccured;
            handler?.Invoke(sender, e);
        }
        private void _dataTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke posts the call and returns at once, so the pool thread does not wait
                // for the message box.
                this.BeginInvoke((MethodInvoker)(() => { this._dataTimer_Elapsed(sender, e); }));
            }
            else
            {
                // The timer stops before the modal message box opens, so no further elapsed event
                // can queue a second error while it is shown.
                this._dataTimer.Stop();
                MessageBox.Show("Scanning Error", "Scanning Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Ended by its result as well as hidden, so Mono enables the other windows again.
                DialogResult = DialogResult.Cancel;
                Hide();
                // Subscribers hear of the error after the dialog is hidden, with the dialog itself
                // as sender.
                this.OnScanErrorOccured(this, new EventArgs());
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here; the timer is not part of this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is in pixels at 144 DPI with Dpi scaling. The dialog has no control box and a
        /// fixed border, is centred on its parent and stays out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._lblPrompt = new System.Windows.Forms.Label();
            this._lblPercentage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // _progressBar
            //
            this._progressBar.Location = new System.Drawing.Point(39, 51);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(258, 28);
            this._progressBar.TabIndex = 1;
            //
            // _lblPrompt
            //
            this._lblPrompt.AutoSize = true;
            this._lblPrompt.Location = new System.Drawing.Point(22, 14);
            this._lblPrompt.Name = "_lblPrompt";
            this._lblPrompt.Size = new System.Drawing.Size(56, 18);
            this._lblPrompt.TabIndex = 2;
            this._lblPrompt.Text = "prompt";
            //
            // _lblPercentage
            //
            this._lblPercentage.AutoSize = true;
            this._lblPercentage.Location = new System.Drawing.Point(303, 56);
            this._lblPercentage.Name = "_lblPercentage";
            this._lblPercentage.Size = new System.Drawing.Size(22, 18);
            this._lblPercentage.TabIndex = 3;
            this._lblPercentage.Text = "%";
            //
            // ProcessDialog 【use dpi to close scaling】
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(354, 144);
            this.ControlBox = false;
            this.Controls.Add(this._lblPercentage);
            this.Controls.Add(this._lblPrompt);
            this.Controls.Add(this._progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProcessDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
    #endregion
}
