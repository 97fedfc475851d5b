/*
 * A host plugin that puts a chart view in a hidden dockable panel and adds a View menu item that
 * opens it. Command events are routed to the view by action string. The view's start and stop
 * events are sent back out as Start and Stop commands. Settings are read from a file in the
 * plugin's data folder when the plugin starts and written back on Dispose. When the view is in
 * buffered mode, a WinForms timer redraws it and lengthens or shortens its own interval based on
 * how long each render took.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Jaltavik.Chart;
using JaltaVik.Chart.Resources;
using JaltaVik.SerialManager;

using PluginCore;
using PluginCore.Helpers;
using PluginCore.Localization;
using PluginCore.Utilities;

using WeifenLuo.WinFormsUI.Docking;

namespace JaltaVik.Chart
{
    public class PluginMain : IPlugin, IEventHandler
    {
        #region Fields
        /// <summary>
        /// Also passed to CreateDockablePanel as the panel's id.
        /// </summary>
        private String _pluginGuid = "4ADCF769-49A7-40B4-AAC7-806CBA359D1A";
        private String _pluginHelp = "https://docs.example/uartbasic/uart-servo-software/#chartviewer";
        private String _pluginDesc = "Chart Viewer";
        private String _pluginAuth = "Alex Moreno";

        /// <summary>
        /// Set by InitBasics. LoadSettings and SaveSettings both need it, so InitBasics must run
        /// first.
        /// </summary>
        private String _settingFilename;

        private Settings _settingObject;

        private DockContent _pluginPanel ;
        private Image _pluginImage ;
        private ChartView _chartViewWindow;
        
        // Buffered rendering
        private System.Windows.Forms.Timer _uiChartTimer;
        /// <summary>
        /// One instance is restarted on every tick to time a single RenderFrame call.
        /// </summary>
        private readonly Stopwatch _rtSw=new Stopwatch();
        

        private static String _pluginName = "ChartViewer";
        #endregion

        #region Properties
        public Int32 Api
        {
            get { return 1; }
        }

        public String Version
        {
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
        /// Hidden from property grids. The host reads it as a plain object.
        /// </summary>
        [Browsable(false)]
        public Object Settings
        {
            get { return _settingObject; }
        }
        #endregion
        #region Methods
        #region Init
        private void InitBasics()
        {
            // The folder is created if missing so that SaveSettings has a place to write the file.
            String dataPath = Path.Combine(PathHelper.DataDir, _pluginName);
            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }
            this._pluginImage = PluginBase.MainForm.FindImage("119");

            this._settingFilename = Path.Combine(dataPath, "Settings.fsdb");
        }

        private void DispatchCommand(String action,Object data)
        {
            DataEvent de = new DataEvent(EventType.Command, action, data);
            PluginCore.Managers.EventManager.DispatchEvent(this, de);
        }

        private void AddEventHandlers()
        {
            PluginCore.Managers.EventManager.AddEventHandler(this, EventType.Command);
        }

        private void InitLocalization()
        {
            LocaleVersion locale = PluginBase.MainForm.Settings.LocaleVersion;
            // en_US and zh_CN load their own resources. Every other locale falls back to zh_HK.
            switch (locale)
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
            // Must come after LocaleHelper.Initialize, because GetString reads the ResourceManager
            // that Initialize sets.
            this._pluginDesc = LocaleHelper.GetString("Info.Description");
        }

        /// <summary>
        /// Deserialization can return something other than Settings. In that case the object
        /// becomes null and defaults are rebuilt and saved. Smoothness is applied to ChartView once
        /// the settings object exists.
        /// </summary>
        private void LoadSettings()
        {
            // This fresh default object is passed to Deserialize below. When no file exists, it is
            // the object that gets saved.
            this._settingObject = new Settings();
            // Create From Default Profile
            if (!File.Exists(this._settingFilename))
            {
                this.InitSettings();
            }
            // Load Settings.fsdb
            else
            {
                Object obj = ObjectSerializer.Deserialize(this._settingFilename, this._settingObject);
                this._settingObject = obj as Settings;
            }
            if (this._settingObject == null)
            {
                this.InitSettings();
            }
            // Apply
            ChartView.Smoothness = this._settingObject.Smoothness;
        }

        private void InitSettings()
        {
            // Non-null here when the file was missing, so those defaults are saved as they are.
            // Null after a failed cast, so new defaults are built first.
            if (this._settingObject == null)
            {
                this._settingObject = new Settings();
            }
            this.SaveSettings();
        }

        private void SaveSettings()
        {
            // Overwrites the whole file with the current object.
            ObjectSerializer.Serialize(this._settingFilename, this._settingObject);
        }
        #endregion
        #region Override
        public void Dispose()
        {
            // The timer is stopped before saving so that no further frame renders during shutdown.
            DisableBufferedRendering();
            this.SaveSettings();
        }
        #endregion
        #region Public
        /// <summary>
        /// The order matters. Localization comes first because later steps read localized strings.
        /// InitBasics sets the settings path that LoadSettings uses. Settings must be loaded before
        /// CreateMenuItem reads PanelShortcut. The panel must exist before any event reaches
        /// HandleEvent.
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
        #endregion
        #region Internal

        private void EnableBufferedRenderingIfNeeded()
        {
            // Runs only once, from CreatePluginPanel. If the view is not in buffered mode at that
            // moment, no timer is created and nothing here calls RenderFrame.
            if (_uiChartTimer == null && _chartViewWindow != null && _chartViewWindow.BufferedMode)
            {
                if(_uiChartTimer == null)
                {
                    // 33 ms is roughly 30 frames per second.
                    _uiChartTimer = new System.Windows.Forms.Timer
                    {
                        Interval = 33 
                    };
                    _uiChartTimer.Tick += UiChartTimer_Tick;
                    _uiChartTimer.Start();
                }
            }
        }

        private void UiChartTimer_Tick(object sender, EventArgs e)
        {
            // Dynamic frame rate

            _rtSw.Restart();
            _chartViewWindow.RenderFrame();
            _rtSw.Stop();
            var ms = (int)_rtSw.ElapsedMilliseconds;

            // Slow renders lengthen the interval and fast renders shorten it, in 5 ms steps. From
            // 33 ms, repeated slow frames go 38, 43 and so on up to 78, then 83, where the check
            // against 80 stops further growth. Repeated fast frames go 28, 23, then 18, where the
            // check against 20 stops further shrinking.
            if (ms > 12 && _uiChartTimer.Interval < 80) 
            { 
                _uiChartTimer.Interval += 5; 
                
            }
            else if (ms < 3 && _uiChartTimer.Interval > 20) 
            { 
                _uiChartTimer.Interval -= 5; 

            }
        }
       
        private void HandleSinglePointBuffered(Object data)
        {
            // A payload that is not SinglePointData is ignored.
            var sp = data as SinglePointData;
            if (sp == null) return;

            // Check chart active chart
            if (_chartViewWindow.CurrentChartGroupName != sp.ChartName)
            {
                // Use panel to change the chart
                PauseUiChartTimer();
                try
                {
                    _chartViewWindow.SelectChartGroup(sp.ChartName);
                }
                finally
                {
                    ResumeUiChartTimer();
                }
            }

            _chartViewWindow.AddPointBuffered(sp.Point.Name, sp.Point.X, sp.Point.Y);
        }

        private void PauseUiChartTimer()
        {
            // Does nothing when no timer exists. Any exception from Stop is swallowed.
            try 
            { 
                _uiChartTimer?.Stop(); 
                
            }
            catch 
            { 

            }
        }

        private void ResumeUiChartTimer()
        {
            try 
            {
                // Starts the timer only if it exists and is stopped. In non-buffered mode it stays
                // absent.
                if (_uiChartTimer != null && !_uiChartTimer.Enabled) 
                {
                    _uiChartTimer.Start();

                }
            }
            catch 
            { 

            }
        }

      
        private void DisableBufferedRendering()
        {
            if (_uiChartTimer != null)
            {
                _uiChartTimer.Stop();
                // The Tick handler is removed and the field cleared, so a later
                // EnableBufferedRenderingIfNeeded call could create a new timer.
                _uiChartTimer.Tick -= UiChartTimer_Tick;
                _uiChartTimer = null;

            }
        }

        private void CreatePluginPanel()
        {
            _chartViewWindow = new ChartView
            {
              
                Text = LocaleHelper.GetString("Info.PluginName"),
                StartRecordImage = PluginBase.MainForm.FindImageEx("503", "play"),
                StopRecordImage = PluginBase.MainForm.FindImageEx("507", "stop"),
                OpenChartFileImage=  PluginBase.MainForm.FindImageEx("214", "openedfolder"),
                SaveChartFileImage = PluginBase.MainForm.FindImageEx("168", "save"),
                SettingsImage = PluginBase.MainForm.FindImageEx("127", "gear"),
            };

            // These two handlers turn the view's start and stop into the Start and Stop commands.
            _chartViewWindow.GraphStarted += new EventHandler<EventArgs>(_chartViewWindow_GraphStarted);
            _chartViewWindow.GraphStoped += new EventHandler<EventArgs>(_chartViewWindow_GraphStoped);


            EnableBufferedRenderingIfNeeded();

            PluginBase.MainForm.AssignToolbarStyle(_chartViewWindow);
            // The panel starts hidden. OpenPanel shows it.
            _pluginPanel = PluginBase.MainForm.CreateDockablePanel(_chartViewWindow, this._pluginGuid, this._pluginImage, DockState.Hidden);
        }

        private void CreateMenuItem()
        {
            // The shortcut comes from loaded settings, so a changed PanelShortcut takes effect at
            // the next startup.
            ToolStripMenuItem menuItem = new ToolStripMenuItem(
                LocaleHelper.GetString("Info.PluginName"),
                this._pluginImage,
                new EventHandler(this.OpenPanel), 
                this._settingObject.PanelShortcut);

            ToolStripMenuItem viewMenu = (ToolStripMenuItem)PluginBase.MainForm.FindMenuItem("ViewMenu");
            viewMenu.DropDownItems.Add(menuItem);
            PluginBase.MainForm.IgnoredKeys.Add(this._settingObject.PanelShortcut);
        }

        void _chartViewWindow_GraphStarted(object sender, EventArgs e)
        {
            // A Start payload carries group, port and point interval.
            ChartStartUpData info = new ChartStartUpData
            {
                Name = this._chartViewWindow.CurrentChartGroupName,
                PortName = this._chartViewWindow.CurrentPort,
                Interval = this._chartViewWindow.PointInterval
            };

            DispatchCommand(ChartEvent.Start, info);
        }

        void _chartViewWindow_GraphStoped(object sender, EventArgs e)
        {
            // A Stop payload sets no Interval, so it is sent as 0.
            ChartStartUpData info = new ChartStartUpData
            {
                Name = this._chartViewWindow.CurrentChartGroupName,
                PortName = this._chartViewWindow.CurrentPort
            };
            DispatchCommand(ChartEvent.Stop, info);
        }
        #endregion
        #endregion

        #region Callback
        public void OpenPanel(object sender, System.EventArgs e)
        {
            this._pluginPanel.Show();
        }

        public void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority)
        {
            // Every Command event that passes this check must be a DataEvent, or the cast throws.
            if (e.Type != EventType.Command) return;

            DataEvent de = (DataEvent)e;
       
            switch (de.Action)
            {
                case ChartEvent.Register:
                    // Because of the as cast, a payload of another type is passed to AddChartGroup
                    // as null.
                    ChartGroupData d = de.Data as ChartGroupData;
                    this._chartViewWindow.AddChartGroup(d);
                    break;
                // Serial events are matched by literal strings, not by ChartEvent constants. The
                // payload must be DeviceListData, or reading DeviceList throws.
                case "SerialEvent.DeviceList":
                    DeviceListData data = de.Data as DeviceListData ;
    
                    this._chartViewWindow.SetDeviceList(data.DeviceList);
                    break;
                case "SerialEvent.DevicesRefreshed":
                    // DevicesRefreshed carries a plain string array instead.
                    String[] devices = de.Data as String[];
                    this._chartViewWindow.SetDeviceList(devices);
                    break;
       
                case ChartEvent.SinglePoint:
                    // Every SinglePoint marks the view as modified, even when its point is dropped
                    // below.
                    this._chartViewWindow.IsModified = true;
                    var sp = de.Data as SinglePointData;
                    // Only points for the group currently shown are forwarded. Points for any
                    // other group are discarded here.
                    if (this._chartViewWindow.CurrentChartGroupName == sp.ChartName)
                    {
                        HandleSinglePointBuffered(de.Data);
                    }
                    break;

                case ChartEvent.DeviceReady:
                    // DeviceReady and DeviceClosed both carry a ChartCommandHeader. Its name and
                    // port identify the device to add or remove.
                    var readyHeader = de.Data as ChartCommandHeader;
                    _chartViewWindow.AddReadyDevice(readyHeader.Name, readyHeader.PortName);
                    break;

                case ChartEvent.DeviceClosed:
                    var closedHeader = de.Data as ChartCommandHeader;
                    _chartViewWindow.RemoveReadyDevice(closedHeader.Name, closedHeader.PortName);
                    break;
            }
        }
        #endregion
    }

    #region Settings

    /// <summary>
    /// Marked serializable so that ObjectSerializer can write it to the settings file.
    /// </summary>
    [Serializable]
    public class Settings
    {
        [LocalizedDisplayName("Disp.Smoothness")]
        [LocalizedDescription("Desc.Smoothness")]
        [DefaultValue(0.8f)]
        public float Smoothness
        {
            get { return _smoothness; }
            set 
            {
                // Values are clamped to the range 0 to 1. For example, -0.5 becomes 0, 1.7 becomes
                // 1, and 0.3 is kept.
                if (value < 0)
                {
                    _smoothness = 0; 
                }
                else if (value > 1)
                {
                    _smoothness = 1; 
                }
                else
                {
                    _smoothness = value;
                }
            
            }
        }
        /// <summary>
        /// The initial value matches DefaultValue, so property grids show an unchanged value as the
        /// default.
        /// </summary>
        float _smoothness=0.8f;

        [LocalizedDisplayName("Disp.PanelShortcut")]
        [LocalizedDescription("Desc.PanelShortcut")]
        [DefaultValue(Keys.Control | Keys.Alt | Keys.C)]
        public Keys PanelShortcut { get; set; } = Keys.Control | Keys.Alt | Keys.C;
    }
    #endregion
}
