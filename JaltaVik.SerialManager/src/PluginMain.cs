/*
 * Runs a dockable serial-port manager inside a plugin host: it opens and closes ports on request
 * and relays traffic between those ports and other plugins through host command events.
 * SerialDeviceListWindow lists the ports and raises open, close and client requests.
 * StartListening and StopListening turn those requests into ISerialPortManager instances kept in a
 * map keyed by port name. Data received from a port is re-dispatched as "SerialEvent.Rx", and
 * "SerialEvent.Tx" commands are written back to the port. For non-COM ports a named-pipe server
 * can stand in for a device, exchanging frames that carry a two-byte length prefix. Registered
 * clients and their auto-open flags link the settings to the "SerialEvent.ClientInvoke" commands
 * sent when a port opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using BrightJade;
using BrightJade.Serial;
using PluginCore;
using PluginCore.Managers;
using PluginCore.Localization;
using PluginCore.Helpers;
using PluginCore.Utilities;
using WeifenLuo.WinFormsUI.Docking;
using JaltaVik.SerialManager.Resources;

namespace JaltaVik.SerialManager
{
    /// <summary>
    /// Plugin entry point. Initialize must run before HandleEvent or OpenPanel, because both use
    /// the window and panel that Initialize creates.
    /// </summary>
    public class PluginMain : IPlugin, IEventHandler
    {
        #region Required Properties

        // Api level of this plugin (not used)
        public int Api
        {
            // Fixed at 1 whatever the assembly version is.
            get { return 1; }
        }
        // Version of this plugin
        public string Version
        {
            // Read from the executing assembly's metadata, so it follows the assembly version
            // attribute.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        // Name of this plugin
        private static string _pluginName = "SerialManager";
        /// <summary>
        /// Also passed to CreateDockablePanel as the panel's identifier.
        /// </summary>
        private string _pluginGuid = "9FBDA373-2CB7-492C-8E7D-7AE0690EC4BF";
        private string _pluginHelp = "https://wiki.example/uartbasic/uart-servo-software/#serialmanager";
        private string _pluginDesc = "Example Serial Manager";
        private string _pluginAuth = "Alex Morgan";
        #endregion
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

        // Setting object that will be serialized
        [Browsable(false)]
        public object Settings
        {
            get { return _settingObject; }

        }
        #region Private Members
        string _settingFilename;
        Settings _settingObject;
        DockContent _pluginPanel;
        Image _pluginImage;
        /// <summary>
        /// Keyed by exact port name. StartListening adds an entry only after the settings are
        /// confirmed, and StopListening removes it, so every entry has DataReceived and
        /// ErrorOccured subscribed.
        /// </summary>
        Dictionary<string, ISerialPortManager> _serialPortManagerMap = new Dictionary<string, ISerialPortManager>();
        /// <summary>
        /// Keyed by client ID. The first "SerialEvent.Register" for an ID wins and later ones are
        /// ignored.
        /// </summary>
        Dictionary<string, RegisterClientItem> _registerClientMap = new Dictionary<string, RegisterClientItem>();
        SerialDeviceListWindow _deviceListWindow;
        /// <summary>
        /// Overwritten from the settings by AssignSettings on each UIRefresh. It controls whether
        /// opening a non-COM port starts the pipe server and whether Tx to NULL0 is mirrored to the
        /// pipe.
        /// </summary>
        bool _isNamedPipeOn = true;
        /// <summary>
        /// Loop condition for ReceivePipe. ClearPipeServer clears it to end the loop, and the
        /// StartPipeServer callback sets it again before starting a new reader.
        /// </summary>
        bool _pipeReceiving = true;
        Thread _pipeThread;
        NamedPipeServerStream _pipeServer;
        /// <summary>
        /// Set by Dispose before the pipe is cleared, so ReceivePipe does not start a new server
        /// once the plugin is gone.
        /// </summary>
        bool _disposed;
        byte[] _pipeBuffer = new byte[1024];
        /// <summary>
        /// Serializes the pool-thread writers in HandleEvent so the length prefix and payload of
        /// two frames cannot interleave.
        /// </summary>
        readonly object _pipeWriteLock = new object();
        #endregion

        #region Init Rountines
        /// <summary>
        /// Ensures the plugin's data folder exists and resolves the image and settings file path
        /// that LoadSettings and CreateMenuItems depend on.
        /// </summary>
        void InitBasics()
        {
            string path = System.IO.Path.Combine(PathHelper.DataDir, _pluginName);
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            // The same image is reused for the View menu item and the dock panel tab.
            _pluginImage = PluginBase.MainForm.FindImage("135");
            _settingFilename = System.IO.Path.Combine(path, "Settings.fsdb");
        }
        /// <summary>
        /// Broadcasts a Command event through the host's EventManager. Other plugins, and this one
        /// through HandleEvent, react to it by its action string.
        /// </summary>
        private void DispatchCommand(string action, object data)
        {
            DataEvent myDataEvent = new DataEvent(EventType.Command, action, data);
            EventManager.DispatchEvent(this, myDataEvent);
        }
        /// <summary>
        /// HandleEvent receives only these three event types.
        /// </summary>
        void AddEventHandlers()
        {
            // Set events you want to listen (combine as flags)
            EventManager.AddEventHandler(this, EventType.UIRefresh);
            EventManager.AddEventHandler(this, EventType.Keys);
            EventManager.AddEventHandler(this, EventType.Command);
        }
        void InitLocalization()
        {
            // Only en_US and zh_CN are matched explicitly; every other locale falls back to zh_TW.
            switch (PluginBase.MainForm.Settings.LocaleVersion)
            {
                case LocaleVersion.en_US:
                    LocaleHelper.Initialize(LocaleVersion.en_US);
                    break;
                case LocaleVersion.zh_CN:
                    LocaleHelper.Initialize(LocaleVersion.zh_CN);
                    break;
                default:
                    LocaleHelper.Initialize(LocaleVersion.zh_TW);
                    break;
            }
            // Replaces the fixed description with the localized one, so this must run after
            // LocaleHelper is initialized.
            _pluginDesc = LocaleHelper.GetString("Info.Description");
        }
        // Load saved/default settings
        void LoadSettings()
        {
            // Prepare settings object
            _settingObject = new Settings();
            // With no file yet, the defaults are written out at once so the next start finds a
            // file.
            if (!File.Exists(_settingFilename))
            {
                InitSettings();
            }
            else
            {
                // Deserialize gets the fresh instance as a template; a result that is not a
                // Settings becomes null here and is caught by the next check.
                Object obj = ObjectSerializer.Deserialize(_settingFilename, _settingObject);
                _settingObject = obj as Settings;
            }
            // Covers a file that could not be read as Settings: defaults replace it and are saved.
            if (_settingObject == null)
                InitSettings();
            // Guarantees a non-null PortList, so an indicated port list never hands the window a
            // null array; the default has a single entry, COM1.
            if (_settingObject.PortList == null)
            {
                _settingObject.PortList = new string[] { "COM1" };

            }

        }
        /// <summary>
        /// Create menu items
        /// </summary>
        void CreateMenuItems()
        {
            // Assumes the host exposes a "ViewMenu" item; the cast and Add run without a null
            // check.
            ToolStripMenuItem viewMenu = (ToolStripMenuItem)PluginBase.MainForm.FindMenuItem("ViewMenu");
            viewMenu.DropDownItems.Add(new ToolStripMenuItem(LocaleHelper.GetString("Info.PluginName"), _pluginImage, OpenPanel, _settingObject.PanelShortcut));
            // Registered as ignored by the host so the shortcut reaches this menu item.
            PluginBase.MainForm.IgnoredKeys.Add(_settingObject.PanelShortcut);
        }
        /// <summary>
        /// Creates a default Settings only when none exists, then always writes it to
        /// _settingFilename.
        /// </summary>
        void InitSettings()
        {
            if (_settingObject == null)
                _settingObject = new Settings();
            SaveSettings();
        }
        void SaveSettings()
        {
            ObjectSerializer.Serialize(_settingFilename, _settingObject);
        }

        /// <summary>
        /// Copies the saved options into the window's static fields, which RefreshDevice reads on
        /// its next run.
        /// </summary>
        void AssignSettings()
        {

            _isNamedPipeOn = _settingObject.IsNamedPipeOn;
            SerialDeviceListWindow.IsPortListIndicated = _settingObject.IsPortListIndicated;
            SerialDeviceListWindow.PortList = _settingObject.PortList;
            SerialDeviceListWindow.SearchDeviceTimeout = _settingObject.SearchDeviceTimeout;
        }

        #endregion



        #region Plugin Methods
        public void OpenPanel(object sender, EventArgs e)
        {
            // _pluginPanel is created in Initialize, so this menu handler only works after it.
            _pluginPanel.Show();
        }
        /// <summary>
        /// Dispose the plugin
        /// </summary>
        public void Dispose()
        {
            // Each manager is detached from this plugin's handlers before it is stopped, so no
            // event fires into a plugin that is shutting down.
            foreach (ISerialPortManager serialPortManager in _serialPortManagerMap.Values)
            {
                serialPortManager.DataReceived -= new EventHandler<SerialDataEventArgs>(DataReceived);
                serialPortManager.ErrorOccured -= new EventHandler<SerialErrorEventArgs>(ErrorOccured);
                serialPortManager.StopListening();
                serialPortManager.Dispose();
            }
            // Must precede ClearPipeServer: ReceivePipe checks this flag after the pipe closes and
            // would otherwise start a new server.
            _disposed = true;
            ClearPipeServer();
            SaveSettings();
        }
        private void OnPermissionChanged()
        {

            // Shows or hides the offline-mode button to match the AdvanceMode permission; called
            // once when the permission is registered and again on each change.
            bool enabled = AuthManager.IsPermission(PermissionConst.AdvanceMode);
            _deviceListWindow.AdvanceMode = enabled;

        }

        /// <summary>
        /// Initializes the plugin
        /// </summary>
        public void Initialize()
        {
            // Localization comes first because InitLocalization and the later steps read localized
            // strings; InitBasics and LoadSettings provide the image and PanelShortcut that
            // CreateMenuItems needs.
            InitLocalization();
            InitBasics();
            LoadSettings();
            AddEventHandlers();
            // Clients that registered before this plug-in listened register again now.
            DispatchCommand("SerialEvent.RegisterRequest", null);
            // HandleEvent handlers such as UIRefresh use _deviceListWindow, which exists only from
            // here on.
            CreatePluginPanel();
            CreateMenuItems();
        }
        private void CreatePluginPanel()
        {
            // The window only raises requests; the handlers wired below do the opening, closing
            // and client dispatch.
            _deviceListWindow = new SerialDeviceListWindow();
            _deviceListWindow.Text = LocaleHelper.GetString("Info.PluginName");
            PluginBase.MainForm.AssignToolbarStyle(_deviceListWindow);
            _deviceListWindow.RefreshDeviceImage = PluginBase.MainForm.FindImageEx("24", "refresh");
            _deviceListWindow.ShowOfflineModeImage = PluginBase.MainForm.FindImageEx("167", "disconnect");
            _deviceListWindow.ServiceListImage = PluginBase.MainForm.FindImageEx("412", "viewdetails");
            _deviceListWindow.AutoStartSettingImage = PluginBase.MainForm.FindImageEx("127", "gear");

            _deviceListWindow.OpenPortRequested += new EventHandler<SerialPortEventArgs>(DeviceListWindowOpenPortRequest);
            _deviceListWindow.ClosePortRequested += new EventHandler<SerialPortEventArgs>(DeviceListWindowClosePortRequest);
            _deviceListWindow.OpenClientRequested += new EventHandler<SerialPortEventArgs>(DeviceListWindowOpenClientRequest);
            _deviceListWindow.DevicesRefreshed += new EventHandler<DataEventArgs<string[]>>(DeviceListWindowDevicesRefreshed);
            _deviceListWindow.EditServiceRequested += new EventHandler<EventArgs>(DeviceListWindowEditServiceRequested);
            // Starts auto-hidden at the bottom and is shown by OpenPanel.
            _pluginPanel = PluginBase.MainForm.CreateDockablePanel(_deviceListWindow, _pluginGuid, _pluginImage, DockState.DockBottomAutoHide);
        }

        private void DeviceListWindowEditServiceRequested(object sender, EventArgs e)
        {
            // Edits the ClientParameters array held in the settings; the change is written to file
            // when Dispose calls SaveSettings.
            ClientParametersEditor clientParametersEditor = new ClientParametersEditor();
            clientParametersEditor.SetItems(this._settingObject.ClientParameters);

            // On any result other than OK the stored parameters stay untouched.
            if (clientParametersEditor.ShowDialog() == DialogResult.OK)
            {
                //Save the values to setting
                this._settingObject.ClientParameters = (ClientParameters[])clientParametersEditor.GetItems();
            }

        }

        private void DeviceListWindowDevicesRefreshed(object sender, DataEventArgs<string[]> e)
        {
            // Ports that disappeared from the refreshed list are force-closed before clients hear
            // about the new list.
            UpdateListening(e.Data);
            DispatchCommand("SerialEvent.DevicesRefreshed", e.Data);
        }

        private void DeviceListWindowOpenClientRequest(object sender, SerialPortEventArgs e)
        {
            // Lists every registered client so the user can pick which ones to start on this port.
            ServiceListDialog dialog = new ServiceListDialog(e.PortName);
            dialog.SetItems(_registerClientMap.Values);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                SerialDeviceItem deviceItem = this._deviceListWindow.GetSerialDeviceItem(e.PortName);
                // A port name no longer in the window's list sends nothing, even after the user
                // confirmed the dialog.
                if (deviceItem != null)
                {
                    foreach (RegisterClientItem invokedClient in dialog.GetSelectedItems())
                    {
                        // One ClientInvoke per selected client, each carrying the port's current
                        // open state and baud data.
                        DispatchCommand("SerialEvent.ClientInvoke", new SerialClientInvokeData(invokedClient.ID, e.PortName, deviceItem.PNPDeviceID, deviceItem.Caption, deviceItem.IsOpen, deviceItem.CurrentBaud, deviceItem.AvailableBaudList));
                    }
                }
            }
        }

        private void ReceivePipe()
        {
            // Runs on its own background thread. It reads frames until the pipe ends or fails,
            // then replaces the server.
            while (_pipeReceiving && !_disposed)
            {
                try
                {
                    // While no client is connected it polls every 100 ms rather than blocking.
                    if (_pipeServer != null && _pipeServer.IsConnected)
                    {
                        // The frame header is the payload length in two bytes, high byte first; -1
                        // from either read means the client closed the pipe.
                        int b = _pipeServer.ReadByte();
                        if (b == -1)
                            break;
                        int lo = _pipeServer.ReadByte();
                        if (lo == -1)
                            break;
                        // Example: header bytes 1 and 44 give 1*256+44 = 300 payload bytes;
                        // lengths range from 0 to 65535.
                        b = b * 256 + lo;
                        byte[] buffer = new byte[b];
                        // A single Read may return fewer than b bytes, so reading goes on until
                        // the whole payload has come.
                        int n = 0;
                        while (n < b)
                        {
                            int r = _pipeServer.Read(buffer, n, b - n);
                            if (r <= 0)
                                throw new EndOfStreamException();
                            n += r;
                        }
                        // Pipe data is reported as received on the virtual port NULL0, so clients
                        // handle it like serial Rx.
                        this.DispatchCommand("SerialEvent.Rx", new SerialPortEventArgs("NULL0", buffer));
                    }
                    else
                        Thread.Sleep(100);
                }
                catch (Exception ex)
                {
                    // Any read error ends the loop the same way a closed pipe does, and control
                    // falls through to the reset below.
                    break;
                }

            }
            // After disconnection the old server is released and, unless the plugin was disposed,
            // a new one waits for the next client.
            ClearPipeServer();
            if (!_disposed)
                StartPipeServer();

        }

        /// <summary>
        /// Start to listen to pipe
        /// </summary>
        private void StartPipeServer()
        {
            // A server that waits or is connected keeps its reader; reopening a port starts none.
            if (_pipeServer != null)
                return;
            // Creates the server and blocks in WaitForConnection, so it runs asynchronously off
            // the caller's thread.
            Action pipeSetupAsync = () =>
            {
                try
                {
                    // With one allowed instance, creating a second server of the same name would
                    // fail, so this is skipped if a server already exists.
                    if (_pipeServer == null || !_pipeServer.IsConnected)
                    {
                        // Byte mode with a single instance: one client at a time, framed by the
                        // length prefix that ReceivePipe and the Tx handler use.
                        _pipeServer = new NamedPipeServerStream("DevelopPipe", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                        _pipeServer.WaitForConnection();
                    }
                }
                catch (Exception ex)
                {
                    //ignore
                }
            };

            // The callback runs after setup finishes, whether a client connected or setup failed,
            // and then starts a fresh reader thread.
            pipeSetupAsync.BeginInvoke((target) =>
            {
                _pipeReceiving = true;
                // Any earlier reader is stopped before the new one starts, so only one thread
                // reads the pipe.
                if (_pipeThread != null)
                {
                    _pipeThread.Abort();
                    _pipeThread = null;
                }
                _pipeThread = new Thread(new System.Threading.ThreadStart(ReceivePipe));
                _pipeThread.IsBackground = true;
                _pipeThread.Start();

            }, null);

        }

        /// <summary>
        /// Clear the server
        /// </summary>
        private void ClearPipeServer()
        {
            if (_pipeServer != null)
            {
                try
                {
                    // Clearing the flag first lets ReceivePipe leave its loop once the closed
                    // stream fails its read.
                    _pipeReceiving = false;
                    _pipeServer.Close();
                    _pipeServer.Dispose();
                }
                catch
                {

                }
                finally
                {
                    // Nulled even if Close or Dispose threw, so StartPipeServer can create a new
                    // server.
                    _pipeServer = null;
                }
            }
        }

        /// <summary>
        /// Opens a port, or reuses its existing manager, and reports the result. baud &gt; 0 skips
        /// the settings dialog, and suppressClientAutoStart keeps auto-start clients from being
        /// invoked.
        /// </summary>
        private void StartListening(string portName, int baud = -1, bool suppressClientAutoStart = false)
        {
            // The test ignores case and checks only the "COM" prefix; any other name, such as
            // NULL0, gets a NullSerialPortManager with no settings step.
            bool isComPort = portName.ToUpper().StartsWith("COM");
            bool isContains = this._serialPortManagerMap.ContainsKey(portName);
            ISerialPortManager serialPortManager = null;
            

            // An existing entry keeps its subscriptions; only a closed one is reopened below.
            if (isContains)
            {
                serialPortManager = this._serialPortManagerMap[portName];
            }
            else
            {
                //只有COM端口才是真实串口
                if (isComPort)
                {
                    serialPortManager = new SerialPortManager();
                }
                else
                {
                    // Each non-COM port opened while the pipe option is on tries to start the pipe
                    // server; StartPipeServer returns at once if one already exists.
                    serialPortManager = new NullSerialPortManager(portName);
                    if (_isNamedPipeOn)
                    {
                        StartPipeServer();
                    }
                }
            }

            // An already open port does nothing: no dialog, no events and no client invocation.
            if (!serialPortManager.IsOpen)
            {
                DialogResult dialogResult = DialogResult.OK;
                //只有COM端口才是真实串口
                if (isComPort)
                {
                    //如果已经播报波特率了
                    if (baud > 0)
                    {
                        //自动穿入配置
                        SerialSettings setting = serialPortManager.CurrentSerialSettings;
                        // The caller-supplied baud is used together with the stored default data
                        // bits, parity and stop bits, with no user prompt.
                        setting.PortName = portName;
                        setting.BaudRate = baud;
                        setting.DataBits = _settingObject.DefaultDataBits;
                        setting.Parity = _settingObject.DefaultParity;
                        setting.StopBits = _settingObject.DefaultStopBits;
                        dialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // The dialog starts with the stored defaults, and the port name is fixed
                        // to the one requested.
                        dialogResult = new SerialSettingsDialog(serialPortManager.CurrentSerialSettings) { PortName = portName, IsPortNameSpecified = true, Settings = { BaudRate = _settingObject.DefaultBaudRate, DataBits = _settingObject.DefaultDataBits, Parity = _settingObject.DefaultParity, StopBits = _settingObject.DefaultStopBits } }.ShowDialog();

                    }
                }

                // For non-COM ports dialogResult is still OK, so they always go on to
                // StartListening.
                if (dialogResult == DialogResult.OK)
                {
                    //if this is brand new port, the listeners should be registered at the first time
                    if (!isContains)
                    {
                        serialPortManager.DataReceived += new EventHandler<SerialDataEventArgs>(DataReceived);
                        serialPortManager.ErrorOccured += new EventHandler<SerialErrorEventArgs>(ErrorOccured);
                        this._serialPortManagerMap.Add(portName, serialPortManager);
                    }



                    // If StartListening fails, the manager stays in the map but the window and
                    // other plugins are not told the port is open.
                    if (serialPortManager.StartListening())
                    {
                        this._deviceListWindow.PortOpen(portName);
                        this.DispatchCommand("SerialEvent.Open", new SerialPortEventArgs(portName, serialPortManager.CurrentSerialSettings.BaudRate));
                        //Auto-Start Manager

                        SerialDeviceItem deviceItem = this._deviceListWindow.GetSerialDeviceItem(portName);
                        // Baud data and auto-start need the window's row; a port missing from the
                        // list is opened without them.
                        if (deviceItem != null)
                        {
                            //For auto open
                            UpdateAutoOpenState();
                            //Assign the settings
                            deviceItem.AvailableBaudList = serialPortManager.CurrentSerialSettings.BaudRateCollection;
                            // Stored on the row so ClientInvoke and the baud column report the
                            // rate actually in use.
                            deviceItem.CurrentBaud = serialPortManager.CurrentSerialSettings.BaudRate;
                            _deviceListWindow.UpdateDeviceItem(portName);

                            //Invoke the auto start connection
                            if (suppressClientAutoStart == false)
                            {

                                // UpdateAutoOpenState just above copied the saved flags into these
                                // clients, so the invocation follows the latest settings.
                                foreach (RegisterClientItem registerClient in this._registerClientMap.Values)
                                {
                                    if (registerClient.StartWhenPortOpen)
                                    {
                                        this.DispatchCommand("SerialEvent.ClientInvoke", new SerialClientInvokeData(registerClient.ID, portName, deviceItem.PNPDeviceID, deviceItem.Caption, deviceItem.IsOpen, deviceItem.CurrentBaud, deviceItem.AvailableBaudList));
                                    }
                                }
                            }
                        }
                    }
                }

                else
                {
                    //dispose if it is not required
                    if (!isContains)
                    {
                        // Only a manager created in this call is disposed; a reused one stays in
                        // the map.
                        serialPortManager.Dispose();
                    }
                }

            }

        }

        /// <summary>
        /// Raised by a manager when the port fails. The list is refreshed first, then the user is
        /// told, then the port is force-closed as an error without a second prompt.
        /// </summary>
        private void ErrorOccured(object sender, SerialErrorEventArgs e)
        {
            _deviceListWindow.RefreshDevice();
            MessageBox.Show(string.Format(LZ("Prompt.DeviceError"), e.PortName, e.Exception.Message), LZ("UI.DeviceError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            StopListening(e.PortName, true, true);

        }

        /// <summary>
        /// Closes and forgets a port. Without forceClose the user must confirm when clients still
        /// hold the port open; isError decides whether "SerialEvent.Error" or "SerialEvent.Close"
        /// is sent.
        /// </summary>
        private void StopListening(string portName, bool forceClose = false, bool isError = false)
        {
            try
            {
                if (this._serialPortManagerMap.ContainsKey(portName))
                {
                    ISerialPortManager mySerialPortManager = this._serialPortManagerMap[portName];

                    // Stays true for forced closes and for ports with no open clients, so those
                    // close without a prompt.
                    bool portClosingCheck = true;
                    if (forceClose == false)
                    {
                        int openRegisteredCount = SerialClientManager.GetOpenClientCount(portName);
                        if (openRegisteredCount > 0)
                        {
                            //need to check
                            portClosingCheck = (MessageBox.Show(string.Format(LZ("Prompt.ClosePort"), portName), LZ("UI.ClosePort"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK);
                        }
                    }
                    if (portClosingCheck)
                    {

                        // Handlers are removed before stopping, so events raised while the port
                        // shuts down are not relayed.
                        mySerialPortManager.DataReceived -= new EventHandler<SerialDataEventArgs>(DataReceived);
                        mySerialPortManager.ErrorOccured -= new EventHandler<SerialErrorEventArgs>(ErrorOccured);
                        mySerialPortManager.StopListening();
                        mySerialPortManager.Dispose();
                        // Rechecked because a handler run during StopListening or Dispose may
                        // already have removed the entry.
                        if (this._serialPortManagerMap.ContainsKey(portName))
                        {
                            this._serialPortManagerMap.Remove(portName);
                        }
                        _deviceListWindow.PortClose(portName);
                        // The window row is unchecked in both cases; only the event name tells
                        // clients whether the close was an error.
                        if (isError)
                        {
                            this.DispatchCommand("SerialEvent.Error", portName);
                        }
                        else
                        {
                            this.DispatchCommand("SerialEvent.Close", portName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //Fail to execute, just ignore
            }

        }

        /// <summary>
        /// When closed externally, the listener needs to be cleared
        /// </summary>
        /// <param name="portNameList">The list of current port names</param>

        private void UpdateListening(string[] portNameList)
        {
            //Copy to a temp dictionary for updating
            string[] dataContainer = new string[_serialPortManagerMap.Count];
            // The keys are copied because StopListening removes entries, which would break a
            // direct enumeration of the dictionary.
            _serialPortManagerMap.Keys.CopyTo(dataContainer, 0);
            foreach (string eachPort in dataContainer)
            {

                //search in the list
                bool isFound = false;
                foreach (string currentPort in portNameList)
                {
                    if (eachPort == currentPort)
                    {
                        isFound = true;
                        break;
                    }
                }
                // Example: with COM3 and NULL0 open and a new list of just COM3, NULL0 is
                // force-closed and reported as an error.
                if (isFound == false)
                {
                    StopListening(eachPort, true, true);
                }

            }

        }

        /// <summary>
        /// The check box in the window maps to an open with the settings dialog and with client
        /// auto-start.
        /// </summary>
        private void DeviceListWindowOpenPortRequest(object sender, SerialPortEventArgs e)
        {
            StartListening(e.PortName);
        }




        /// <summary>
        /// Localization helper
        /// </summary>
        private string LZ(string text)
        {
            return JaltaVik.SerialManager.Resources.LocaleHelper.GetString(text);
        }

        /// <summary>
        /// Not forced, so the user is asked when clients still use the port.
        /// </summary>
        private void DeviceListWindowClosePortRequest(object sender, SerialPortEventArgs e)
        {
            StopListening(e.PortName);
        }

        /// <summary>
        /// Relays bytes from any subscribed manager as "SerialEvent.Rx", with the sender's port
        /// name.
        /// </summary>
        void DataReceived(object sender, SerialDataEventArgs e)
        {
            ISerialPortManager serialPortManager = sender as ISerialPortManager;
            DispatchCommand("SerialEvent.Rx", new SerialPortEventArgs(serialPortManager.PortName, e.Data));
        }

        /// <summary>
        /// Catch the device-not-found error and make the total process of stop listening. After that show the messagebox to warn the end-user
        /// </summary>
        private void CatchDeviceNotFound(string portName)
        {
            // Closes the port before showing the message, so the port is already released while
            // the dialog is open.
            this.StopListening(portName, true, true);
            MessageBox.Show(string.Format(LZ("Prompt.DeviceNotFound"), portName), LZ("UI.DeviceNotFound"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }





        /// <summary>
        /// Returns the saved IsAutoOpen of the first entry with this ID, or the default when there
        /// are no entries or none matches.
        /// </summary>
        bool GetIsAutoOpen(string id, bool defaultAutoOpenValue)
        {
            if (_settingObject.ClientParameters == null || _settingObject.ClientParameters.Length == 0)
            {
                return defaultAutoOpenValue;
            }
            bool isAutoOpen = defaultAutoOpenValue;
            foreach (ClientParameters clientParameters in _settingObject.ClientParameters)
            {
                if (clientParameters.ID == id)
                {
                    isAutoOpen = clientParameters.IsAutoOpen;
                    break;
                }
            }
            return isAutoOpen;
        }
        /// <summary>
        /// Updates the first entry with this ID in place, or inserts a new one at the front of the
        /// array.
        /// </summary>
        void SetIsAutoOpen(string id, string caption, bool isAutoOpen)
        {
            bool isFound = false;
            if (_settingObject.ClientParameters != null)
            {
                foreach (ClientParameters clientParameters in _settingObject.ClientParameters)
                {
                    if (clientParameters.ID == id)
                    {
                        clientParameters.Caption = caption;
                        clientParameters.IsAutoOpen = isAutoOpen;
                        isFound = true;
                        break;
                    }
                }
            }
            if (!isFound)
            {
                ClientParameters parametersObj = new ClientParameters();
                parametersObj.ID = id;
                parametersObj.Caption = caption;
                parametersObj.IsAutoOpen = isAutoOpen;
                // The array is rebuilt because arrays cannot grow; the new entry goes first and
                // the old ones follow in order.
                List<ClientParameters> arrayList = new List<ClientParameters>();
                arrayList.Add(parametersObj);
                if (_settingObject.ClientParameters != null)
                {
                    arrayList.AddRange(_settingObject.ClientParameters);
                }
                _settingObject.ClientParameters = arrayList.ToArray();
            }


        }

        /// <summary>
        /// Pushes the saved auto-open flags onto the clients registered now; entries for
        /// unregistered IDs are skipped.
        /// </summary>
        void UpdateAutoOpenState()
        {
            if (_settingObject.ClientParameters != null)
            {
                foreach (ClientParameters clientParameters in _settingObject.ClientParameters)
                {
                    if (_registerClientMap.ContainsKey(clientParameters.ID))
                    {
                        _registerClientMap[clientParameters.ID].StartWhenPortOpen = clientParameters.IsAutoOpen;
                    }
                }
            }
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Host event entry point. Command actions beginning with "SerialEvent." drive ports and
        /// clients, UIRefresh reapplies settings and Keys rebroadcasts the device list.
        /// </summary>
        public void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority)
        {
            switch (e.Type)
            {
                case EventType.UIRefresh:
                    // Settings are applied before the refresh so the refresh uses the current port
                    // list and indicated-list flag.
                    AssignSettings();
                    _deviceListWindow.RefreshDevice();
                    break;
                case EventType.Command:
                    DataEvent dataEvent = e as DataEvent;
                    // The list is refreshed before opening so a newly attached port has a row for
                    // the baud and auto-start steps.
                    if (dataEvent.Action == "SerialEvent.OpenRequest")
                    {
                        _deviceListWindow.RefreshDevice();
                        string portName = (string)dataEvent.Data;
                        this.StartListening(portName);
                    }
                    else if (dataEvent.Action == "SerialEvent.OpenWithBaudRequest")
                    {
                        _deviceListWindow.RefreshDevice();
                        SerialPortEventArgs ssArgs = (SerialPortEventArgs)dataEvent.Data;
                        // Lets a caller open at a known baud without the dialog and optionally
                        // without starting auto-start clients.
                        this.StartListening(ssArgs.PortName, ssArgs.Baud, ssArgs.SuppressClientAutoStart);
                    }
                    else if (dataEvent.Action == "SerialEvent.CloseRequest")
                    {
                        string portName = (string)dataEvent.Data;
                        this.StopListening(portName);
                    }
                    else if (dataEvent.Action == "SerialEvent.ForcedCloseRequest")
                    {
                        string portName = (string)dataEvent.Data;
                        // Forced, so no confirmation is shown even when clients hold the port
                        // open.
                        this.StopListening(portName, forceClose: true);
                    }
                    else if (dataEvent.Action == "SerialEvent.Tx")
                    {
                        SerialClientEventArgs serialClientEventArgs = dataEvent.Data as SerialClientEventArgs;
                        // A port that is unknown or closed drops the data silently.
                        if (this._serialPortManagerMap.ContainsKey(serialClientEventArgs.PortName))
                        {
                            ISerialPortManager serialPortManager = this._serialPortManagerMap[serialClientEventArgs.PortName];
                            if (serialPortManager.IsOpen)
                            {
                                try
                                {
                                    serialPortManager.Write(serialClientEventArgs.Data, 0, serialClientEventArgs.Data.Length);
                                }
                                catch (Exception ex)
                                {
                                    // Any write failure is treated as the device having gone away:
                                    // the port is force-closed as an error and the user is told.
                                    CatchDeviceNotFound(serialClientEventArgs.PortName);
                                }
                            }
                        }
                        // Traffic for NULL0 is also framed and sent to the pipe client on a pool
                        // thread, so a slow pipe does not hold up the event.
                        if (_isNamedPipeOn && serialClientEventArgs.PortName == "NULL0")
                        {
                            (new Action(() =>
                            {
                                // Writes run on pool threads; one frame at a time keeps the framing.
                                lock (_pipeWriteLock)
                                {
                                    if (_pipeServer != null && _pipeServer.IsConnected)
                                    {
                                        // Header bytes are high then low: 300 bytes give 1 and 44,
                                        // the order ReceivePipe reads them in.
                                        int len = serialClientEventArgs.Data.Length;
                                        _pipeServer.WriteByte((byte)(len / 256));
                                        _pipeServer.WriteByte((byte)(len % 256));
                                        _pipeServer.Write(serialClientEventArgs.Data, 0, len);
                                        _pipeServer.Flush();
                                    }
                                }
                            })).BeginInvoke(null, null);
                        }
                    }
                    else if (dataEvent.Action == "SerialEvent.Register")
                    {
                        RegisterClientItem registerClient = dataEvent.Data as RegisterClientItem;
                        if (this._registerClientMap.ContainsKey(registerClient.ID))
                        {
                            // A repeated ID is ignored, keeping the first item and its saved
                            // settings.
                            break;
                        }

                        // A saved preference overrides the client's own StartWhenPortOpen, which
                        // serves only as the default for a new ID.
                        registerClient.StartWhenPortOpen = GetIsAutoOpen(registerClient.ID, registerClient.StartWhenPortOpen);
                        this._registerClientMap.Add(registerClient.ID, registerClient);
                        // Ensures the ID and caption are stored, so the auto-start editor lists
                        // the client.
                        SetIsAutoOpen(registerClient.ID, registerClient.Caption, registerClient.StartWhenPortOpen);
                    }
                    else if (dataEvent.Action == "SerialEvent.DeviceListRequest")
                    {
                        string clientId = dataEvent.Data as string;
                        // The reply carries the requesting client's ID so that client can pick out
                        // its own answer.
                        this.DispatchCommand("SerialEvent.DeviceList", new DeviceListData(null, _deviceListWindow.GetRealDevices()) { ClientID = clientId });

                    }
                    else if (dataEvent.Action == "AuthEvent.RegisterPermission")
                    {
                        AuthManager.RegisterPermissionGroup(PermissionConst.Prefix, LZ("Info.PluginName"));
                        AuthManager.RegisterPermission(PermissionConst.Prefix, PermissionConst.AdvanceMode, LZ("Permission.AdvanceMode"));
                        // Subscribed on this command, and the current permission is applied right
                        // away.
                        AuthManager.PermissionChanged += OnPermissionChanged;
                        OnPermissionChanged();

                    }
                    break;
                case EventType.Keys:
                    // Any key event triggers a device-list broadcast without a client ID.
                    this.DispatchCommand("SerialEvent.DeviceList", new DeviceListData(null, _deviceListWindow.GetRealDevices()));
                    break;
            }
        }


        #endregion

    }
}
