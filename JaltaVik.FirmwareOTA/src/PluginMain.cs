/*
 * Hosts the firmware update window as a hidden dockable panel and relays traffic between it and
 * the serial manager over the host's event bus. Initialize runs a fixed order: locale, data
 * folder, settings, event subscription, panel, then menu item. Requests raised by the window leave
 * as Command events through DispatchCommand. Command events coming back are routed by HandleEvent
 * to the window, on the window's thread, through RunOnWindow. One Settings instance is shared with
 * the window, re-applied on every ApplySettings event and written to disk at first start and again
 * on Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using JaltaVik.FirmwareOTA.Resources;
using JaltaVik.SerialManager;

using PluginCore;
using PluginCore.Helpers;
using PluginCore.Localization;
using PluginCore.Managers;
using PluginCore.Utilities;

using WeifenLuo.WinFormsUI.Docking;

namespace JaltaVik.FirmwareOTA
{
    /// <summary>
    /// The firmware update plug-in: a dockable panel holding OTAWindow, opened from the View menu.
    /// The window's port requests and packets go to the serial manager as SerialEvent commands;
    /// the serial manager's port list, port state and received bytes come back to the window.
    /// </summary>
    public class PluginMain : IPlugin, IEventHandler
    {
        #region Fields
        /// <summary>
        /// Besides being returned by Guid, this is passed to CreateDockablePanel as the panel's
        /// identifier.
        /// </summary>
        private String _pluginGuid = "6E0B7C52-3D1A-4F8E-9B27-5A4C81D2F3E6";
        private String _pluginHelp = "https://docs.example/uartbasic/uart-servo-software/#firmwareota";
        /// <summary>
        /// Only a placeholder: InitLocalization replaces it with the localized description.
        /// </summary>
        private String _pluginDesc = "Firmware Update";
        private String _pluginAuth = "JaltaVik";

        /// <summary>
        /// Set by InitBasics, which must run before LoadSettings, SaveSettings or Dispose use it.
        /// </summary>
        private String _settingFilename;
        private Settings _settingObject;

        private DockContent _pluginPanel;
        private Image _pluginImage;
        private OTAWindow _otaWindow;

        // The client ID of the packets the window sends (OTAWindow.TxRequested).
        private static String _pluginName = "FirmwareOTA";
        #endregion

        #region Properties
        public Int32 Api
        {
            get { return 1; }
        }

        public String Version
        {
            // Taken from this assembly's version, so it changes with the build and not with any
            // field here.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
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
        /// Not browsable, so a property grid showing the plug-in does not list it; it returns the
        /// same Settings instance the window was given.
        /// </summary>
        [Browsable(false)]
        public Object Settings
        {
            get { return _settingObject; }
        }
        #endregion

        #region Init
        private void InitBasics()
        {
            // The folder is created when missing so that SaveSettings can write the settings file
            // into it.
            String dataPath = Path.Combine(PathHelper.DataDir, _pluginName);
            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }
            // The host image found by this key is used for both the panel and the View menu item.
            this._pluginImage = PluginBase.MainForm.FindImage("172");
            this._settingFilename = Path.Combine(dataPath, "Settings.fsdb");
        }

        private void DispatchCommand(String action, Object data)
        {
            // The serial manager tells requests apart only by the action string, so these strings
            // must match its own.
            EventManager.DispatchEvent(this, new DataEvent(EventType.Command, action, data));
        }

        private void AddEventHandlers()
        {
            // Only Command and ApplySettings events reach HandleEvent.
            EventManager.AddEventHandler(this, EventType.Command | EventType.ApplySettings);
        }

        /// <summary>
        /// Runs before the window is made, so the window takes the host's language.
        /// </summary>
        private void InitLocalization()
        {
            // Any host locale other than en_US and zh_CN loads the zh_HK resources.
            switch (PluginBase.MainForm.Settings.LocaleVersion)
            {
                case LocaleVersion.en_US:
                    LocaleHelper.Initialize(LocaleVersion.en_US);
                    break;
                case LocaleVersion.zh_CN:
                    LocaleHelper.Initialize(LocaleVersion.zh_CN);
                    break;
                default:
                    LocaleHelper.Initialize(LocaleVersion.zh_HK);
                    break;
            }
            this._pluginDesc = LocaleHelper.GetString("Info.Description");
        }

        /// <summary>
        /// Starts from a fresh Settings. With no file, InitSettings writes that default object out;
        /// otherwise the file is deserialized.
        /// </summary>
        private void LoadSettings()
        {
            this._settingObject = new Settings();
            if (!File.Exists(this._settingFilename))
            {
                this.InitSettings();
            }
            else
            {
                Object obj = ObjectSerializer.Deserialize(this._settingFilename, this._settingObject);
                this._settingObject = obj as Settings;
            }
            // When deserialization does not yield a Settings, InitSettings creates a new default
            // and overwrites the file.
            if (this._settingObject == null)
            {
                this.InitSettings();
            }
        }

        /// <summary>
        /// Keeps an object that already exists, so the fresh instance made in LoadSettings is the
        /// one saved.
        /// </summary>
        private void InitSettings()
        {
            if (this._settingObject == null)
            {
                this._settingObject = new Settings();
            }
            this.SaveSettings();
        }

        private void SaveSettings()
        {
            ObjectSerializer.Serialize(this._settingFilename, this._settingObject);
        }
        #endregion

        #region Public
        /// <summary>
        /// LoadSettings needs the file path from InitBasics, CreatePluginPanel needs the settings
        /// and the image, and CreateMenuItem needs the localized strings and the image;
        /// localization comes first so that every later step gets translated text.
        /// </summary>
        public void Initialize()
        {
            this.InitLocalization();
            this.InitBasics();
            this.LoadSettings();
            this.AddEventHandlers();
            this.CreatePluginPanel();
            this.CreateMenuItem();
        }

        public void Dispose()
        {
            // Writes the shared Settings, so values the window changed in it, such as login data,
            // are kept.
            this.SaveSettings();
        }
        #endregion

        #region Internal
        /// <summary>
        /// The window is a form; it sits in the panel as a borderless child. It is made at start, so
        /// it follows the ports that open and close before the panel is shown. It is made visible
        /// when the panel first shows: its Shown event starts the login.
        /// </summary>
        private void CreatePluginPanel()
        {
            // A form must not be top level to be added inside another control; WinForms refuses to
            // parent a top-level form.
            _otaWindow = new OTAWindow
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None
            };
            // Settings are applied before the handlers are attached, so the window starts
            // configured.
            _otaWindow.ApplySettings(_settingObject);
            _otaWindow.ConnectRequested += OTAWindow_ConnectRequested;
            _otaWindow.DisconnectRequested += OTAWindow_DisconnectRequested;
            _otaWindow.TxRequested += OTAWindow_TxRequested;

            PluginBase.MainForm.AssignToolbarStyle(_otaWindow);
            // The panel starts hidden; OpenPanel shows it.
            _pluginPanel = PluginBase.MainForm.CreateDockablePanel(_otaWindow, _pluginGuid, _pluginImage, DockState.Hidden);
            // This handler runs on every visibility change but only turns the window on while it
            // is still hidden. Hiding the panel never hides the window, so its Shown event fires
            // once.
            _pluginPanel.VisibleChanged += (s, e) =>
            {
                if (_pluginPanel.Visible && !_otaWindow.Visible)
                    _otaWindow.Visible = true;
            };
        }

        private void CreateMenuItem()
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem(
                LocaleHelper.GetString("Info.PluginName"),
                this._pluginImage,
                new EventHandler(this.OpenPanel));

            // The cast throws if the host's "ViewMenu" item is not a ToolStripMenuItem.
            ToolStripMenuItem viewMenu = (ToolStripMenuItem)PluginBase.MainForm.FindMenuItem("ViewMenu");
            viewMenu.DropDownItems.Add(menuItem);
        }

        private void OTAWindow_ConnectRequested(object sender, SerialPortEventArgs e)
        {
            // The whole args object goes out, so the serial manager gets both the port name and
            // the baud.
            DispatchCommand("SerialEvent.OpenWithBaudRequest", e);
        }

        private void OTAWindow_DisconnectRequested(object sender, SerialPortEventArgs e)
        {
            // Closing needs only the port name.
            DispatchCommand("SerialEvent.CloseRequest", e.PortName);
        }

        private void OTAWindow_TxRequested(object sender, SerialClientEventArgs e)
        {
            // The args carry the client ID that tags the packet.
            DispatchCommand("SerialEvent.Tx", e);
        }

        /// <summary>
        /// Serial events can come from the port's own thread; the window takes them on its thread.
        /// Before the window has a handle they run at once.
        /// </summary>
        private void RunOnWindow(Action action)
        {
            if (_otaWindow.InvokeRequired)
            {
                try
                {
                    // BeginInvoke queues the action without waiting, so a serial thread is not
                    // held up. Queued actions run in the order they were posted.
                    _otaWindow.BeginInvoke(action);
                }
                catch (InvalidOperationException)
                {
                    // the window is gone
                }
            }
            else
            {
                // Already on the window's thread, or no handle exists yet: the action runs at once
                // on the caller's thread.
                action();
            }
        }
        #endregion

        #region Callback
        public void OpenPanel(object sender, EventArgs e)
        {
            this._pluginPanel.Show();
            // The request is tagged with this plug-in's name, so the DeviceList reply passes the
            // ClientID filter in HandleEvent.
            DispatchCommand("SerialEvent.DeviceListRequest", _pluginName);
        }

        public void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority)
        {
            if (e.Type == EventType.ApplySettings)
            {
                // The same shared instance is re-applied, so the window picks up edits made in the
                // host's property grid.
                RunOnWindow(() => _otaWindow.ApplySettings(_settingObject));
                return;
            }
            if (e.Type != EventType.Command) return;

            DataEvent de = (DataEvent)e;
            switch (de.Action)
            {
                case "SerialEvent.DeviceList":
                    // Data that is not DeviceListData is dropped, and a null ClientID counts as
                    // meant for every client.
                    DeviceListData list = de.Data as DeviceListData;
                    // A list asked for by another client is not for this window.
                    if (list != null && (list.ClientID == null || list.ClientID == _pluginName))
                    {
                        RunOnWindow(() => _otaWindow.SetDeviceList(list.DeviceList));
                    }
                    break;
                case "SerialEvent.DevicesRefreshed":
                    // No client filter applies here, and a null is passed on when the data is not
                    // a string array.
                    String[] devices = de.Data as String[];
                    RunOnWindow(() => _otaWindow.SetDeviceList(devices));
                    break;
                case "SerialEvent.Open":
                    SerialPortEventArgs open = (SerialPortEventArgs)de.Data;
                    // State and baud are set in one queued action, so the window never shows an
                    // open port with a stale baud.
                    RunOnWindow(() =>
                    {
                        _otaWindow.SetPortOpen(open.PortName, true);
                        _otaWindow.SetCurrentBaud(open.PortName, open.Baud);
                    });
                    break;
                case "SerialEvent.Close":
                // Both events carry just the port name and mark the port closed.
                case "SerialEvent.Error":
                    String closed = (String)de.Data;
                    RunOnWindow(() => _otaWindow.SetPortOpen(closed, false));
                    break;
                case "SerialEvent.Rx":
                    // The window keeps only the bytes of the port it talks to.
                    SerialPortEventArgs rx = (SerialPortEventArgs)de.Data;
                    // The lambda captures the args object, so its bytes are read when the queued
                    // action runs, not when the event arrives.
                    RunOnWindow(() => _otaWindow.AppendRx(rx.PortName, rx.Data));
                    break;
            }
        }
        #endregion
    }
}
