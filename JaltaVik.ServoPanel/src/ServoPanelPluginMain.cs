/*
 * Connects a servo control panel to a host application through its event system. On startup it
 * registers a serial client type, a five-series line chart and a UART servo protocol ID, then
 * reacts to Command events the host broadcasts. Serial open, close, error, receive and transmit
 * events go to a SerialClientManager keyed by port name, which holds one ServoPanelView document
 * per port. A client-invoke event opens or reshows the view for a port after checking its baud
 * against the configured protocol. Settings are loaded during Initialize, pushed into static
 * ServoPanelView members and saved on Dispose.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PluginCore;
using PluginCore.Managers;
using PluginCore.Utilities;
using PluginCore.Helpers;
using JaltaVik.SerialManager;
using JaltaVik.ServoPanel.Resources;
using Jaltavik.Chart;
using JaltaVik.Servo;

namespace JaltaVik.ServoPanel
{
    public class PluginMain : IPlugin , IEventHandler
    {
         /// <summary>
         /// Returned as Name and also used as the folder name under the host data directory that
         /// holds the settings file.
         /// </summary>
         static string _pluginName = "ServoPanel";

         string _pluginGuid = "A49F22AD-85EF-45B3-B273-B2A683282F50";
         string _pluginHelp = "https://wiki.servo-docs.example/uartbasic/uart-servo-software/";
         string _pluginDesc = "JaltaVik Servo Panel";
         string _pluginAuth = "Daniel Moreau";
         // UART协议支持的波特率
         int []  _allowedBaudList = { 9600, 19200, 38400, 57600, 115200, 250000, 500000, 1000000 }; 

        #region Required Properties

        public int Api
        {
            get { return 1; }
        }

        public string Version
        {
            // Reads the version of the assembly running this getter, which is this plugin's
            // assembly.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public string Name
        {
            get { return _pluginName; }
        }


        public string Guid
        {
            get { return _pluginGuid; }
        }

        public string Help
        {
            get { return _pluginHelp; }
        }

        public string Author
        {
            get { return _pluginAuth; }
        }

        public string Description
        {
            get { return _pluginDesc; }
        }

        /// <summary>
        /// Hidden from property grids; returns the instance set by LoadSettings, so it is null
        /// until Initialize has run.
        /// </summary>
        [Browsable(false)]
        public object Settings
        {
            get { return _settingObject; }
        }

        #endregion

        #region Required Methods

        /// <summary>
        /// Creates the plugin's data folder if it is absent, so later serializer writes have a
        /// directory, then sets the settings path and creates the view manager; LoadSettings and
        /// every port handler depend on these being set first.
        /// </summary>
        void InitBasics()
        {
            string appDir = Path.Combine(PathHelper.DataDir, _pluginName);
            if (!Directory.Exists(appDir))
            {
                Directory.CreateDirectory(appDir);
            }
            _pluginImage = PluginBase.MainForm.FindImage("134"); 
            _settingFilename = Path.Combine(appDir, "Settings.fsdb");
            _panelViewManager = new SerialClientManager<ServoPanelView>();
        }


        // 向全局发送消息
        private void DispatchCommand(string action, object data)
        {
            // Every outgoing request in this class, whether serial, chart or protocol, goes out
            // here as a Command-type DataEvent with this plugin as the sender.
            DataEvent de = new DataEvent(EventType.Command, action, data);
            EventManager.DispatchEvent(this, de);
        }

        void AddEventHandlers()
        {
            // Only these three event types are subscribed, and HandleEvent has a case for each of
            // them.
            EventManager.AddEventHandler(this, EventType.Startup);
            EventManager.AddEventHandler(this, EventType.Settings);
            EventManager.AddEventHandler(this, EventType.Command);
        }

        void InitLocalization()
        {
            // 初始化本地化
            switch (PluginBase.MainForm.Settings.LocaleVersion)
            {
                // Only en_US and zh_CN are passed through explicitly; any other host locale falls
                // to the default initialization.
                case Localization.LocaleVersion.en_US:
                    LocaleHelper.Initialize(Localization.LocaleVersion.en_US);
                    break;
                case Localization.LocaleVersion.zh_CN:
                    LocaleHelper.Initialize(Localization.LocaleVersion.zh_CN);
                    break;
                default:
                    LocaleHelper.Initialize();
                    break;
            }

            // Runs after LocaleHelper is initialized, so the hard-coded description is replaced by
            // the localized string.
            _pluginDesc = LocaleHelper.GetString("Info.Description");
        }


        /// <summary>
        /// Starts from a fresh Settings and writes it to disk if the file is missing, otherwise
        /// deserializes the file; a null result leads to InitSettings, which creates defaults and
        /// overwrites the file. AssignSettings runs last on every path.
        /// </summary>
        void LoadSettings()
        {
            _settingObject = new Settings();
            if (!File.Exists(_settingFilename))
            {
                InitSettings();
            }
            else
            {
                object obj = ObjectSerializer.Deserialize(_settingFilename, _settingObject);
                // The as-cast turns a result of any other type into null instead of throwing, and
                // the null check below then falls back to defaults.
                _settingObject = (obj as Settings);
            }

            if (_settingObject == null)
            {
                InitSettings();
            }
            
            AssignSettings();
        }

        // 初始化配置属性
        void InitSettings()
        {
            // Creates defaults only when none exist, so for a missing file the fresh instance made
            // in LoadSettings is saved as it is.
            if (_settingObject == null)
            {
                _settingObject = new Settings();
            }
            SaveSettings();
        }
        // 保存配置
        void SaveSettings()
        {
            // Overwrites the settings file with the current object; called for a missing or
            // unreadable file and from Dispose.
            ObjectSerializer.Serialize(_settingFilename, _settingObject);
        }


        // 将配置属性分派下去
        void AssignSettings()
        {
            // These are static members of ServoPanelView, so every panel shares the same values;
            // the host's Settings event reruns this, so edits apply to open panels as well.
            ServoPanelView.ScanIDMax = _settingObject.ScanIDMax;
            ServoPanelView.EnableFineAngleAdjustment = _settingObject.EnableFineAngleAdjustment;
            ServoPanelView.DefaultProtocolType = _settingObject.DefaultProtocolType;
        }



        // 更新配置
        public void Dispose()
        {
            // Persists settings when the host disposes the plugin, so changes made through the
            // Settings object are kept for the next start.
            SaveSettings();
        }


        /// <summary>
        /// Order matters: localization must be ready before the description is read, InitBasics
        /// sets the path LoadSettings reads, and handlers are added last so Startup never runs
        /// before settings exist.
        /// </summary>
        public void Initialize()
        {
            InitLocalization();
            InitBasics();
            LoadSettings();
            AddEventHandlers();
        }


        // 当前客户端有Rx数据，则通知对其分派
        void OnRx(string portName, byte[] data)
        {
            // Passes the raw bytes unchanged to the manager, keyed by the port they arrived on.
            _panelViewManager.ProcessRx(portName, data);
        }

        // 某个客户端发送数据，通知管理器处理
        void OnTx(string clientID, string portName, byte[] data)
        {
            // The sender's client ID travels with the port name and bytes to the manager.
            _panelViewManager.ProcessTx(clientID,portName, data);
        }


        // 串口被打开

        void OnPortOpen(string portName, int baud)
        {
            _panelViewManager.PortOpen(portName, baud);
        }

        /// <summary>
        /// The manager is told first; then the view for that port, if one exists, is switched
        /// offline, and a port without a panel needs nothing more.
        /// </summary>
        void OnPortClose(string portName)
        {
            _panelViewManager.PortClose(portName);
            var document = _panelViewManager.GetDocument(portName);
            var view = document?.Client;
            if (view == null) return;
            view.Offline();
        }

        /// <summary>
        /// Handled the same way as a close: the port's view, if any, also goes offline.
        /// </summary>
        void OnPortError(string portName)
        {
            _panelViewManager.PortError(portName);
            var document = _panelViewManager.GetDocument(portName);
            var view = document?.Client;
            if (view == null) return;
            view.Offline();
        }

        void RegisterClient()
        {
            // Registers ServoPanelView under its localized display name, which is why this runs on
            // Startup, after localization.
            SerialClientManager<ServoPanelView>.RegisterClient(LocaleHelper.GetString("Info.ServoPanelView"), true);
        }



        void OpenPort(string portName, int baud)
        {
            // Does not open the port itself; it broadcasts a request carrying the port name and
            // baud for the handler that owns the port.
            DispatchCommand("SerialEvent.OpenWithBaudRequest", new SerialPortEventArgs(portName, baud));
        }

        void ForcedClosePort(string portName)
        {
            // Like OpenPort, this only broadcasts a request, here carrying just the port name.
            DispatchCommand("SerialEvent.ForcedCloseRequest", portName);
        }
        void ShowServoPanelWindow(SerialClientInvokeData data)
        {
            // An invoke event whose ID differs from this manager's ID is ignored.
            if (_panelViewManager.ID != data.ID) return;
            ShowServoPanelView(data);
        }




        /// <summary>
        /// Re-posts itself through BeginInvoke when called off the UI thread. On the UI thread it
        /// checks the port speed for the configured protocol, then either builds and docks a new
        /// panel or shows the existing one for that port.
        /// </summary>
        void ShowServoPanelView(SerialClientInvokeData data)
        {

            Form owner = PluginBase.MainForm as Form;
            if (owner.InvokeRequired)
            {
                owner.BeginInvoke(new MethodInvoker(() => ShowServoPanelView(data)));
            }
            else
            {
                bool allowed = false;
                // Example: under UART, a port at 115200 passes only if AllowedBaudList contains
                // 115200; a protocol type with no case here leaves allowed false and shows the
                // warning.
                switch (_settingObject.DefaultProtocolType)
                {
                    case ProtocolType.UART:
                        allowed = ServoPanelView.AllowedBaudList.Contains(data.CurrentBaud);
                        break;
                    case ProtocolType.USB_CAN_A:
                        // The adapter rate enum is cast to int and compared with the port's baud;
                        // on a mismatch a close request and then an open request at the adapter
                        // rate are sent, and the panel is allowed either way.
                        int adapterRate = (int)_settingObject.DefaultAdapterRate;
                        if (adapterRate != data.CurrentBaud)
                        {
                            // 关闭串口
                            ForcedClosePort(data.PortName);
                            // 以指定的波特率打开串口
                            OpenPort(data.PortName, adapterRate);
                        }
                        allowed = true;
                        break;
                }

                if (allowed)
                {
                    // Reuses an existing document for this port instead of creating a second
                    // panel.
                    var document = _panelViewManager.GetDocument(data.PortName);
                    if (document == null)
                    {
                        ServoPanelView view = new ServoPanelView();
                        view.Dock = DockStyle.Fill;

                        view.AvailableBaudList = data.AvailableBaudList; // 串口可以用的波特率        
                        view.PortName = data.PortName; // 串口名称

                        view.StartImage = PluginBase.MainForm.FindImageEx("503", "play"); // 开始调试
                        view.StopImage = PluginBase.MainForm.FindImageEx("507", "stop"); // 停止调试

                        view.OpenProjectImage = PluginBase.MainForm.FindImageEx("214", "openedfolder"); // 打开工程
                        view.SaveProjectImage = PluginBase.MainForm.FindImageEx("168", "save"); // 保存工程
                        view.NewProjectImage = PluginBase.MainForm.FindImageEx("275", "documents"); // 新建工程

                        view.ScanServoImage = PluginBase.MainForm.FindImageEx("464", "radar"); // 舵机扫描
                        view.WriteIDImage = PluginBase.MainForm.FindImageEx("537", "writetags"); // 写舵机ID
                        view.WriteBaudImage = PluginBase.MainForm.FindImageEx("418", "writebaud"); // 写波特率
                        view.SetOringinPointImage = PluginBase.MainForm.FindImageEx("95", "anglegrinder"); // 设置原点

                        view.ControlModeImage = PluginBase.MainForm.FindImageEx("243", "servocontrol"); // 舵机控制模式

                        view.ReadParametersImage = PluginBase.MainForm.FindImageEx("94", "readbook"); // 读取舵机参数
                        view.WriteParametersImage = PluginBase.MainForm.FindImageEx("116", "writecd"); // 写入舵机参数

                        view.FetchValuesImage = PluginBase.MainForm.FindImageEx("67", "right"); // 读取状态
                        view.RestoreValuesImage = PluginBase.MainForm.FindImageEx("66", "refresh"); // 刷新状态

                        view.ExpandParametersImage = PluginBase.MainForm.FindImageEx("28", "downbutton"); // 展开参数
                        view.CollapseParametersImage = PluginBase.MainForm.FindImageEx("27", "slideup"); // 收紧参数

                        // Each data point the view reports is sent on to the chart as a
                        // SinglePoint event.
                        view.DataPointReceived += Client_DataPointReceived;
                        

                        // Toolbar style and the port's open or closed state are applied before the
                        // view is placed in a document, so it starts out matching the port.
                        PluginBase.MainForm.AssignToolbarStyle(view);
                        if (data.IsPortOpen)
                        {
                            view.PortOpen();
                        }
                        else
                        {
                            view.PortClose();
                        }

                        var content = PluginBase.MainForm.CreateCustomDocument(view);
                        // The window title is the port name, a dash and the localized view name,
                        // e.g. "COM3-" followed by that name; closing is hooked so the
                        // unsaved-project prompt can stop it.
                        content.Text = string.Format("{0}-{1}", data.PortName, LocaleHelper.GetString("Info.ServoPanelView"));
                        content.FormClosing += OnServoPanelViewClosing;
                        document = new SerialClientDocument<ServoPanelView>(data.PortName, content, view);
                        // Registering by port name is how later Rx, close, error and chart events
                        // find this view.
                        _panelViewManager.AddClientDocument(document, false);

                        // 通知图表框架
                        DispatchCommand("ChartEvent.DeviceReady", new ChartCommandHeader(_chartGroupDataName, data.PortName));
                    }
                    else
                    {
                        document.Window.Show();
                    }
                }
                else
                {
                    // Reached when a UART baud is outside the allowed list or the protocol type
                    // has no case above.
                    MessageBox.Show(LocaleHelper.GetString("Prompt.UnsupportedBaud"), LocaleHelper.GetString("UI.UnsupportedBaud"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
           
        }


        // Uart舵机的数据事件点到达事件
        private void Client_DataPointReceived(object sender, BrightJade.DataEventArgs<SeriesPoint> e)
        {
            // Tags the point with the chart name registered in RegisterChart so the chart side can
            // route it.
            var data = new SinglePointData()
            {
                ChartName = _chartGroupDataName,
                 Point=e.Data
            };
            DispatchCommand("ChartEvent.SinglePoint", data);
        }

        /// <summary>
        /// Finds the view through its dock content and asks it to save a modified project; Cancel
        /// keeps the window open, and any other answer lets it close and tells the chart the device
        /// is gone.
        /// </summary>
        void OnServoPanelViewClosing(object sender, FormClosingEventArgs e)
        {
            WeifenLuo.WinFormsUI.Docking.DockContent dockContent = sender as WeifenLuo.WinFormsUI.Docking.DockContent;
            ServoPanelView client = _panelViewManager.GetClient(dockContent);
            var dialogResult = client.SaveModifiedProject();
            if (dialogResult == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                // 通知图表框架， 当前客户端关闭
                DispatchCommand("ChartEvent.DeviceClosed", new ChartCommandHeader(_chartGroupDataName, client.PortName));
            }
        }

        #endregion

        #region Singleton Settings Instance From File
      
        /// <summary>
        /// Set in InitBasics; read and written by LoadSettings, SaveSettings and Dispose.
        /// </summary>
        string _settingFilename;
        /// <summary>
        /// Replaced on every load; Settings, AssignSettings and the panel checks all read this
        /// instance.
        /// </summary>
        Settings _settingObject;
        #endregion

        #region Self Fields
        Image _pluginImage;
        /// <summary>
        /// Maps port names to panel documents; created in InitBasics and used by every serial and
        /// chart handler.
        /// </summary>
        SerialClientManager<ServoPanelView> _panelViewManager;

        // 图表名
        string _chartGroupDataName;
        // 图表的Caption
        string _chartGroupDataCaption;


        #endregion

        #region 注册服务相关
        /// <summary>
        /// 注册图表
        /// </summary>
        void RegisterChart()
        {
            // Builds a chart group with a fixed name and the monitor interval from settings, then
            // adds five series in order: voltage mV, current mA, power mW, temperature °C and
            // angle °, each with a localized caption. Settings are already loaded when Startup
            // calls this, because Initialize adds the handlers last.
            ChartGroupData groupData = new ChartGroupData();
            List<ChartSeries> seriesList = new List<ChartSeries>();

            // This name identifies the chart in every later ChartEvent this class sends.
            _chartGroupDataName = "UARTServoParameterLineGraph";
            _chartGroupDataCaption = LocaleHelper.GetString("UI.ChartCaption");
           
            groupData.Name = _chartGroupDataName;
            groupData.Caption = _chartGroupDataCaption;
            groupData.Interval = _settingObject.DefaultMonitorInterval;

            var seriesV = new ChartSeries() {
                 Name="Voltage",
                  Unit="mv",
                   Caption=LocaleHelper.GetString("UI.VoltageLabel")
            }; 
            seriesList.Add(seriesV);
            var seriesC = new ChartSeries()
            {
                Name = "Current",
                Unit = "mA",
                Caption = LocaleHelper.GetString("UI.CurrentLabel")
            };
            seriesList.Add(seriesC);
            var seriesP = new ChartSeries()
            {
                Name = "Power",
                Unit = "mW",
                Caption = LocaleHelper.GetString("UI.PowerLabel")
            };
            seriesList.Add(seriesP);
            var seriesT = new ChartSeries()
            {
                Name = "Temperature",
                Unit = "°C",
                Caption = LocaleHelper.GetString("UI.TemperatureLabel")
            };
            seriesList.Add(seriesT);
            var seriesD = new ChartSeries()
            {
                Name = "Angle",
                Unit = "°",
                Caption = LocaleHelper.GetString("UI.DegreeLabel")
            };
            seriesList.Add(seriesD);
            groupData.Series = seriesList;

            DispatchCommand("ChartEvent.Register", groupData);
        }
        #endregion

        #region 协议注册相关
        /// <summary>
        /// The protocol ID this plugin claims; dump requests carrying any other ID are ignored in
        /// HandleEvent.
        /// </summary>
        int _protocolRegisterID = 2;
        /// <summary>
        /// 注册协议
        /// </summary>
        void RegisterProtocol()
        {
            ProtocolRegisterItem protocolRegisterItem = new ProtocolRegisterItem();
            protocolRegisterItem.Caption = "UART Servo Protocol";
            protocolRegisterItem.ID = _protocolRegisterID;

            // Dispatch 注册
            DispatchCommand("SerialEvent.ProtocolRegister", protocolRegisterItem);           
        }

        /// <summary>
        /// One Decoder per port name, created the first time a dump arrives for that port.
        /// </summary>
        Dictionary<string, Decoder> _decoderMap = new Dictionary<string, Decoder>();
        #endregion
        /// <summary>
        /// Startup registers services, Settings reapplies settings to the views, and Command events
        /// are routed by their action string; actions with no case fall through with no effect.
        /// </summary>
        public void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority)
        {
            switch (e.Type)
            {
                // Client, chart and protocol are registered once here, after Initialize has loaded
                // settings.
                case EventType.Startup: // 启动，注册客户端以及配置
                    RegisterClient();
                    RegisterChart(); // 注册图表
                    RegisterProtocol(); // 注册协议解析
                    break;
                case EventType.Settings:
                    AssignSettings();
                    break;
                case EventType.Command:
                    DataEvent de = e as DataEvent;
                    string cmd = de.Action;
                    switch (cmd)
                    {
                        case "SerialEvent.Open":
                            // Open carries SerialPortEventArgs with port and baud, while Close and
                            // Error carry only the port name as a string.
                            var openedEventArgs = (SerialPortEventArgs)de.Data;
                            OnPortOpen(openedEventArgs.PortName, openedEventArgs.Baud);
                            break;
                        case "SerialEvent.Close":
                            string closedPort = (string)de.Data;
                            OnPortClose(closedPort);
                            break;
                        case "SerialEvent.Error":
                            string errorPort = (string)de.Data;
                            OnPortError(errorPort);
                            break;
                        case "SerialEvent.Rx":
                            var rxEventArgs = de.Data as SerialPortEventArgs;
                            OnRx(rxEventArgs.PortName, rxEventArgs.Data);
                            break;
                        case "SerialEvent.Tx":
                            var txEventArgs = de.Data as SerialClientEventArgs;
                            OnTx(txEventArgs.ClientID, txEventArgs.PortName, txEventArgs.Data);
                            break;
                        case "SerialEvent.ClientInvoke":
                            var clientInvokeData = de.Data as SerialClientInvokeData;
                            ShowServoPanelWindow(clientInvokeData);
                            break;
                        case "ChartEvent.Start":
                            var startUpData = de.Data as ChartStartUpData;                            
                            // If the panel for the port is gone, the chart is told the device
                            // closed instead of a recording being started.
                            var document = _panelViewManager.GetDocument(startUpData.PortName);
                            if(document==null)
                            {
                                // 如果获取不到文档 
                                // 可能客户端已经被关闭掉了
                                DispatchCommand("ChartEvent.DeviceClosed", new ChartCommandHeader(_chartGroupDataName, startUpData.PortName));
                                // return leaves HandleEvent entirely, which has the same effect as
                                // break since nothing follows the switch.
                                return ;
                            }
                            // The recording interval comes from the chart's start request, not
                            // from the settings.
                            document.Client.StartDataRecord(startUpData.Interval);
                            break;
                        case "ChartEvent.Stop":
                            var stopData = de.Data as ChartStartUpData;                 
                             // This is the variable declared in the Start case; switch sections
                             // share one scope, so it is assigned here rather than declared again.
                             document = _panelViewManager.GetDocument(stopData.PortName);
                            if (document == null)
                            {
                                // 如果获取不到文档 
                                // 可能客户端已经被关闭掉了
                                DispatchCommand("ChartEvent.DeviceClosed", new ChartCommandHeader(_chartGroupDataName, stopData.PortName));
                                return;
                            }
                            document.Client.StopDataRecord();
                            break;
                        case "SerialEvent.ProtocolContentDump":
                            var pd = de.Data as ProtocolBinaryData;
                            // Only dumps addressed to this plugin's protocol ID are decoded.
                            if (pd.ID == _protocolRegisterID)
                            {
                                if(!_decoderMap.ContainsKey(pd.PortName))
                                {
                                    _decoderMap.Add(pd.PortName, new Decoder());
                                }
                                var decoder = _decoderMap[pd.PortName];
                                // The port's decoder buffer is cleared before each decode, so each
                                // request starts fresh.
                                decoder.ClearBuffer();
                                string dump = decoder.DumpFromData(pd.Bytes, pd.IsContinued, pd.Pipe);
                                // A null or empty dump sends no response.
                                if(!string.IsNullOrEmpty(dump))
                                {
                                    ProtocolDump dumpItem = new ProtocolDump();
                                    dumpItem.PortName = pd.PortName;
                                    dumpItem.Dump = dump;
                                    DispatchCommand("SerialEvent.ProtocolContentDumpResponse", dumpItem);
                                }
                               
                            }
                            break;
                    }
                    break;
            }

        }
    }
}
