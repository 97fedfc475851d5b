/*
 * Hosts the servo manager inside the editor. At start-up it localizes, prepares a data folder,
 * loads or creates the saved settings, registers the servo list view with the serial side,
 * subscribes to Command events, and builds the gauge panel and the PS2 editor menu entry. Serial
 * events arrive as Command actions in HandleEvent and are routed to a SerialClientManager that
 * keeps one ServoManagerView document per port name. Views are built on demand, take their icons
 * and defaults from the host and settings, and report to the one shared ServoWindow. Settings and
 * the joystick template library live as files in the data folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using WeifenLuo.WinFormsUI.Docking;
using PluginCore;
using PluginCore.Localization;
using JaltaVik.Robot;
using JaltaVik.SerialManager;

using BrightJade;
using BrightJade.Xml;
using BrightJade.Develop.UI;
using BrightJade.Serial;

using PluginCore.Helpers;
using PluginCore.Utilities;
using PluginCore.Controls;
using PluginCore.Managers;

namespace JaltaVik.ServoManager
{
    public class PluginMain : PluginCore.IPlugin, PluginCore.IEventHandler
    {
        /// <summary>
        /// Static because the instance initializer of _pluginHelp reads it, and C# field
        /// initializers may not refer to instance fields.
        /// </summary>
        private static String _pluginName = "ServoManager";
        private String _pluginGuid = "E31525ED-278C-4917-A8D8-7C099286CAEE";
        private String _servoWindowGuid = "67BFFAD6-BF2D-4C92-911B-E399C2E05EFD";

        /// <summary>
        /// Built once at construction, giving e.g.
        /// "file:/&lt;PluginDir&gt;/ServoManager/readme.txt"; it is not localized later.
        /// </summary>
        private String _pluginHelp = String.Format(
            "file:/{0}/{1}/readme.txt",
            PathHelper.PluginDir,
            _pluginName
        );

        private String _pluginDesc = "JaltaVik Servo Manager";
        private String _pluginAuth = "Jordan Lee";

        /// <summary>
        /// Full path of the joystick template XML in the plugin data folder; it is set in
        /// InitBasics and read again on every LoadJoystickTempleteLib call.
        /// </summary>
        private String _joystickTempleteLibFileName;

        /// <summary>
        /// Set in InitBasics, so LoadSettings and SaveSettings only work after that has run.
        /// </summary>
        private String _settingFilename;
        private Settings _settingObject;

        private Image _pluginImage;
        private Image _servoWindowImage;
        private Image _ps2ButtonEditorImage;

        /// <summary>
        /// Tracks one ServoManagerView document per serial port name and forwards Rx, Tx, open,
        /// close and error traffic to the matching view.
        /// </summary>
        private SerialClientManager<ServoManagerView> _servoListViewManager;

        private DockContent _servoWindowPanel;
        /// <summary>
        /// Single gauge window shared by all open views; it is fed by OnServoGroupUpdated and
        /// OnSelectedServosChanged.
        /// </summary>
        private ServoWindow _servoWindow;

        #region Required Properties

        /// <summary>
        /// Api level of the plugin
        /// </summary>
        public Int32 Api
        {
            get { return 1; }
        }
        /// <summary>
        /// Plugin version
        /// </summary>
        public String Version
        {
            // Read from the executing assembly's version on every access.
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        /// <summary>
        /// Name of the plugin
        /// </summary>
        public String Name
        {
            get { return _pluginName; }
        }
        /// <summary>
        /// GUID of the plugin
        /// </summary>
        public String Guid
        {
            get { return _pluginGuid; }
        }
        /// <summary>
        /// Path to the Help
        /// </summary>
        public String Help
        {
            get { return _pluginHelp; }
        }
        /// <summary>
        /// Author of the plugin
        /// </summary>
        public String Author
        {
            get { return _pluginAuth; }
        }
        /// <summary>
        /// Description of the plugin
        /// </summary>
        public String Description
        {
            get { return _pluginDesc; }
        }
        /// <summary>
        /// Settings of the plugin
        /// </summary>
        [Browsable(false)]
        public Object Settings
        {
            // Hidden from property grids by Browsable(false); returns the live Settings instance,
            // which SaveSettings writes out.
            get { return _settingObject; }
        }

        #endregion

        #region Required Methods

        /// <summary>
        /// Initialization the plugins
        /// </summary>
        private void InitBasics()
        {
            // Creates <DataDir>/ServoManager if needed, so the settings file, the template library
            // and the view layout files have a folder to be written to.
            string dataPath = Path.Combine(PathHelper.DataDir, _pluginName);
            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }

            _pluginImage = PluginBase.MainForm.FindImage("134");
            _servoWindowImage = PluginBase.MainForm.FindImage("528");
            _ps2ButtonEditorImage = PluginBase.MainForm.FindImage("141");

            _settingFilename = Path.Combine(dataPath, "Settings.fsdb");
            _joystickTempleteLibFileName = Path.Combine(dataPath, "JoystickTempleteLib.xml");
            _servoListViewManager = new SerialClientManager<ServoManagerView>();
        }

        private void DispatchCommand(string action, object data)
        {
            // Wraps the action name and payload in a Command event and sends it through the host
            // event bus.
            DataEvent de = new DataEvent(EventType.Command, action, data);
            EventManager.DispatchEvent(this, de);
        }
        private void AddEventHandlers()
        {
            // Only Command events are subscribed, which is why HandleEvent acts on no other type.
            EventManager.AddEventHandler(this, EventType.Command);
        }

        private void InitLocalization()
        {
            // en_US and zh_CN are used as they are; any other host locale falls back to the fi_FI
            // resources.
            switch (PluginBase.MainForm.Settings.LocaleVersion)
            {
                case LocaleVersion.en_US:
                    Resources.LocaleHelper.Initialize(LocaleVersion.en_US);
                    break;
                case LocaleVersion.zh_CN:
                    Resources.LocaleHelper.Initialize(LocaleVersion.zh_CN);
                    break;
                default:
                    Resources.LocaleHelper.Initialize(LocaleVersion.fi_FI);
                    break;
            }

            // Replaces the fixed description with its localized text, so Description changes once
            // Initialize has run.
            _pluginDesc = Resources.LocaleHelper.GetString("Info.Description");
        }

        private void LoadSettings()
        {
            // A fresh instance serves as the type template for deserialization and as the value
            // kept when no file exists.
            this._settingObject = new Settings();

            // When the file is missing, InitSettings keeps this default instance and saves it,
            // which creates the file.
            if (!File.Exists(_settingFilename))
            {
                InitSettings();
            }
            else
            {
                // If the stored data cannot be read as Settings, the cast yields null and the
                // check below replaces it.
                Object obj = ObjectSerializer.Deserialize(_settingFilename, this._settingObject);
                this._settingObject = obj as Settings;
            }

            if (this._settingObject == null)
            {
                // With _settingObject null, InitSettings creates defaults and writes them over the
                // unreadable file.
                InitSettings();
            }
            // Subscribed only after the final instance is chosen, so the handler watches the
            // object that is actually kept.
            _settingObject.ServoSpeedArgsChanged += _settingObject_ServoSpeedArgsChanged;
        }

        private void _settingObject_ServoSpeedArgsChanged(object sender, EventArgs e)
        {
            // Pushes the new speed values to every open view, not only the active one.
            foreach (ServoManagerView view in _servoListViewManager.Clients)
            {
                SetServoSpeed(view);
            }
        }

        private void SetServoSpeed(ServoManagerView view)
        {
            view.ServoSpeedFast = this._settingObject.ServoSpeedFast;
            view.ServoSpeedMedium = this._settingObject.ServoSpeedMedium;
            view.ServoSpeedSlow = this._settingObject.ServoSpeedSlow;
        }

        /// <summary>
        /// Creates defaults only when nothing is loaded, then always writes the result to disk.
        /// </summary>
        private void InitSettings()
        {
            if (this._settingObject == null)
            {
                this._settingObject = new Settings();
            }
            SaveSettings();
        }

        private void SaveSettings()
        {
            ObjectSerializer.Serialize(this._settingFilename, this._settingObject);
        }

        /// <summary>
        /// Clean up
        /// </summary>
        public void Dispose()
        {
            // Settings are written on shutdown, so changes made during the session are kept for
            // the next start.
            this.SaveSettings();
        }

        /// <summary>
        /// Initializes the plugin
        /// </summary>
        public void Initialize()
        {
            // Order matters: localization comes before anything that reads LocaleHelper strings.
            // InitBasics sets the file paths and the manager that LoadSettings and later steps
            // use. Settings must be loaded before CreateMenuItem reads the editor shortcut.
            InitLocalization();
            InitBasics();
            LoadSettings();
            RegisterAllClient();
            AddEventHandlers();

            CreatePluginPanel();
            CreateMenuItem();            
        }

        private void CreatePluginPanel()
        {
            // The gauge window shows the first selected servo of the view that last reported its
            // servo group.
            _servoWindow = new ServoWindow();
            _servoWindow.Text = Resources.LocaleHelper.GetString("UI.Servo");
            // Docked on the right and identified by its own GUID, which is separate from the
            // plugin GUID.
            _servoWindowPanel = PluginBase.MainForm.CreateDockablePanel(_servoWindow, _servoWindowGuid, _servoWindowImage, DockState.DockRight);
        }


        private void CreateMenuItem()
        {
            // The editor entry goes into the host's View menu with its shortcut taken from
            // settings; that shortcut is also added to the host's IgnoredKeys list.
            ToolStripMenuItem viewMenu = (ToolStripMenuItem)PluginBase.MainForm.FindMenuItem("ViewMenu");
            viewMenu.DropDownItems.Add(new ToolStripMenuItem(
                Resources.LocaleHelper.GetString("UI.PS2ButtonEditor"),
                _ps2ButtonEditorImage,
                new EventHandler(ShowPS2ButtonEditor),
                _settingObject.PS2ButtonEditorShortcut)
            );
            PluginBase.MainForm.IgnoredKeys.Add(_settingObject.PS2ButtonEditorShortcut);
        }

        public JoystickTempleteLib LoadJoystickTempleteLib()
        {
            JoystickTempleteLib lib;
            // An existing file is loaded again on each call, so each caller sees what is currently
            // on disk.
            if (File.Exists(_joystickTempleteLibFileName))
            {
                lib = XmlFile.Load<JoystickTempleteLib>(this._joystickTempleteLibFileName);
            }
            else
            {
                // 创建新的JoystickTempleteLib
                lib = new JoystickTempleteLib();
                // Without a file, the default templates are built and saved, so later calls load
                // them from the file.
                lib.LoadDefaultTemplete();
                lib.Save(this._joystickTempleteLibFileName);
            }
            return lib;
        }
        public void ShowPS2ButtonEditor(object sender, EventArgs e)
        {
            // 显示PS2手柄编辑器对话框
            PS2ButtonEditorDialog dialog = new PS2ButtonEditorDialog();
            JoystickTempleteLib lib = LoadJoystickTempleteLib();
            // The dialog edits the templates of a freshly loaded library.
            dialog.SetTempletes(lib.Templetes);

            // Only OK writes the edited templates back; any other result leaves the file and the
            // open views unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // 更新文件Templetes
                lib.Templetes = dialog.GetTempletes();
                lib.Save(this._joystickTempleteLibFileName);

                // The same saved library is pushed to every open view, so all ports use the
                // updated templates.
                foreach (ServoManagerView view in _servoListViewManager.Clients)
                {
                    view.UpdateJoystickTempleteLib(lib);
                }
            }
        }

        public void OpenPanel(object sender, EventArgs e)
        {
            // Shows the gauge panel that CreatePluginPanel built during Initialize.
            _servoWindowPanel.Show();
        }

        private void OnRx(string portName, byte[] data)
        {
            // Incoming bytes are routed by port name to the view for that port.
            _servoListViewManager.ProcessRx(portName, data);
        }
        private void OnTx(string clientID, string portName, byte[] data)
        {
            // Outgoing bytes carry the sending client's ID along with the port name.
            _servoListViewManager.ProcessTx(clientID, portName, data);
        }
        private void OnPortOpen(string portName)
        {
            _servoListViewManager.PortOpen(portName, -1);
        }
        private void OnPortClose(string portName)
        {
            // The manager is told first; the view is then looked up by port so that its servos can
            // be marked offline.
            _servoListViewManager.PortClose(portName);//关闭

            // 设置所有的舵机状态成为离线状态
            var client = this._servoListViewManager.GetDocument(portName)?.Client;
            // No view is open for this port, so there are no servos to mark.
            if (client == null)
                return;

            client.SetAllServosOffline();

        }
        private void RegisterAllClient()
        {
            // Registers the view type under its localized name; the same call is repeated whenever
            // a SerialEvent.RegisterRequest command arrives.
            SerialClientManager<ServoManagerView>.RegisterClient(Resources.LocaleHelper.GetString("Info.ServoListView"), true);
        }

       
        private void ShowClientWindow(SerialClientInvokeData data)
        {
            // Invocations that carry another manager's ID are ignored.
            if (_servoListViewManager.ID == data.ID)
                ShowServoListView(data);
        }

        private void ShowServoListView(SerialClientInvokeData data)
        {
            Form mainForm = (Form)PluginBase.MainForm;

            // Serial events may arrive on another thread. The call re-posts itself to the main
            // form's UI thread and returns, then runs in full on that second pass.
            if (mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(new MethodInvoker(() => ShowServoListView(data)));
                return;
            }

            // At most one document exists per port: an existing one is shown, otherwise a new view
            // is built.
            SerialClientDocument<ServoManagerView> doc = _servoListViewManager.GetDocument(data.PortName);

            if (doc == null)
            {
                // 创建ServoManagerView
                ServoManagerView client = new ServoManagerView();
                client.Dock = DockStyle.Fill;
                client.PortName = data.PortName;
                // Layout files are kept in the same plugin data folder as the settings.
                client.SetLayoutFiles(Path.Combine(PathHelper.DataDir, _pluginName));

                // 设置工具栏
                PluginBase.MainForm.SetToolbar(client);
                // 设置舵机的速度
                SetServoSpeed(client);

                // Each icon is fetched from the host by an index and a name; one index serves
                // several buttons, such as "33" for every add button.
                client.StartImage = PluginBase.MainForm.FindImageEx("503", "play");
                client.StopImage = PluginBase.MainForm.FindImageEx("507", "stop");
                client.ScanServosImage = PluginBase.MainForm.FindImageEx("464", "radar");
                client.AddServosImage = PluginBase.MainForm.FindImageEx("33", "addservo");
                client.RemoveServosImage = PluginBase.MainForm.FindImageEx("111", "deleteservo");
                client.AddPositionImage = PluginBase.MainForm.FindImageEx("33", "addposition");
                client.RemovePositionImage = PluginBase.MainForm.FindImageEx("111", "deleteposition");
                client.ReorderPositionCaptionImage = PluginBase.MainForm.FindImageEx("535", "tags");
                client.ReorderActionCaptionImage = PluginBase.MainForm.FindImageEx("535", "tags");
                client.ReorderMacroCaptionImage = PluginBase.MainForm.FindImageEx("535", "tags");

                client.PositionDetailImage = PluginBase.MainForm.FindImageEx("411", "pindetails");
                client.GotoPositionImage = PluginBase.MainForm.FindImageEx("243", "gotoposition");
                client.ConvertToActionImage = PluginBase.MainForm.FindImageEx("32", "action");
                client.MeasurePositionImage = PluginBase.MainForm.FindImageEx("95", "anglegrinder");


                client.AddActionImage = PluginBase.MainForm.FindImageEx("33", "addaction");
                client.OpenProjectImage = PluginBase.MainForm.FindImageEx("214", "openedfolder");
                client.SaveProjectImage = PluginBase.MainForm.FindImageEx("168", "save");
                client.NewProjectImage = PluginBase.MainForm.FindImageEx("275", "documents");

                client.RemoveActionImage = PluginBase.MainForm.FindImageEx("111", "deleteaction");
                client.RunActionImage = PluginBase.MainForm.FindImageEx("243", "runaction");

                client.AddMacroImage = PluginBase.MainForm.FindImageEx("33", "addmacro");
                client.RemoveMacroImage = PluginBase.MainForm.FindImageEx("111", "deletemacro");
                client.RunMacroImage = PluginBase.MainForm.FindImageEx("503", "runmacro");
                client.PauseMacroImage = PluginBase.MainForm.FindImageEx("502", "pausemacro");
                client.StopMacroImage = PluginBase.MainForm.FindImageEx("507", "stopmacro");


                client.AddCommandImage = PluginBase.MainForm.FindImageEx("33", "addcommand");
                client.RemoveCommandImage = PluginBase.MainForm.FindImageEx("111", "deletecommand");
                client.AscendCommandImage = PluginBase.MainForm.FindImageEx("8", "scrollup");
                client.DescendCommandImage = PluginBase.MainForm.FindImageEx("22", "scrolldown");

                client.AngleUnitImage = PluginBase.MainForm.FindImageEx("122", "trigonometry");

                client.AddJoystickTableImage = PluginBase.MainForm.FindImageEx("33", "addjoystick");
                client.RemoveJoystickTableImage = PluginBase.MainForm.FindImageEx("111", "deletejoystick");

                client.ExportDataImage = PluginBase.MainForm.FindImageEx("60", "exportdata");
                client.ImportDataImage = PluginBase.MainForm.FindImageEx("74", "importdata");

                client.EditButtonPressMacroImage = PluginBase.MainForm.FindImageEx("509", "buttonp");
                client.EditButtonLongPressMacroImage = PluginBase.MainForm.FindImageEx("510", "buttonl");
                client.EditButtonUpMacroImage = PluginBase.MainForm.FindImageEx("511", "buttonu");

                client.AddPS2ButtonImage = PluginBase.MainForm.FindImageEx("33", "addbutton");
                client.RemovePS2ButtonImage = PluginBase.MainForm.FindImageEx("111", "deletebutton");

                client.SelectedServosImage = PluginBase.MainForm.FindImageEx("157", "hand");

                client.CanvasGridModeImage = PluginBase.MainForm.FindImageEx("368", "grid");
                client.CanvasRealTimeModeImage = PluginBase.MainForm.FindImageEx("123", "clock");
                client.CanvasGridLockImage = PluginBase.MainForm.FindImageEx("246", "alock");
                client.SetStreamSkinColorImage = PluginBase.MainForm.FindImageEx("130", "colorwheel");
                client.MultiSelectImage = PluginBase.MainForm.FindImageEx("335", "multi");
                client.GotoPositionFromCanvasImage = PluginBase.MainForm.FindImageEx("351", "gotoposition");
                client.EditStepDegreeImage = PluginBase.MainForm.FindImageEx("472", "vector");
                client.EditStepIntervalImage = PluginBase.MainForm.FindImageEx("462", "timespan");

                client.CopyActionCaptionImage = PluginBase.MainForm.FindImageEx("292", "copyaction");
                client.StepActionImage = PluginBase.MainForm.FindImageEx("503", "flow");

                client.GenerateMacroDefinationImage = PluginBase.MainForm.FindImageEx("293", "cpp");
                client.GenerateActionDefinationImage = PluginBase.MainForm.FindImageEx("293", "cpp");

                client.ReleaseAllServosImage = PluginBase.MainForm.FindImageEx("248", "unlockservo");
                client.HoldAllServosImage = PluginBase.MainForm.FindImageEx("246", "lockservo");

                client.ServoPadLayoutImage = PluginBase.MainForm.FindImageEx("385", "layout");

                // These defaults are copied once, when the view is created; only the speed values
                // are pushed to existing views later, through ServoSpeedArgsChanged.
                client.IsServoHoldOnDefault = this._settingObject.IsServoHoldOnDefault;
                client.IsServoSynDefault = this._settingObject.IsServoSynDefault;
                client.IsAddPositionAfterMeasureDegree = this._settingObject.IsAddPositionAfterMeasureDegree;

                // Both events feed the one shared gauge window.
                client.ServoGroupUpdated += OnServoGroupUpdated;
                client.SelectedServosChanged += OnSelectedServosChanged;

                // Each new view reads the joystick library from disk, and the default file is
                // created on first use.
                client.UpdateJoystickTempleteLib(this.LoadJoystickTempleteLib());

                // 创建ServoManagerView对应的停靠窗口DockContent
                if (data.IsPortOpen)
                    client.PortOpen();
                else
                    client.PortClose();
                // The view's port state is set from the invoke data before it is docked as a
                // document.
                DockContent content = PluginBase.MainForm.CreateCustomDocument(client);
                // 设置窗口的文本
                content.Text = string.Format("{0}-{1}", data.PortName, Resources.LocaleHelper.GetString("Info.ServoListView"));
                // This hook lets the view save a modified project and veto the close.
                content.FormClosing += OnServoListViewClosing;
                // Registering the document is what lets GetDocument, GetClient and the Rx, Tx and
                // close routing find this view later.
                doc = new SerialClientDocument<ServoManagerView>(data.PortName, content, client);
                _servoListViewManager.AddClientDocument(doc, false);
            }
            else
            {
                // Brings back the existing window instead of creating a second view for the same
                // port.
                doc.Window.Show();
            }
        }

        private void OnSelectedServosChanged(object sender, DataEventArgs<SelectedItem<byte>> e)
        {
            // A selection on another port than the one shown does not concern the gauge.
            if (e.Data.PortName == _servoWindow.PortName)
            {
                _servoWindow.UpdateServoGroup(e.Data.Items);
            }
        }

        private void OnServoGroupUpdated(object sender, DataEventArgs<ServoGroup> e)
        {
            // Group updates are not filtered by port, so a report from any view replaces what the
            // gauge shows.
            _servoWindow.UpdateServoGroup(e.Data);
        }


        private void OnServoListViewClosing(object sender, FormClosingEventArgs e)
        {
            // 处理ServoListView关闭的过程中要做的事情
            DockContent content = sender as DockContent;

            // SaveModifiedProject decides the outcome: Cancel keeps the window open, and any other
            // result lets it close.
            DialogResult ret = _servoListViewManager.GetClient(content).SaveModifiedProject();
            if (ret == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the incoming events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority)
        {
            EventType type = e.Type;
            if (type == EventType.Command)
            {
                // The payload type depends on the action. Open, Rx and Tx carry event-args
                // objects, Close carries the port name as a string, and ClientInvoke carries
                // SerialClientInvokeData.
                DataEvent de = (DataEvent)e;
                switch (de.Action)
                {
                    case "SerialEvent.Open":
                        SerialPortEventArgs args = (SerialPortEventArgs)de.Data;
                        this.OnPortOpen(args.PortName);
                        break;
                    case "SerialEvent.Close":
                        string portName = (string)de.Data;
                        this.OnPortClose(portName);
                        break;
                    case "SerialEvent.Rx":
                        SerialPortEventArgs rxArgs = de.Data as SerialPortEventArgs;
                        this.OnRx(rxArgs.PortName, rxArgs.Data);
                        break;
                    case "SerialEvent.Tx":
                        SerialClientEventArgs txArgs = de.Data as SerialClientEventArgs;
                        this.OnTx(txArgs.ClientID, txArgs.PortName, txArgs.Data);
                        break;
                    case "SerialEvent.ClientInvoke":
                        SerialClientInvokeData invokeData = de.Data as SerialClientInvokeData;
                        this.ShowClientWindow(invokeData);
                        break;
                    case "SerialEvent.Error":
                        // "SerialEvent.Error" carries the port name as a plain string.
                        _servoListViewManager.PortError((string)de.Data);
                        break;
                    case "SerialEvent.RegisterRequest":
                        this.RegisterAllClient();
                        break;
                    // Unknown actions are ignored.
                    default:
                        break;
                }
            }
        }
        #endregion
    }
}
