/*
 * Drives servos through a serial link that the host owns. It scans IDs across bauds, reads and
 * shows each servo's basic data, edits parameter sets kept in project files, and sends motion
 * commands from the mode pads. Outgoing packets go through _tx and reach the host as DataSent.
 * Incoming bytes arrive in ProcessRx, are moved onto the UI thread and fed to _rx, whose response
 * events advance the read and write sequences. Scanning and basic-data reading are step-by-step
 * sequences kept in private fields, advanced by _scanTimer ticks or by the reply to the previous
 * request. Port changes are only requested through events, and PortOpen, PortClose and PortError
 * bring the results back, which the scan's baud switching depends on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Drawing;
using BrightJade;
using JaltaVik.SerialManager;
using JaltaVik.Servo;
using JaltaVik.Servo.Protocol;
using JaltaVik.ServoPanel.Resources;
using JaltaVik.Servo.Internal.Protocol;
using Jaltavik.Chart;


namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// The ISerialClient members are split over two regions below. The UI-thread marshalling done
    /// in ControlEnabledWithSerial, ProcessRx and the timer handlers is what lets the reply
    /// handlers update controls directly.
    /// </summary>
    public class ServoPanelView : UserControl , ISerialClient
    {
        #region public static member
        /// <summary>
        /// Highest servo ID the scan pings. A sweep covers 0 to this value inclusive, so the
        /// default gives 255 pings per baud: ID 0 from StartScan, then one per 20 ms tick. It is
        /// also the denominator of the scan progress percentage.
        /// </summary>
        public static int ScanIDMax = 254;
        /// <summary>
        /// Copied into the angle and multi-turn pads only in the constructor, so it must be set
        /// before a ServoPanelView is created. Changing it later does not reach panels that already
        /// exist.
        /// </summary>
        public static bool EnableFineAngleAdjustment = false;

        /// <summary>
        /// A servo's baud index is its position here plus one, so index 1 is 9600 and index 8 is
        /// 1000000. UpdateBaudList filters this list by AvailableBaudList, and the write-baud
        /// rescan reads it by index.
        /// </summary>
        public static readonly List<int> AllowedBaudList = new List<int>()
        {
            9600,19200,38400,57600,115200,250000,500000,1000000
        };
        #endregion

        #region private member
        /// <summary>
        /// A System.Timers timer, whose Elapsed event is raised off the UI thread.
        /// _dataTimer_Elapsed therefore reposts itself before touching controls or _tx.
        /// </summary>
        private System.Timers.Timer _dataTimer;
        /// <summary>
        /// Bauds the port offers, as set by the host. Null means every entry of AllowedBaudList is
        /// offered.
        /// </summary>
        private IList<int> _availableBaudList = null;
        /// <summary>
        /// List item that was selected when control mode was entered. While control mode is on, any
        /// selection change is put back to this item.
        /// </summary>
        private BrightIdeasSoftware.OLVListItem _selectedServo;
        private DateTime _chartTime;

        #region Scanning Handle Fields
        /// <summary>
        /// Servos found by the scan, looked up by ID. Read-data replies for IDs not in it are
        /// ignored, and ReadBasicData refuses such IDs.
        /// </summary>
        private ServoDataModel _servoDataModel = new ServoDataModel();
        /// <summary>
        /// True while a sweep is running. Only then do ping replies add servos, and _scanTimer
        /// ticks do nothing while it is false.
        /// </summary>
        private bool _isScanning = false;
        /// <summary>
        /// Set by Scan so that the first tick chooses between sweeping at the current baud and
        /// reconnecting at the first baud of _baudList, instead of sending a ping.
        /// </summary>
        private bool _isFirstScanning = false;
        /// <summary>
        /// Last ID pinged in the current sweep. Scan and StartScan reset it to 0.
        /// </summary>
        private byte _scanID = 0;
        /// <summary>
        /// True from Reconnect until the PortOpen that follows it. PortClose uses it to request a
        /// reopen at _reconnectBaud, and PortError clears it, which abandons the baud switch.
        /// </summary>
        private bool _isReconnect = false;
        private int _reconnectBaud;
        /// <summary>
        /// Run once the port has reopened at the new baud. The scan always passes StartScan here.
        /// </summary>
        private Action _afterReconnect;
        /// <summary>
        /// Position in _baudList of the baud being swept. The tick handler advances it when a sweep
        /// finds no servo.
        /// </summary>
        private int _scanningBaudIndex = 0;

        /// <summary>
        /// A single progress dialog used by both scanning and basic-data reading. It is hidden and
        /// shown again rather than created anew.
        /// </summary>
        private ProcessDialog _processDialog = new ProcessDialog();
        /// <summary>
        /// Bauds to sweep, in order, for the current Scan. Every call rebuilds the list.
        /// </summary>
        private List<int> _baudList = new List<int>();
        /// <summary>
        /// Maps a combo box index to its baud. Index 0 is the auto-scanning entry and has no key
        /// here.
        /// </summary>
        private Dictionary<int, int> _index2BaudMap = new Dictionary<int, int>();
        #endregion

        #region Basic Data Reading fields
        /// <summary>
        /// ID whose fields are being read. Replies from other IDs do not advance the sequence.
        /// </summary>
        private byte _basicDataServoID;
        /// <summary>
        /// Number of the last field requested, 1 to 8. It is 0 only before the first request, and
        /// the next reply must carry it as DataID to move the sequence on.
        /// </summary>
        private int _basicDataFieldIndex = 0;
        /// <summary>
        /// Chosen for each read. True rebuilds the list view and clears the panel when the read is
        /// done. False only refreshes the rows, so the selection and the panel stay.
        /// </summary>
        private bool _isListupdated = false;
        /// <summary>
        /// Snapshot of the scanned servos taken by ReadAllBasicData. Null during a single-servo
        /// read, which makes the sequence end after that servo.
        /// </summary>
        private ServoData[] _servoDataList = null;
        private bool _isBasicDataReading = false;
        /// <summary>
        /// Index into _servoDataList of the servo whose fields are being read.
        /// </summary>
        private int _servoCountIndex = 0;
        #endregion

        #region Writing UserData fields
        /// <summary>
        /// Whether the last WriteBatchData kept the selected servo's ID. The write and
        /// protected-write replies use it to choose between the old ID and _newID.
        /// </summary>
        private bool _isTheSameID = true;
        /// <summary>
        /// ID written by the last allowed WriteBatchData. The follow-up protected write, re-read
        /// and list update address the servo by this ID.
        /// </summary>
        private byte _newID = 0;
        private bool _isTheSameBaud = true;
        /// <summary>
        /// Baud index from the last WriteBatchData. The WriteBaudIndex reply uses it to pick the
        /// baud for the rescan.
        /// </summary>
        private byte _newBaudIndex = 0;
        #endregion

        /// <summary>
        /// Decides what a ReadBatchData reply is used for: filling the pads, or opening the ID or
        /// baud dialog. It also decides what follows a successful batch write. Only
        /// ReadBatchData(WorkType) changes it.
        /// </summary>
        private WorkType _workType = WorkType.Nomal;

        /// <summary>
        /// Set once the window handle is destroyed. Deferred UI updates and selection handling
        /// check it and do nothing after that.
        /// </summary>
        private bool _controlDestroyed = false;

        #endregion

        #region public property

        /// <summary>
        /// Setting this also enables or disables the Save menu item, so Save is offered only while
        /// there are unsaved changes. Save As is left as it is.
        /// </summary>
        public bool IsModified
        {
            get { return _isModified; }
            set {
                _mnuSaveProject.Enabled = value;
                _isModified = value;
            }
        }

        /// <summary>
        /// Kept only in the read-only toolbar text box. An empty name makes SaveProject ask for a
        /// file.
        /// </summary>
        public string ProjectFileName
        {
            get { return _txtProjectName.Text; }
            set { _txtProjectName.Text = value;}
        }

        #region ISerialClient Implementation

        /// <summary>
        /// A constant string, the same for every instance. It is placed in each
        /// SerialClientEventArgs raised through DataSent.
        /// </summary>
        public string ID
        {
            get
            {
                return "4FA4FA1B-8933-459F-AD8B-40D3F3C4BC9A";
            }
        }

        public string PortName { get; set; }

        /// <summary>
        /// The scan compares this with the first baud of _baudList to decide whether a reconnect is
        /// needed, and shows it in the scan result. GetPacketInterval divides by it.
        /// </summary>
        public int Baud { get; set; }

        /// <summary>
        /// True for any port name that does not start with COM. The name is upper-cased before the
        /// check, so "com3" counts as a COM port.
        /// </summary>
        public bool IsNullDevice
        {
            get { return !PortName.ToUpper().StartsWith("COM"); }
        }

        #endregion
        #endregion

        #region public event
        /// <summary>
        /// The control never opens or closes the port itself. It raises these requests, and the
        /// baud switching during a scan relies on PortClose and PortOpen being called afterwards.
        /// </summary>
        public event EventHandler<SerialClientEventArgs> DataSent;
        public event EventHandler<SerialPortEventArgs> OpenPortRequested;
        public event EventHandler<SerialPortEventArgs> OpenPortWithBaudRequested;
        public event EventHandler<SerialPortEventArgs> ClosePortRequested;
        /// <summary>
        /// Raised only by Reconnect, as the first step of changing baud during a scan.
        /// </summary>
        public event EventHandler<SerialPortEventArgs> ForcedClosePortRequested;

        /// <summary>
        /// Raised at the end of OpenProject(string), after the loaded sets are in the pad and
        /// IsModified has been cleared.
        /// </summary>
        public event EventHandler ProjectOpened;

        protected void OnProjectOpened(object sender, EventArgs e)
        {
            if (ProjectOpened != null) ProjectOpened(sender, e);
        }

        /// <summary>
        /// Each On method raises its event only when a handler is attached, and passes sender and
        /// args on unchanged.
        /// </summary>
        protected virtual void OnOpenPortRequested(object sender, SerialPortEventArgs e)
        {
            if (OpenPortRequested != null) OpenPortRequested(sender, e);
        }

        protected virtual void OnClosePortRequested(object sender, SerialPortEventArgs e)
        {
            if (ClosePortRequested != null) ClosePortRequested(sender, e);
        }

        protected virtual void OnForcedClosePortRequested(object sender, SerialPortEventArgs e)
        {
            if (ForcedClosePortRequested != null) ForcedClosePortRequested(sender, e);
        }

        protected virtual void OnDataSent(object sender, SerialClientEventArgs e)
        {
            if (DataSent != null) DataSent(sender, e);
        }

        protected virtual void OnOpenPortWithBaudRequested(object sender, SerialPortEventArgs e)
        {
            if (OpenPortWithBaudRequested != null) OpenPortWithBaudRequested(sender, e);
        }
        #endregion

        #region private data
        /// <summary>
        /// Builds and sends packets. Its DataSent is forwarded as this control's DataSent in
        /// _tx_DataSent.
        /// </summary>
        DataTransmitter _tx = new DataTransmitter();
        /// <summary>
        /// Collects the bytes passed in by ProcessRx and raises the response events that the
        /// constructor subscribes to.
        /// </summary>
        DataReceiver _rx = new DataReceiver();
        /// <summary>
        /// Whether the pad's local parameter set has already been filled for this project. While
        /// false, the next Normal batch-data reply copies the servo's values into it. After that,
        /// replies only update the remote side.
        /// </summary>
        bool _localParameterExists = false;
        /// <summary>
        /// The same rule as _localParameterExists, for the protected (internal) set filled by the
        /// protected batch-data reply.
        /// </summary>
        bool _localInternalParameterExists = false;
        ServoParameterProject _servoParameterProject = new ServoParameterProject();
        private bool _isModified = false;
        /// <summary>
        /// Set by the angle pad just before it sends a command and cleared just after. While it is
        /// true, _dataTimer_Elapsed skips its angle read.
        /// </summary>
        private bool _stopReadAngleUpdate = false;

        /// <summary>
        /// These hold tab indices, not the pages' Tag strings. The constructor recomputes the wheel
        /// and damping values after removing the wheel page, so with the pages in their current
        /// order the five values become 0, 1, 2, -1 and 3.
        /// </summary>
        private int _pageParameterTag = 0;
        private int _pageAngleModeTag = 1;
        private int _pageMultiTurnAngleModeTag = 2;
        private int _pageWheelModeTag = 3;
        private int _pageDampingModeTag = 4;
        /// <summary>
        /// Tab index before the latest change. _tabControl_SelectedIndexChanged uses it to run
        /// actions for the page being left.
        /// </summary>
        private int _oldPageIndex = 0;
        
        /// <summary>
        /// Gates DataPoint, so chart points are emitted only between StartDataRecord and
        /// StopDataRecord.
        /// </summary>
        private bool _isStartDataRecord = false;
        #endregion

        #region public constructor

        /// <summary>
        /// Creates the controls, localizes them, then subscribes to the receiver, the pads, the
        /// data timer and the progress dialog. The page indexes and the fine-angle flag are set
        /// last, once the tab pages exist.
        /// </summary>
        public ServoPanelView()
        {
            InitializeComponent();

            // initialize localizations
            Locale();

            // Lets deferred UI work skip itself once the control is torn down.
            this.HandleDestroyed += new EventHandler(OnHandleDestroyed);

            _tx.DataSent += new EventHandler<BrightJade.Serial.SerialDataEventArgs>(_tx_DataSent);

            // ProcessRx feeds _rx only on the UI thread, and the handlers below update controls
            // without marshalling of their own.
            _rx.PingResponsed += new EventHandler<DataEventArgs<PingResponse>>(_rx_PingResponsed);
            _rx.ResetUserDataResponsed += new EventHandler<DataEventArgs<ResetUserDataResponse>>(_rx_ResetUserDataResponsed);
            _rx.ReadDataResponsed += new EventHandler<DataEventArgs<ReadDataResponse>>(_rx_ReadDataResponsed);
            _rx.WriteDataResponsed += new EventHandler<DataEventArgs<WriteDataResponse>>(_rx_WriteDataResponsed);
            _rx.ReadBatchDataResponsed += new EventHandler<DataEventArgs<ReadBatchDataResponse>>(_rx_ReadBatchDataResponsed);
            _rx.WriteBatchDataResponsed += new EventHandler<DataEventArgs<WriteBatchDataResponse>>(_rx_WriteBatchDataResponsed);
            _rx.MoveOnWheelModeResponsed += new EventHandler<DataEventArgs<MoveOnWheelModeResponse>>(_rx_MoveOnWheelModeResponsed);
            _rx.MoveOnAngleModeResponsed += new EventHandler<DataEventArgs<MoveOnAngleModeResponse>>(_rx_MoveOnAngleModeResponsed);
            _rx.MoveOnAngleModeExByTimeResponsed += new EventHandler<DataEventArgs<MoveOnAngleModeExByIntervalResponse>>(_rx_MoveOnAngleModeExByTimeResponsed);
            _rx.MoveOnAngleModeExByVelocityResponsed += new EventHandler<DataEventArgs<MoveOnAngleModeExByVelocityResponse>>(_rx_MoveOnAngleModeExByVelocityResponsed);
            _rx.MoveOnDampingModeResponsed += new EventHandler<DataEventArgs<MoveOnDampingModeResponse>>(_rx_MoveOnDampingModeResponsed);
            _rx.ReadAngleResponsed += new EventHandler<DataEventArgs<ReadAngleResponse>>(_rx_ReadAngleResponsed);
            _rx.MoveOnMultiTurnAngleModeResponsed += new EventHandler<DataEventArgs<MoveOnMultiTurnAngleModeResponse>>(_rx_MoveOnMultiTurnAngleModeResponsed);
            _rx.MoveOnMultiTurnAngleModeExByTimeResponsed += new EventHandler<DataEventArgs<MoveOnMultiTurnAngleModeExByIntervalResponse>>(_rx_MoveOnMultiTurnAngleModeExByTimeResponsed);
            _rx.MoveOnMultiTurnAngleModeExByVelocityResponsed += new EventHandler<DataEventArgs<MoveOnMultiTurnAngleModeExByVelocityResponse>>(_rx_MoveOnMultiTurnAngleModeExByVelocityResponsed);
            _rx.ReadMultiTurnAngleResponsed += new EventHandler<DataEventArgs<ReadMultiTurnAngleResponse>>(_rx_ReadMultiTurnAngleResponsed);
            _rx.ResetMultiTurnAngleResponsed += new EventHandler<DataEventArgs<ResetMultiTurnAngleResponse>>(_rx_ResetMultiTurnAngleResponsed);
            _rx.SetOriginPointResponsed += new EventHandler<DataEventArgs<SetOriginPointResponse>>(_rx_SetOriginPointResponsed);

            _rx.ReadProtectBatchDataResponsed += new EventHandler<DataEventArgs<ReadProtectBatchDataResponse>>(_rx_ReadProtectBatchDataResponsed);
            _rx.WriteProtectBatchDataResponsed += new EventHandler<DataEventArgs<WriteProtectBatchDataResponse>>(_rx_WriteProtectBatchDataResponsed);
            
            _servoParameterPad.LowVoltageDetected += new EventHandler<EventArgs>(_servoParameterPad_LowVoltageDetected);
            _servoParameterPad.HighVoltageDetected += new EventHandler<EventArgs>(_servoParameterPad_HighVoltageDetected);

            _wheelModePad.CommandSent += new EventHandler<DataEventArgs<WheelModeCommand>>(_wheelModePad_CommandSent);
            _dampingModePad.CommandSent += new EventHandler<DataEventArgs<DampingModeCommand>>(_dampingModePad_CommandSent);
            _angleModePad.BeforeCommandSent += new EventHandler<EventArgs>(_angleModePad_BeforeCommandSent);
            _angleModePad.CommandSent += new EventHandler<DataEventArgs<AngleModeCommand>>(_angleModePad_CommandSent);
            _angleModePad.AfterCommandSent += new EventHandler<EventArgs>(_angleModePad_AfterCommandSent);
            _angleModePad.StopCommandSent += new EventHandler<DataEventArgs<StopCommand>>(_angleModePad_StopCommandSent);

            _multiTurnAngleModePad.CommandSent += new EventHandler<DataEventArgs<MultiTurnAngleModeCommand>>(_multiTurnAngleModePad_CommandSent);
            _multiTurnAngleModePad.StopCommandSent += new EventHandler<DataEventArgs<StopCommand>>(_multiTurnAngleModePad_StopCommandSent);
            _multiTurnAngleModePad.StopRotate += new EventHandler<EventArgs>(_multiTurnAngleModePad_StopRotate);
            _multiTurnAngleModePad.ReadMultiAngle += new EventHandler<EventArgs>(_multiTurnAngleModePad_ReadMultiAngle);
            _multiTurnAngleModePad.ResetMultiAngle += new EventHandler<EventArgs>(_multiTurnAngleModePad_ResetMultiAngle);
            
            // These override the 24x24 image scaling that InitializeComponent sets on the three
            // toolbars.
            _toolBarMain.ImageScalingSize = new Size(16, 16);
            _toolBarServo.ImageScalingSize = new Size(16, 16);
            _toolBarParameter.ImageScalingSize = new Size(16, 16);


            // No interval is set here. StartDataRecord sets it each time recording starts.
            _dataTimer = new System.Timers.Timer();
            _dataTimer.Elapsed += new ElapsedEventHandler(_dataTimer_Elapsed);

            // A scan error reported by the dialog is handled like a port error: scanning stops and
            // the panel returns to its disconnected state.
            _processDialog.ScanErrorOccured += new EventHandler(_processDialog_ScanErrorOccured);

            // Hide wheel mode page in the current version, enable this page when it is necessary.
            _tabControl.TabPages.Remove(_pageWheelMode);
            // The page indexes follow the pages that remain: no wheel page, damping moves up.
            _pageWheelModeTag = _tabControl.TabPages.IndexOf(_pageWheelMode);
            _pageDampingModeTag = _tabControl.TabPages.IndexOf(_pageDampingMode);

            _angleModePad.EnableFineAngleAdjustment = ServoPanelView.EnableFineAngleAdjustment;
            _multiTurnAngleModePad.EnableFineAngleAdjustment = ServoPanelView.EnableFineAngleAdjustment;
        }

        void _servoParameterPad_HighVoltageDetected(object sender, EventArgs e)
        {
        }

        void _servoParameterPad_LowVoltageDetected(object sender, EventArgs e)
        {
        }


        void _processDialog_ScanErrorOccured(object sender, EventArgs e)
        {
            PortError();
        }

        /// <summary>
        /// Each assignment appends the auto entry and the offered bauds to the combo box and the
        /// index map without clearing either.
        /// </summary>
        public IList<int> AvailableBaudList
        {
            get { return _availableBaudList; }
            set
            {
                _availableBaudList = value;
                UpdateBaudList();
            }
        }

        /// <summary>
        /// Builds the combo box from AllowedBaudList, in its order. For example, with available
        /// bauds {9600, 115200} the combo box holds [auto, 9600, 115200] and the map holds {1:
        /// 9600, 2: 115200}. With no available list set, all eight bauds are offered, at indices 1
        /// to 8. The auto entry is selected at the end.
        /// </summary>
        private void UpdateBaudList()
        {
            _cboBaudList.Items.Add(LZ("UI.AutoScanning"));
            int index = 1;
            foreach (int baud in AllowedBaudList)
            {
                if (_availableBaudList == null || _availableBaudList.Contains(baud))
                {
                    _cboBaudList.Items.Add(baud);
                    _index2BaudMap.Add(index, baud);
                    index += 1;
                }
            }

            _cboBaudList.SelectedIndex = 0;
        }

        void _angleModePad_AfterCommandSent(object sender, EventArgs e)
        {
            _stopReadAngleUpdate = false;
        }

        /// <summary>
        /// These two handlers bracket the angle pad's command sending, so the monitor timer sends
        /// no angle read in between.
        /// </summary>
        void _angleModePad_BeforeCommandSent(object sender, EventArgs e)
        {
            _stopReadAngleUpdate = true;
        }

        public void Offline()
        {
            
        }

        #endregion

        #region Control Initialize And Release Handlers

        private void OnHandleDestroyed(object sender, EventArgs e)
        {
            _controlDestroyed = true;
        }


        /// <summary>
        /// May be called from port callbacks on other threads. In that case it reposts itself
        /// through BeginInvoke and returns, and the queued call does the work.
        /// </summary>
        private void ControlEnabledWithSerial(bool isStarted)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(() => { ControlEnabledWithSerial(isStarted); }));

            else
            {
                if (!_controlDestroyed)
                {
                    // On disconnect, control mode is turned off through ControlModeSwitch, the
                    // same path the button uses. The scan results are then dropped and the panel
                    // cleared, so the next connection starts with an empty list.
                    if (!isStarted)
                    {
                        // uncheck control mode switch
                        _btnControlModeSwitch.Checked = false;
                        ControlModeSwitch();

                        _btnControlModeSwitch.Enabled = false;
                        _btnWriteID.Enabled = false;
                        _btnWriteBaud.Enabled = false;
                        _btnSetOriginPoint.Enabled = false;

                        _servoDataModel.RemoveAll();
                        _servoListView.Items.Clear();
                        SetBasicDataPanel(true);
                    }

                    // Start and Stop are always enabled opposite to each other. Scanning, the list
                    // and the data panel are usable only while the port is open.
                    _btnStart.Enabled = !isStarted;
                    _btnStop.Enabled = isStarted;
                    _btnScanServo.Enabled = isStarted;

                    _servoListView.Enabled = isStarted;
                    _basicDataPanel.Enabled = isStarted;
                }
            }
        }

        /// <summary>
        /// Returns (1 / Baud) * 10000 * dataSize * factor, truncated to an int. For example, 10
        /// bytes at 9600 gives 10.41, so 10, while 10 bytes at 115200 gives 0.87, so 0. A dataSize
        /// of 0 or less returns 0.
        /// </summary>
        private int GetPacketInterval(int dataSize, double factor = 1)
        {
            if (dataSize > 0)
            {
                double interval = (1.0 / (double)Baud) * 10000 * dataSize * factor;
                return (int)interval;
            }

            else return 0;
        }

        #endregion

        #region ISerialClient Implementation

        /// <summary>
        /// Stops the scan timer, ends any sweep and cancels a pending reconnect before disabling
        /// the panel, so no further ping or reopen request goes out.
        /// </summary>
        public void PortError()
        {
            _scanTimer.Enabled = false;
            _isScanning = false;
            _isReconnect = false;
            ControlEnabledWithSerial(false);
        }

        /// <summary>
        /// During a reconnect, the close is the middle step: it requests a reopen at the stored
        /// baud, and the sequence continues in PortOpen.
        /// </summary>
        public void PortClose()
        {
            ControlEnabledWithSerial(false);
            if (_isReconnect)
            {
                OnOpenPortWithBaudRequested(this, new SerialPortEventArgs(PortName, _reconnectBaud));
            }
        }

        /// <summary>
        /// The flag is cleared before the callback runs, so a later close is not taken as part of
        /// this reconnect, and the callback is free to start another one.
        /// </summary>
        public void PortOpen()
        {
            ControlEnabledWithSerial(true);
            if (_isReconnect)
            {
                _isReconnect = false;
                _afterReconnect.Invoke();
            }
        }

        /// <summary>
        /// BeginInvoke queues the byte blocks in arrival order on the UI thread, so _rx receives
        /// them in sequence.
        /// </summary>
        public void ProcessRx(byte[] data)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(() => { ProcessRx(data); }));

            else
                _rx.AppendData(data);
        }

        public void ProcessTx(byte[] data)
        {
        }

        #endregion


        /// <summary>
        /// Returns Yes when nothing is modified, and otherwise the user's answer. If the user
        /// answers Yes but then cancels the file dialog, IsModified stays true and Cancel is
        /// returned, so callers abort as if Cancel had been chosen. No lets callers go on and
        /// discard the changes.
        /// </summary>
        public DialogResult SaveModifiedProject()
        {
            DialogResult result = System.Windows.Forms.DialogResult.Yes;
            if (IsModified)
            {
                result = MessageBox.Show(LZ("Prompt.SaveModifiedProject"), LZ("UI.ProjectModified"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    SaveProject(false);
                    if (IsModified)
                    {
                        result = System.Windows.Forms.DialogResult.Cancel;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Asks for a file only for Save As or when no file name is set. Cancelling that dialog
        /// leaves the project, the file name and IsModified unchanged.
        /// </summary>
        public void SaveProject(bool isSaveAs = false)
        {
            DialogResult result = System.Windows.Forms.DialogResult.OK;
            if (isSaveAs || string.IsNullOrEmpty(ProjectFileName))
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = isSaveAs ? LZ("UI.SaveServoProjectAs"):LZ("UI.SaveServoProject");
                sfd.Filter = LZ("UI.ProjectFilter");
                result = sfd.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    ProjectFileName = sfd.FileName;
                }
            }

            if (result == DialogResult.OK)
            {
                // Both local sets are taken from the pad at save time, so the pad's current edits
                // are what gets written. After the file is written, the pad's Save is called and
                // IsModified is cleared.
                UserData userData = _servoParameterPad.GetLocalServoParameter();
                _servoParameterProject.ParameterSet = userData;

                ProtectedData protectedData = _servoParameterPad.GetLocalServoInternalParameter();
                _servoParameterProject.InternalParameterSet = protectedData;

                _servoParameterProject.Save(ProjectFileName);

                _servoParameterPad.Save();

                IsModified = false;
            }
        }

        /// <summary>
        /// Resetting both exists flags makes the next batch-data reply fill the local sets from the
        /// servo. The pad is given fresh empty sets, not null.
        /// </summary>
        private void ClearProject()
        {
            ProjectFileName = string.Empty;
            _servoParameterProject = new ServoParameterProject();
            _servoParameterPad.SetLocalServoParameter(new UserData());
            _servoParameterPad.SetLocalServoInternalParameter(new ProtectedData());

            _localInternalParameterExists = false;
            _localParameterExists = false;
            IsModified = false;
        }

        /// <summary>
        /// Cancel at the save prompt aborts before the file dialog opens. No discards the unsaved
        /// changes.
        /// </summary>
        public void OpenProject()
        {
            DialogResult result = SaveModifiedProject();

            if (result != DialogResult.Cancel)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = LZ("UI.OpenParameterProject");
                ofd.Filter = LZ("UI.ProjectFilter");
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    OpenProject(ofd.FileName);
                }
            }
        }

        /// <summary>
        /// Clears the project first, then loads. Both local sets are marked as existing, so later
        /// batch reads update only the remote side and the loaded values stay as the local side.
        /// </summary>
        public void OpenProject(string projectName)
        {
            ClearProject();

            _servoParameterProject = ServoParameterProject.Load<ServoParameterProject>(projectName);

            _servoParameterPad.SetLocalServoParameter(_servoParameterProject.ParameterSet);
            _localParameterExists = true;

            _servoParameterPad.SetLocalServoInternalParameter(_servoParameterProject.InternalParameterSet);
            _localInternalParameterExists = true;

            ProjectFileName = projectName;
            IsModified = false;

            OnProjectOpened(this, new EventArgs());
        }

        /// <summary>
        /// Returns false only when the user cancels the save prompt. The batch read started here
        /// fills the local side from the selected servo, because ClearProject reset the flags. With
        /// no servo selected, nothing is read.
        /// </summary>
        public bool NewProject()
        {
            DialogResult result = SaveModifiedProject();

            if (result != DialogResult.Cancel)
            {
                ClearProject();

                ReadBatchData(WorkType.Nomal);

                return true;
            }

            else
            {
                return false;
            }
        }

        #region Toolbar Main Actions

        /// <summary>
        /// Mirrors the pad's own modified state, which also enables or disables the Save menu item.
        /// </summary>
        private void _servoParameterPad_ValueChanged(object sender, EventArgs e)
        {
            IsModified = _servoParameterPad.IsModified;
        }

        /// <summary>
        /// Only requests the open. The buttons change when PortOpen arrives and calls
        /// ControlEnabledWithSerial.
        /// </summary>
        private void _btnStart_Click(object sender, EventArgs e)
        {
            OnOpenPortRequested(this, new SerialPortEventArgs(PortName));
        }

        private void _btnStop_Click(object sender, EventArgs e)
        {
            OnClosePortRequested(this, new SerialPortEventArgs(PortName));
        }

        private void _btnScanServo_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(LZ("Prompt.CheckConnection"), LZ("UI.CheckConnection"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (result == DialogResult.OK)
            {
                ScanServos();
            }
        }

        /// <summary>
        /// An explicit baud greater than 0 takes precedence. Otherwise combo index 0 scans every
        /// offered baud, and any other index scans its mapped baud only. The rescan after writing a
        /// baud passes a baud directly and calls Scan without this prompt.
        /// </summary>
        private void ScanServos(int baud = -1, bool isSaveModifiedPrompt = true)
        {
            DialogResult result = isSaveModifiedPrompt ? SaveModifiedProject():DialogResult.Yes;
            if (result != DialogResult.Cancel)
            {
                if (baud > 0)
                {
                    Scan(baud);
                }

                else if (_cboBaudList.SelectedIndex == 0)
                {
                    Scan();
                }

                else
                {
                    Scan(_index2BaudMap[_cboBaudList.SelectedIndex]);
                }
            }
        }



        #region Scanning Handle Actions

        /// <summary>
        /// _scanTimer is a WinForms timer, so Tick normally arrives on the UI thread already. Each
        /// tick performs one step: the first tick sets up the baud, later ticks each send one ping,
        /// and the last tick decides how the sweep ends.
        /// </summary>
        private void _scanTimer_Tick(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(() => { _scanTimer_Tick(sender, e); }));
            else
            {
                if (_isScanning)
                {
                    // If the port already runs at the first baud of _baudList, the sweep starts
                    // now. Otherwise the port is reopened at that baud, and StartScan runs from
                    // PortOpen.
                    if (_isFirstScanning)
                    {
                        _isFirstScanning = false;

                        if (this.Baud == _baudList[0])
                        {
                            _processDialog.Prompt = string.Format(LZ("UI.ScanningPrompt"), Baud);
                            StartScan();
                        }
                        else
                        {
                            Reconnect(_baudList[0], StartScan);
                        }
                    }

                    else if (_scanID < ScanIDMax)
                    {
                        // The pre-increment matters. StartScan already pinged ID 0, so each 20 ms
                        // tick of _scanTimer pings the next ID. This goes on until _scanID has
                        // reached ScanIDMax.
                        _tx.Ping(++_scanID);
                        // For example, with ScanIDMax 254, pinging ID 127 shows (128 / 255) * 100,
                        // so 50. ID 254 shows 100, and ID 1 shows 0.
                        _processDialog.Percentage = (int)(((float)(_scanID + 1) / (float)(ScanIDMax + 1)) * 100);
                    }

                    else
                    {
                        // The timer and the sweep stop before either reading data or moving to the
                        // next baud, so no further pings go out in the meantime.
                        _isScanning = false;
                        _scanTimer.Enabled = false;

                        if (_servoDataModel.Count > 0)
                        {
                            // StopScanningPrompt closes the dialog and waits for the user to
                            // dismiss the count. Only then does the basic-data read of every found
                            // servo begin.
                            StopScanningPrompt(string.Format(LZ("UI.ScanResult"), _servoDataModel.Count, Baud));
                            ReadAllBasicData();
                        }

                        else
                        {
                            // For example, if _baudList is [115200, 9600, 19200] and 115200 finds
                            // nothing, the port is reopened at 9600 and swept again. After 19200
                            // also finds nothing, the list is cleared and the user is told.
                            if (_scanningBaudIndex < (_baudList.Count - 1))
                            {
                                Reconnect(_baudList[++_scanningBaudIndex], StartScan);
                            }

                            else
                            {
                                _servoListView.ClearObjects();
                                StopScanningPrompt(LZ("UI.NoServosBeFound"));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the basic-data sequence on by one step. It requests fields 1 to 8 of the current
        /// servo one at a time, then moves to the next servo in _servoDataList, and finally updates
        /// the list view and closes the dialog. ReadBasicData calls it once, then each matching
        /// reply calls it again.
        /// </summary>
        private void ReadBasicDataCallback()
        {
            if (_basicDataFieldIndex < 8)
            {
                // The pre-increment sends field 1 on the first call. Sending field 4 puts the bar
                // at 50, and field 8 at 100.
                _tx.ReadData(_basicDataServoID, (byte)(++_basicDataFieldIndex));
                _processDialog.Percentage = (int)((((double)this._basicDataFieldIndex) / 8.0) * 100);
            }

            else
            {
                // While a snapshot exists and servos remain, the next servo starts again from
                // field 0 through ReadBasicData.
                if (_servoDataList != null && _servoCountIndex < (_servoDataList.Length - 1))
                {
                    ReadBasicData(_servoDataList[++_servoCountIndex].ID);
                }

                else
                {
                    if (_servoDataList != null)
                    {
                        _servoDataList = null;
                    }

                    // A full read rebuilds the list and clears the panel. A reload only refreshes
                    // the rows, so the selection survives.
                    if (_isListupdated)
                    {
                        _servoListView.SetObjects(_servoDataModel.Objects);
                        SetBasicDataPanel(true);
                    }

                    else
                    {
                        _servoListView.RefreshObjects(_servoDataModel.Objects);
                    }

                    _isBasicDataReading = false;
                    CloseProcessDialog();
                }
            }
        }

        #endregion

        /// <summary>
        /// Disables the panel when asked for an empty view. An empty view, or no selected servo,
        /// blanks every label and sets all four parameter sets in the pad to null.
        /// </summary>
        private void SetBasicDataPanel(bool isEmpty = false)
        {
            _basicDataPanel.Enabled = !isEmpty;

            ServoData data = _servoListView.SelectedObject as ServoData;

            if (isEmpty || data == null)
            {
                _lblServoID.Text = "";
                _lblServoVoltage.Text = "";
                _lblServoCurrent.Text = "";
                _lblServoPower.Text = "";
                _lblServoTemperature.Text = "";
                _lblServoModel.Text = "";
                _lblServoVersion.Text = "";
                _lblServoSerialNumber.Text = "";

                // Clear For Parameter Pad
                _servoParameterPad.SetLocalServoParameter(null);
                _servoParameterPad.SetRemoteServoParameter(null);
                _servoParameterPad.SetLocalServoInternalParameter(null);
                _servoParameterPad.SetRemoteServoInternalParameter(null);
            }

            else
            {
                _lblServoID.Text = data.ID.ToString();
                _lblServoVoltage.Text = data.Voltage.ToString();
                _lblServoCurrent.Text = data.Current.ToString();
                _lblServoPower.Text = data.Power.ToString();
                _lblServoTemperature.Text = data.Temperature.ToString();
                _lblServoModel.Text = data.Model.ToString();
                // The version is shown in hex: 0x0105 (261) reads "V105".
                _lblServoVersion.Text = string.Format("V{0:X}", data.Version);
                _lblServoSerialNumber.Text = data.SerialNumber.ToString();
            }
        }

        /// <summary>
        /// FeatureIndicator is given this servo's ID, version and model before it is asked about
        /// that ID. With nothing selected, the result is false.
        /// </summary>
        private bool IsOriginPointEnable()
        {
            ServoData data = _servoListView.SelectedObject as ServoData;
            if (data == null)
            {
                return false;
            }
            else
            {
                FeatureIndicator.GetData(data.ID, data.Version, data.Model);
                return FeatureIndicator.OriginPointEnable(data.ID);
            }
        }

        private void _servoListView_SelectionChanged(object sender, EventArgs e)
        {
            if (!_controlDestroyed)
            {
                // The comparison also ends any recursion. If putting the old item back raises this
                // event again, the items then match and nothing is done.
                if (this._servoListView.SelectedItem != _selectedServo)
                {
                    if (IsControlMode)
                    {
                        _servoListView.SelectedItem = _selectedServo;
                        ControlModeSwitch();
                    }
                    else
                    {
                        // MultiSelect is off, so "any" and "single" differ only when nothing is
                        // selected.
                        bool isAnySelected = _servoListView.SelectedItems.Count > 0;
                        bool isSingleSelected = _servoListView.SelectedItems.Count == 1;

                        _btnControlModeSwitch.Enabled = isSingleSelected;
                        _btnWriteID.Enabled = isSingleSelected;
                        _btnWriteBaud.Enabled = isSingleSelected;
                        _btnSetOriginPoint.Enabled = isSingleSelected && IsOriginPointEnable();

                        SetBasicDataPanel(!isAnySelected);

                        bool centerPointOffsetEnabled = false;
                        ServoData data = _servoListView.SelectedObject as ServoData;
                        if (data != null)
                        {
                            centerPointOffsetEnabled = FeatureIndicator.CenterPointOffsetEnabled(data.ID);
                        }

                        // The pad's fields are rebuilt only when the selected servo's
                        // center-point-offset support differs from the pad's current layout. With
                        // nothing selected, the support counts as false.
                        if (_servoParameterPad.CenterPointOffsetEnabled != centerPointOffsetEnabled)
                        {
                            _servoParameterPad.CenterPointOffsetEnabled = centerPointOffsetEnabled;
                            _servoParameterPad.Clear();
                            _servoParameterPad.CreateFields();
                        }
                    }
                }
            }
        }


        #endregion

        #region Toolbar Parameters Actions


        private void _btnReadParameters_Click(object sender, EventArgs e)
        {
            ReadBatchData(WorkType.Nomal);
        }

        private void _btnNewProject_Click(object sender, EventArgs e)
        {
            this.NewProject();
        }

        private void _btnOpenProject_Click(object sender, EventArgs e)
        {
            this.OpenProject();
        }

        private void _mnuSaveProject_Click(object sender, EventArgs e)
        {
            this.SaveProject(false);
        }

        private void _mnuSaveProjectAs_Click(object sender, EventArgs e)
        {
            this.SaveProject(true);
        }

        #endregion
        #region Toolbar Servo Actions

        public bool IsControlMode
        {
            get { return _btnControlModeSwitch.Checked; }
        }

        /// <summary>
        /// Applies the button's current checked state. Entering control mode records the selected
        /// item. Leaving it disables the write actions and the mode pads through
        /// WriteActionSwitch(false). The parameter pad and the tabs are usable only in control
        /// mode.
        /// </summary>
        private void ControlModeSwitch()
        {
            _btnScanServo.Enabled = !IsControlMode;
            _btnWriteID.Enabled = !IsControlMode;
            _btnWriteBaud.Enabled = !IsControlMode;
            _btnSetOriginPoint.Enabled = !IsControlMode;

            if (IsControlMode)
            {
                _selectedServo = _servoListView.SelectedItem;
            }

            else
            {
                WriteActionSwitch(false);
            }

            _servoParameterPad.Visible = IsControlMode;
            _tabControl.Enabled = IsControlMode;
        }

        /// <summary>
        /// CheckOnClick has already toggled the button when Click fires, so IsControlMode here is
        /// the new state.
        /// </summary>
        private void _btnControlModeSwitch_Click(object sender, EventArgs e)
        {
            DialogResult result = SaveModifiedProject();
            if (result != DialogResult.Cancel)
            {
                ClearProject();

                ControlModeSwitch();


                if (IsControlMode)
                {
                    ServoData data = _servoListView.SelectedObject as ServoData;
                    // With no servo selected, the pad is given firmware version 0x0100.
                    _servoParameterPad.FirmwareVersion = data == null ? (ushort)0x0100:data.Version;

                    // Clear For Parameter Pad
                    _servoParameterPad.SetRemoteServoParameter(null);

                    // Starts the read chain: batch data, then protected data, then angle. Its
                    // Normal reply enables the write actions and fills both sides of the pad.
                    ReadBatchData(WorkType.Nomal);
                }
                else
                {
                    // On leaving control mode while the multi-turn page is shown, the wheel pad is
                    // stopped. The wheel-page index is -1 once that page is removed.
                    if(_tabControl.SelectedIndex == _pageMultiTurnAngleModeTag || _tabControl.SelectedIndex == _pageWheelModeTag)
                    {
                        _wheelModePad.Stop();
                    }
                }
            }

            else
            {
                // Cancel at the save prompt leaves the button checked.
                _btnControlModeSwitch.Checked = true;
            }
        }

        /// <summary>
        /// Writes the pad's local set to the selected servo. The reply handler then writes the
        /// protected set and reads both sets back.
        /// </summary>
        private void _btnWriteParameters_Click(object sender, EventArgs e)
        {
            WriteBatchData(_servoParameterPad.GetLocalServoParameter());
        }

        /// <summary>
        /// Write ID and Write Baud first read the servo's current set. The reply handler opens the
        /// dialog and writes that whole set back with the one field changed.
        /// </summary>
        private void _btnWriteID_Click(object sender, EventArgs e)
        {
            ReadBatchData(WorkType.WriteID);
        }

        private void _btnWriteBaud_Click(object sender, EventArgs e)
        {
            ReadBatchData(WorkType.WriteBaudIndex);
        }

        /// <summary>
        /// The wheel pad is stopped before the dialog opens. Nothing is sent when the dialog is
        /// cancelled or no servo is selected.
        /// </summary>
        private void _btnSetOriginPoint_Click(object sender, EventArgs e)
        {
            ServoData data = _servoListView.SelectedObject as ServoData;
            if (data != null)
            {
                _wheelModePad.Stop();
                SetOringinPointDialog dialog = new SetOringinPointDialog();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    bool isReset = dialog.IsReset;
                    _tx.SetOriginPoint(data.ID, isReset);
                }
            }
        }

        /// <summary>
        /// Actions for the page being left run first, then actions for the page entered.
        /// _oldPageIndex is updated last.
        /// </summary>
        private void _tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_oldPageIndex == _pageAngleModeTag)
            {
                _angleModePad.IsRealTime = false;
            }

            // The angle pad is disabled until a Normal batch reply arrives, so opening any
            // non-parameter page before that triggers a read, which enables the pads.
            if (_tabControl.SelectedIndex != _pageParameterTag && !_angleModePad.Enabled)
            {
                ReadBatchData(WorkType.Nomal);
            }

            if ((_tabControl.SelectedIndex != _pageMultiTurnAngleModeTag && _oldPageIndex == _pageMultiTurnAngleModeTag)
                || (_tabControl.SelectedIndex != _pageWheelModeTag && _oldPageIndex == _pageWheelModeTag))
            {
                _wheelModePad.Stop();
            }

            if(_tabControl.SelectedIndex == _pageAngleModeTag)
            {
                // Update Angle
                ServoData data = _servoListView.SelectedObject as ServoData;
                if (data != null)
                {
                    _tx.ReadAngle(data.ID);
                }
            }

            if (_tabControl.SelectedIndex == _pageMultiTurnAngleModeTag)
            {
                _multiTurnAngleModePad.UpdateAngle();
            }

            _oldPageIndex = _tabControl.SelectedIndex;
        }

        #endregion
        #region Basic Data Panel

        /// <summary>
        /// Reads the selected servo's eight fields again, refreshing rows only, so the selection
        /// stays and the panel fills as the replies arrive.
        /// </summary>
        private void _btnReload_Click(object sender, EventArgs e)
        {
            ServoData data = _servoListView.SelectedObject as ServoData;

            if (data != null)
            {
                ReadBasicData(data.ID, false);
            }
        }

        #endregion
        #region Tabs Action

        private void _btnFetchValuesFromRemote_Click(object sender, EventArgs e)
        {
            _servoParameterPad.FetchValuesFromRemote();
        }

        private void _btnRestoreValues_Click(object sender, EventArgs e)
        {
            _servoParameterPad.RestoreValues();
        }

        private void _btnExpandParameters_Click(object sender, EventArgs e)
        {
            _servoParameterPad.Expand();
        }

        private void _btnCollapseParameters_Click(object sender, EventArgs e)
        {
            _servoParameterPad.Collapse();
        }

        #endregion
        #region Chart Data Record

        /// <summary>
        /// Sends the monitoring reads for the selected servo. The replies are charted by the read
        /// handlers, not here.
        /// </summary>
        private void _dataTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(() => { _dataTimer_Elapsed(sender, e); }));

            else
            {
                // The timer is stopped during the sends and restarted afterwards, so the next
                // period is counted from the end of the sends, and runs never overlap even if the
                // sends take longer than the interval.
                _dataTimer.Stop();

                ServoData data = _servoListView.SelectedObject as ServoData;
                if (data != null)
                {
                    // The four readings and the angle read go out 5 ms apart. The sleeps run on
                    // the UI thread.
                    _tx.ReadData(data.ID, (byte)ServoParameter.VOLTAGE);
                    Thread.Sleep(5);
                    _tx.ReadData(data.ID, (byte)ServoParameter.CURRENT);
                    Thread.Sleep(5);
                    _tx.ReadData(data.ID, (byte)ServoParameter.POWER);
                    Thread.Sleep(5);
                    _tx.ReadData(data.ID, (byte)ServoParameter.TEMPERATURE);

                    if (!_stopReadAngleUpdate)
                    {
                        Thread.Sleep(5);
                        // On the multi-turn page the multi-turn angle is read, and on other pages
                        // the single-turn angle. Both replies chart under "Angle".
                        if(_tabControl.SelectedIndex == _pageMultiTurnAngleModeTag)
                        {
                            _tx.ReadMultiTurnAngle(data.ID);
                        }
                        else
                        {
                            _tx.ReadAngle(data.ID);
                        }
                        
                    }
                }

                _dataTimer.Start();
            }
        }

        /// <summary>
        /// Resets the time origin, so chart X values restart at 0 seconds.
        /// </summary>
        public void StartDataRecord(int interval)
        {
            _isStartDataRecord = true;
            _dataTimer.Interval = interval;
            _chartTime = DateTime.Now;
            _dataTimer.Enabled = true;
        }

        public void StopDataRecord()
        {
            _dataTimer.Enabled = false;
            _isStartDataRecord = false;
        }

        /// <summary>
        /// Raised on the UI thread, from the read reply handlers, while recording is on.
        /// </summary>
        public event EventHandler<DataEventArgs<SeriesPoint>> DataPointReceived;
        protected virtual void OnDataPointReceived(DataEventArgs<SeriesPoint> e)
        {
            if (DataPointReceived != null)
                DataPointReceived(this, e);
        }

        /// <summary>
        /// X is the number of seconds since StartDataRecord: 2500 ms elapsed gives 2.5. Any reply
        /// that calls this while recording is on produces a point, including replies to basic-data
        /// reads.
        /// </summary>
        private void DataPoint(string name,double val)
        {
            if (_isStartDataRecord)
            {
                TimeSpan span = DateTime.Now.Subtract(_chartTime);
                DataEventArgs<SeriesPoint> args = new DataEventArgs<SeriesPoint>(
                    new SeriesPoint(name,span.TotalMilliseconds / 1000.0,val)
                    );

                OnDataPointReceived(args);
            }
        }

        #endregion


        /// <summary>
        /// The components container owns _scanTimer, so disposing the container disposes that
        /// timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServoPanelView));
            this._toolBarMain = new System.Windows.Forms.ToolStrip();
            this._btnStart = new System.Windows.Forms.ToolStripButton();
            this._btnStop = new System.Windows.Forms.ToolStripButton();
            this._separator001 = new System.Windows.Forms.ToolStripSeparator();
            this._lblScanBaud = new System.Windows.Forms.ToolStripLabel();
            this._cboBaudList = new System.Windows.Forms.ToolStripComboBox();
            this._btnScanServo = new System.Windows.Forms.ToolStripButton();
            this._scanTimer = new System.Windows.Forms.Timer(this.components);
            this._splitContainerH = new System.Windows.Forms.SplitContainer();
            this._splitContainerV = new System.Windows.Forms.SplitContainer();
            this._servoListView = new BrightIdeasSoftware.ObjectListView();
            this._colServoID = new BrightIdeasSoftware.OLVColumn();
            this._colSerialNumber = new BrightIdeasSoftware.OLVColumn();
            this._colModel = new BrightIdeasSoftware.OLVColumn();
            this._colVersion = new BrightIdeasSoftware.OLVColumn();
            this._toolBarServo = new System.Windows.Forms.ToolStrip();
            this._btnWriteID = new System.Windows.Forms.ToolStripButton();
            this._btnWriteBaud = new System.Windows.Forms.ToolStripButton();
            this._btnSetOriginPoint = new System.Windows.Forms.ToolStripButton();
            this._separator101 = new System.Windows.Forms.ToolStripSeparator();
            this._btnControlModeSwitch = new System.Windows.Forms.ToolStripButton();
            this._basicDataPanel = new System.Windows.Forms.TableLayoutPanel();
            this._lblID = new System.Windows.Forms.Label();
            this._lblVoltage = new System.Windows.Forms.Label();
            this._lblCurrent = new System.Windows.Forms.Label();
            this._lblPower = new System.Windows.Forms.Label();
            this._lblTemperature = new System.Windows.Forms.Label();
            this._lblModel = new System.Windows.Forms.Label();
            this._lblVersion = new System.Windows.Forms.Label();
            this._lblSerialNumber = new System.Windows.Forms.Label();
            this._lblServoID = new System.Windows.Forms.Label();
            this._lblServoVoltage = new System.Windows.Forms.Label();
            this._lblServoCurrent = new System.Windows.Forms.Label();
            this._lblServoPower = new System.Windows.Forms.Label();
            this._lblServoTemperature = new System.Windows.Forms.Label();
            this._lblServoModel = new System.Windows.Forms.Label();
            this._lblServoVersion = new System.Windows.Forms.Label();
            this._lblServoSerialNumber = new System.Windows.Forms.Label();
            this._btnReload = new System.Windows.Forms.Button();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._pageParameter = new System.Windows.Forms.TabPage();
            this._servoParameterPad = new JaltaVik.ServoPanel.ServoParameterPad();
            this._toolBarParameter = new System.Windows.Forms.ToolStrip();
            this._btnReadParameters = new System.Windows.Forms.ToolStripButton();
            this._btnWriteParameters = new System.Windows.Forms.ToolStripButton();
            this._separator201 = new System.Windows.Forms.ToolStripSeparator();
            this._btnFetchValuesFromRemote = new System.Windows.Forms.ToolStripButton();
            this._btnRestoreValues = new System.Windows.Forms.ToolStripButton();
            this._btnCollapseParameters = new System.Windows.Forms.ToolStripButton();
            this._btnExpandParameters = new System.Windows.Forms.ToolStripButton();
            this._separator202 = new System.Windows.Forms.ToolStripSeparator();
            this._btnNewProject = new System.Windows.Forms.ToolStripButton();
            this._btnOpenProject = new System.Windows.Forms.ToolStripButton();
            this._btnSaveProject = new System.Windows.Forms.ToolStripDropDownButton();
            this._mnuSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuSaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
            this._txtProjectName = new System.Windows.Forms.ToolStripTextBox();
            this._pageAngleMode = new System.Windows.Forms.TabPage();
            this._angleModePad = new JaltaVik.ServoPanel.AngleModePad();
            this._pageMultiTurnAngleMode = new System.Windows.Forms.TabPage();
            this._multiTurnAngleModePad = new JaltaVik.ServoPanel.MultiTurnAngleModePad();
            this._lblMultiTurnAngleModeUnabled = new System.Windows.Forms.Label();
            this._pageWheelMode = new System.Windows.Forms.TabPage();
            this._wheelModePad = new JaltaVik.ServoPanel.WheelModePad();
            this._pageDampingMode = new System.Windows.Forms.TabPage();
            this._dampingModePad = new JaltaVik.ServoPanel.DampingModePad();
            this._toolBarMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerH)).BeginInit();
            this._splitContainerH.Panel1.SuspendLayout();
            this._splitContainerH.Panel2.SuspendLayout();
            this._splitContainerH.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerV)).BeginInit();
            this._splitContainerV.Panel1.SuspendLayout();
            this._splitContainerV.Panel2.SuspendLayout();
            this._splitContainerV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._servoListView)).BeginInit();
            this._toolBarServo.SuspendLayout();
            this._basicDataPanel.SuspendLayout();
            this._tabControl.SuspendLayout();
            this._pageParameter.SuspendLayout();
            this._toolBarParameter.SuspendLayout();
            this._pageAngleMode.SuspendLayout();
            this._pageMultiTurnAngleMode.SuspendLayout();
            this._pageWheelMode.SuspendLayout();
            this._pageDampingMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // _toolBarMain
            // 
            this._toolBarMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnStart,
            this._btnStop,
            this._separator001,
            this._lblScanBaud,
            this._cboBaudList,
            this._btnScanServo});
            this._toolBarMain.Location = new System.Drawing.Point(0, 0);
            this._toolBarMain.Name = "_toolBarMain";
            this._toolBarMain.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this._toolBarMain.Size = new System.Drawing.Size(1333, 38);
            this._toolBarMain.TabIndex = 5;
            // 
            // _btnStart
            // 
            this._btnStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnStart.Image = ((System.Drawing.Image)(resources.GetObject("_btnStart.Image")));
            this._btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnStart.Name = "_btnStart";
            this._btnStart.Size = new System.Drawing.Size(46, 32);
            this._btnStart.Text = "Start Serial Port";
            this._btnStart.Click += new System.EventHandler(this._btnStart_Click);
            // 
            // _btnStop
            // 
            this._btnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnStop.Image = ((System.Drawing.Image)(resources.GetObject("_btnStop.Image")));
            this._btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnStop.Name = "_btnStop";
            this._btnStop.Size = new System.Drawing.Size(46, 32);
            this._btnStop.Text = "Stop Serial Port";
            this._btnStop.Click += new System.EventHandler(this._btnStop_Click);
            // 
            // _separator001
            // 
            this._separator001.Name = "_separator001";
            this._separator001.Size = new System.Drawing.Size(6, 38);
            // 
            // _lblScanBaud
            // 
            this._lblScanBaud.Name = "_lblScanBaud";
            this._lblScanBaud.Size = new System.Drawing.Size(182, 32);
            this._lblScanBaud.Text = "Scanning Baud";
            // 
            // _cboBaudList
            // 
            this._cboBaudList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboBaudList.Name = "_cboBaudList";
            this._cboBaudList.Size = new System.Drawing.Size(239, 38);
            // 
            // _btnScanServo
            // 
            this._btnScanServo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnScanServo.Image = ((System.Drawing.Image)(resources.GetObject("_btnScanServo.Image")));
            this._btnScanServo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnScanServo.Name = "_btnScanServo";
            this._btnScanServo.Size = new System.Drawing.Size(46, 32);
            this._btnScanServo.Text = "Scan Servos";
            this._btnScanServo.Click += new System.EventHandler(this._btnScanServo_Click);
            // 
            // _scanTimer
            // 
            this._scanTimer.Interval = 20;
            this._scanTimer.Tick += new System.EventHandler(this._scanTimer_Tick);
            // 
            // _splitContainerH
            // 
            this._splitContainerH.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainerH.Location = new System.Drawing.Point(0, 38);
            this._splitContainerH.Margin = new System.Windows.Forms.Padding(4);
            this._splitContainerH.Name = "_splitContainerH";
            // 
            // _splitContainerH.Panel1
            // 
            this._splitContainerH.Panel1.Controls.Add(this._splitContainerV);
            // 
            // _splitContainerH.Panel2
            // 
            this._splitContainerH.Panel2.Controls.Add(this._tabControl);
            this._splitContainerH.Size = new System.Drawing.Size(1333, 882);
            this._splitContainerH.SplitterDistance = 318;
            this._splitContainerH.SplitterWidth = 5;
            this._splitContainerH.TabIndex = 7;
            // 
            // _splitContainerV
            // 
            this._splitContainerV.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainerV.Location = new System.Drawing.Point(0, 0);
            this._splitContainerV.Margin = new System.Windows.Forms.Padding(4);
            this._splitContainerV.Name = "_splitContainerV";
            this._splitContainerV.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitContainerV.Panel1
            // 
            this._splitContainerV.Panel1.Controls.Add(this._servoListView);
            this._splitContainerV.Panel1.Controls.Add(this._toolBarServo);
            // 
            // _splitContainerV.Panel2
            // 
            this._splitContainerV.Panel2.Controls.Add(this._basicDataPanel);
            this._splitContainerV.Size = new System.Drawing.Size(318, 882);
            this._splitContainerV.SplitterDistance = 200;
            this._splitContainerV.SplitterWidth = 5;
            this._splitContainerV.TabIndex = 0;
            // 
            // _servoListView
            // 
            this._servoListView.AllColumns.Add(this._colServoID);
            this._servoListView.AllColumns.Add(this._colSerialNumber);
            this._servoListView.AllColumns.Add(this._colModel);
            this._servoListView.AllColumns.Add(this._colVersion);
            this._servoListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._servoListView.CellEditUseWholeCell = false;
            this._servoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colServoID,
            this._colSerialNumber,
            this._colModel,
            this._colVersion});
            this._servoListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._servoListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._servoListView.FullRowSelect = true;
            this._servoListView.GridLines = true;
            this._servoListView.GroupWithItemCountFormat = "";
            this._servoListView.GroupWithItemCountSingularFormat = "";
            this._servoListView.HideSelection = false;
            this._servoListView.Location = new System.Drawing.Point(0, 34);
            this._servoListView.Margin = new System.Windows.Forms.Padding(4);
            this._servoListView.MultiSelect = false;
            this._servoListView.Name = "_servoListView";
            this._servoListView.RowHeight = 28;
            this._servoListView.ShowImagesOnSubItems = true;
            this._servoListView.Size = new System.Drawing.Size(318, 166);
            this._servoListView.SortGroupItemsByPrimaryColumn = false;
            this._servoListView.TabIndex = 13;
            this._servoListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._servoListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._servoListView.UseCompatibleStateImageBehavior = false;
            this._servoListView.View = System.Windows.Forms.View.Details;
            this._servoListView.SelectionChanged += new System.EventHandler(this._servoListView_SelectionChanged);
            // 
            // _colServoID
            // 
            this._colServoID.AspectName = "ID";
            this._colServoID.AspectToStringFormat = "";
            this._colServoID.Groupable = false;
            this._colServoID.GroupWithItemCountFormat = "";
            this._colServoID.GroupWithItemCountSingularFormat = "";
            this._colServoID.IsEditable = false;
            this._colServoID.Text = "ID";
            this._colServoID.Width = 80;
            // 
            // _colSerialNumber
            // 
            this._colSerialNumber.AspectName = "SerialNumber";
            this._colSerialNumber.Groupable = false;
            this._colSerialNumber.IsEditable = false;
            this._colSerialNumber.Text = "Serial Number";
            this._colSerialNumber.Width = 150;
            // 
            // _colModel
            // 
            this._colModel.AspectName = "Model";
            this._colModel.Groupable = false;
            this._colModel.IsEditable = false;
            this._colModel.Text = "Model";
            this._colModel.Width = 150;
            // 
            // _colVersion
            // 
            this._colVersion.AspectName = "Version";
            this._colVersion.Groupable = false;
            this._colVersion.IsEditable = false;
            this._colVersion.Text = "Version";
            // 
            // _toolBarServo
            // 
            this._toolBarServo.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarServo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnWriteID,
            this._btnWriteBaud,
            this._btnSetOriginPoint,
            this._separator101,
            this._btnControlModeSwitch});
            this._toolBarServo.Location = new System.Drawing.Point(0, 0);
            this._toolBarServo.Name = "_toolBarServo";
            this._toolBarServo.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this._toolBarServo.Size = new System.Drawing.Size(318, 34);
            this._toolBarServo.TabIndex = 12;
            // 
            // _btnWriteID
            // 
            this._btnWriteID.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnWriteID.Enabled = false;
            this._btnWriteID.Image = ((System.Drawing.Image)(resources.GetObject("_btnWriteID.Image")));
            this._btnWriteID.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnWriteID.Name = "_btnWriteID";
            this._btnWriteID.Size = new System.Drawing.Size(46, 28);
            this._btnWriteID.Text = "WriteID";
            this._btnWriteID.Click += new System.EventHandler(this._btnWriteID_Click);
            // 
            // _btnWriteBaud
            // 
            this._btnWriteBaud.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnWriteBaud.Enabled = false;
            this._btnWriteBaud.Image = ((System.Drawing.Image)(resources.GetObject("_btnWriteBaud.Image")));
            this._btnWriteBaud.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnWriteBaud.Name = "_btnWriteBaud";
            this._btnWriteBaud.Size = new System.Drawing.Size(46, 28);
            this._btnWriteBaud.Text = "Write Baud";
            this._btnWriteBaud.Click += new System.EventHandler(this._btnWriteBaud_Click);
            // 
            // _btnSetOriginPoint
            // 
            this._btnSetOriginPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnSetOriginPoint.Enabled = false;
            this._btnSetOriginPoint.Image = ((System.Drawing.Image)(resources.GetObject("_btnSetOriginPoint.Image")));
            this._btnSetOriginPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnSetOriginPoint.Name = "_btnSetOriginPoint";
            this._btnSetOriginPoint.Size = new System.Drawing.Size(46, 28);
            this._btnSetOriginPoint.Text = "Set Origin Point";
            this._btnSetOriginPoint.Click += new System.EventHandler(this._btnSetOriginPoint_Click);
            // 
            // _separator101
            // 
            this._separator101.Name = "_separator101";
            this._separator101.Size = new System.Drawing.Size(6, 34);
            // 
            // _btnControlModeSwitch
            // 
            this._btnControlModeSwitch.CheckOnClick = true;
            this._btnControlModeSwitch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnControlModeSwitch.Enabled = false;
            this._btnControlModeSwitch.Image = ((System.Drawing.Image)(resources.GetObject("_btnControlModeSwitch.Image")));
            this._btnControlModeSwitch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnControlModeSwitch.Name = "_btnControlModeSwitch";
            this._btnControlModeSwitch.Size = new System.Drawing.Size(46, 28);
            this._btnControlModeSwitch.Text = "Control Mode";
            this._btnControlModeSwitch.Click += new System.EventHandler(this._btnControlModeSwitch_Click);
            // 
            // _basicDataPanel
            // 
            this._basicDataPanel.AutoScroll = true;
            this._basicDataPanel.ColumnCount = 2;
            this._basicDataPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this._basicDataPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._basicDataPanel.Controls.Add(this._lblID, 0, 1);
            this._basicDataPanel.Controls.Add(this._lblVoltage, 0, 2);
            this._basicDataPanel.Controls.Add(this._lblCurrent, 0, 3);
            this._basicDataPanel.Controls.Add(this._lblPower, 0, 4);
            this._basicDataPanel.Controls.Add(this._lblTemperature, 0, 5);
            this._basicDataPanel.Controls.Add(this._lblModel, 0, 6);
            this._basicDataPanel.Controls.Add(this._lblVersion, 0, 7);
            this._basicDataPanel.Controls.Add(this._lblSerialNumber, 0, 8);
            this._basicDataPanel.Controls.Add(this._lblServoID, 1, 1);
            this._basicDataPanel.Controls.Add(this._lblServoVoltage, 1, 2);
            this._basicDataPanel.Controls.Add(this._lblServoCurrent, 1, 3);
            this._basicDataPanel.Controls.Add(this._lblServoPower, 1, 4);
            this._basicDataPanel.Controls.Add(this._lblServoTemperature, 1, 5);
            this._basicDataPanel.Controls.Add(this._lblServoModel, 1, 6);
            this._basicDataPanel.Controls.Add(this._lblServoVersion, 1, 7);
            this._basicDataPanel.Controls.Add(this._lblServoSerialNumber, 1, 8);
            this._basicDataPanel.Controls.Add(this._btnReload, 0, 0);
            this._basicDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._basicDataPanel.Enabled = false;
            this._basicDataPanel.Location = new System.Drawing.Point(0, 0);
            this._basicDataPanel.Margin = new System.Windows.Forms.Padding(4);
            this._basicDataPanel.Name = "_basicDataPanel";
            this._basicDataPanel.RowCount = 10;
            this._basicDataPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this._basicDataPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this._basicDataPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._basicDataPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._basicDataPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._basicDataPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._basicDataPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._basicDataPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._basicDataPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._basicDataPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._basicDataPanel.Size = new System.Drawing.Size(318, 677);
            this._basicDataPanel.TabIndex = 0;
            // 
            // _lblID
            // 
            this._lblID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblID.AutoSize = true;
            this._lblID.Location = new System.Drawing.Point(4, 67);
            this._lblID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblID.Name = "_lblID";
            this._lblID.Size = new System.Drawing.Size(34, 24);
            this._lblID.TabIndex = 0;
            this._lblID.Text = "ID";
            this._lblID.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // _lblVoltage
            // 
            this._lblVoltage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblVoltage.AutoSize = true;
            this._lblVoltage.Location = new System.Drawing.Point(4, 114);
            this._lblVoltage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblVoltage.Name = "_lblVoltage";
            this._lblVoltage.Size = new System.Drawing.Size(80, 24);
            this._lblVoltage.TabIndex = 1;
            this._lblVoltage.Text = "Voltage";
            this._lblVoltage.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // _lblCurrent
            // 
            this._lblCurrent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblCurrent.AutoSize = true;
            this._lblCurrent.Location = new System.Drawing.Point(4, 154);
            this._lblCurrent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCurrent.Name = "_lblCurrent";
            this._lblCurrent.Size = new System.Drawing.Size(79, 24);
            this._lblCurrent.TabIndex = 2;
            this._lblCurrent.Text = "Current";
            this._lblCurrent.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // _lblPower
            // 
            this._lblPower.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblPower.AutoSize = true;
            this._lblPower.Location = new System.Drawing.Point(4, 194);
            this._lblPower.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPower.Name = "_lblPower";
            this._lblPower.Size = new System.Drawing.Size(68, 24);
            this._lblPower.TabIndex = 3;
            this._lblPower.Text = "Power";
            this._lblPower.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // _lblTemperature
            // 
            this._lblTemperature.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblTemperature.AutoSize = true;
            this._lblTemperature.Location = new System.Drawing.Point(4, 234);
            this._lblTemperature.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblTemperature.Name = "_lblTemperature";
            this._lblTemperature.Size = new System.Drawing.Size(126, 24);
            this._lblTemperature.TabIndex = 4;
            this._lblTemperature.Text = "Temperature";
            this._lblTemperature.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // _lblModel
            // 
            this._lblModel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblModel.AutoSize = true;
            this._lblModel.Location = new System.Drawing.Point(4, 274);
            this._lblModel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblModel.Name = "_lblModel";
            this._lblModel.Size = new System.Drawing.Size(68, 24);
            this._lblModel.TabIndex = 5;
            this._lblModel.Text = "Model";
            this._lblModel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // _lblVersion
            // 
            this._lblVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblVersion.AutoSize = true;
            this._lblVersion.Location = new System.Drawing.Point(4, 314);
            this._lblVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblVersion.Name = "_lblVersion";
            this._lblVersion.Size = new System.Drawing.Size(81, 24);
            this._lblVersion.TabIndex = 6;
            this._lblVersion.Text = "Version";
            this._lblVersion.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // _lblSerialNumber
            // 
            this._lblSerialNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblSerialNumber.AutoSize = true;
            this._lblSerialNumber.Location = new System.Drawing.Point(4, 354);
            this._lblSerialNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblSerialNumber.Name = "_lblSerialNumber";
            this._lblSerialNumber.Size = new System.Drawing.Size(143, 24);
            this._lblSerialNumber.TabIndex = 7;
            this._lblSerialNumber.Text = "Serial Number";
            this._lblSerialNumber.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // _lblServoID
            // 
            this._lblServoID.AutoSize = true;
            this._lblServoID.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblServoID.Location = new System.Drawing.Point(204, 53);
            this._lblServoID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblServoID.Name = "_lblServoID";
            this._lblServoID.Size = new System.Drawing.Size(110, 53);
            this._lblServoID.TabIndex = 8;
            this._lblServoID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblServoVoltage
            // 
            this._lblServoVoltage.AutoSize = true;
            this._lblServoVoltage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblServoVoltage.Location = new System.Drawing.Point(204, 106);
            this._lblServoVoltage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblServoVoltage.Name = "_lblServoVoltage";
            this._lblServoVoltage.Size = new System.Drawing.Size(110, 40);
            this._lblServoVoltage.TabIndex = 9;
            this._lblServoVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblServoCurrent
            // 
            this._lblServoCurrent.AutoSize = true;
            this._lblServoCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblServoCurrent.Location = new System.Drawing.Point(204, 146);
            this._lblServoCurrent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblServoCurrent.Name = "_lblServoCurrent";
            this._lblServoCurrent.Size = new System.Drawing.Size(110, 40);
            this._lblServoCurrent.TabIndex = 10;
            this._lblServoCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblServoPower
            // 
            this._lblServoPower.AutoSize = true;
            this._lblServoPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblServoPower.Location = new System.Drawing.Point(204, 186);
            this._lblServoPower.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblServoPower.Name = "_lblServoPower";
            this._lblServoPower.Size = new System.Drawing.Size(110, 40);
            this._lblServoPower.TabIndex = 11;
            this._lblServoPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblServoTemperature
            // 
            this._lblServoTemperature.AutoSize = true;
            this._lblServoTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblServoTemperature.Location = new System.Drawing.Point(204, 226);
            this._lblServoTemperature.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblServoTemperature.Name = "_lblServoTemperature";
            this._lblServoTemperature.Size = new System.Drawing.Size(110, 40);
            this._lblServoTemperature.TabIndex = 12;
            this._lblServoTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblServoModel
            // 
            this._lblServoModel.AutoSize = true;
            this._lblServoModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblServoModel.Location = new System.Drawing.Point(204, 266);
            this._lblServoModel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblServoModel.Name = "_lblServoModel";
            this._lblServoModel.Size = new System.Drawing.Size(110, 40);
            this._lblServoModel.TabIndex = 14;
            this._lblServoModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblServoVersion
            // 
            this._lblServoVersion.AutoSize = true;
            this._lblServoVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblServoVersion.Location = new System.Drawing.Point(204, 306);
            this._lblServoVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblServoVersion.Name = "_lblServoVersion";
            this._lblServoVersion.Size = new System.Drawing.Size(110, 40);
            this._lblServoVersion.TabIndex = 15;
            this._lblServoVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblServoSerialNumber
            // 
            this._lblServoSerialNumber.AutoSize = true;
            this._lblServoSerialNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblServoSerialNumber.Location = new System.Drawing.Point(204, 346);
            this._lblServoSerialNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblServoSerialNumber.Name = "_lblServoSerialNumber";
            this._lblServoSerialNumber.Size = new System.Drawing.Size(110, 40);
            this._lblServoSerialNumber.TabIndex = 17;
            this._lblServoSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btnReload
            // 
            this._btnReload.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnReload.Location = new System.Drawing.Point(4, 4);
            this._btnReload.Margin = new System.Windows.Forms.Padding(4);
            this._btnReload.Name = "_btnReload";
            this._btnReload.Size = new System.Drawing.Size(192, 45);
            this._btnReload.TabIndex = 18;
            this._btnReload.Text = "Reload";
            this._btnReload.UseVisualStyleBackColor = true;
            this._btnReload.Click += new System.EventHandler(this._btnReload_Click);
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this._pageParameter);
            this._tabControl.Controls.Add(this._pageAngleMode);
            this._tabControl.Controls.Add(this._pageMultiTurnAngleMode);
            this._tabControl.Controls.Add(this._pageWheelMode);
            this._tabControl.Controls.Add(this._pageDampingMode);
            this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControl.Enabled = false;
            this._tabControl.Location = new System.Drawing.Point(0, 0);
            this._tabControl.Margin = new System.Windows.Forms.Padding(4);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(1010, 882);
            this._tabControl.TabIndex = 0;
            this._tabControl.SelectedIndexChanged += new System.EventHandler(this._tabControl_SelectedIndexChanged);
            // 
            // _pageParameter
            // 
            this._pageParameter.Controls.Add(this._servoParameterPad);
            this._pageParameter.Controls.Add(this._toolBarParameter);
            this._pageParameter.Location = new System.Drawing.Point(8, 39);
            this._pageParameter.Margin = new System.Windows.Forms.Padding(4);
            this._pageParameter.Name = "_pageParameter";
            this._pageParameter.Padding = new System.Windows.Forms.Padding(4);
            this._pageParameter.Size = new System.Drawing.Size(994, 835);
            this._pageParameter.TabIndex = 0;
            this._pageParameter.Tag = "0";
            this._pageParameter.Text = "Parameters";
            this._pageParameter.UseVisualStyleBackColor = true;
            // 
            // _servoParameterPad
            // 
            this._servoParameterPad.CenterPointOffsetEnabled = false;
            this._servoParameterPad.CurrentVoltage = ((ushort)(0));
            this._servoParameterPad.Dock = System.Windows.Forms.DockStyle.Fill;
            this._servoParameterPad.FirmwareVersion = ((ushort)(0));
            this._servoParameterPad.Location = new System.Drawing.Point(4, 42);
            this._servoParameterPad.Margin = new System.Windows.Forms.Padding(5);
            this._servoParameterPad.Name = "_servoParameterPad";
            this._servoParameterPad.Size = new System.Drawing.Size(986, 789);
            this._servoParameterPad.TabIndex = 1;
            this._servoParameterPad.Visible = false;
            this._servoParameterPad.ValueChanged += new System.EventHandler<System.EventArgs>(this._servoParameterPad_ValueChanged);
            // 
            // _toolBarParameter
            // 
            this._toolBarParameter.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarParameter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnReadParameters,
            this._btnWriteParameters,
            this._separator201,
            this._btnFetchValuesFromRemote,
            this._btnRestoreValues,
            this._btnCollapseParameters,
            this._btnExpandParameters,
            this._separator202,
            this._btnNewProject,
            this._btnOpenProject,
            this._btnSaveProject,
            this._txtProjectName});
            this._toolBarParameter.Location = new System.Drawing.Point(4, 4);
            this._toolBarParameter.Name = "_toolBarParameter";
            this._toolBarParameter.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this._toolBarParameter.Size = new System.Drawing.Size(986, 38);
            this._toolBarParameter.TabIndex = 0;
            // 
            // _btnReadParameters
            // 
            this._btnReadParameters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnReadParameters.Image = ((System.Drawing.Image)(resources.GetObject("_btnReadParameters.Image")));
            this._btnReadParameters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnReadParameters.Name = "_btnReadParameters";
            this._btnReadParameters.Size = new System.Drawing.Size(46, 32);
            this._btnReadParameters.Text = "Read Parameters";
            this._btnReadParameters.Click += new System.EventHandler(this._btnReadParameters_Click);
            // 
            // _btnWriteParameters
            // 
            this._btnWriteParameters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnWriteParameters.Enabled = false;
            this._btnWriteParameters.Image = ((System.Drawing.Image)(resources.GetObject("_btnWriteParameters.Image")));
            this._btnWriteParameters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnWriteParameters.Name = "_btnWriteParameters";
            this._btnWriteParameters.Size = new System.Drawing.Size(46, 32);
            this._btnWriteParameters.Text = "Write Parameters";
            this._btnWriteParameters.Click += new System.EventHandler(this._btnWriteParameters_Click);
            // 
            // _separator201
            // 
            this._separator201.Name = "_separator201";
            this._separator201.Size = new System.Drawing.Size(6, 38);
            // 
            // _btnFetchValuesFromRemote
            // 
            this._btnFetchValuesFromRemote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnFetchValuesFromRemote.Enabled = false;
            this._btnFetchValuesFromRemote.Image = ((System.Drawing.Image)(resources.GetObject("_btnFetchValuesFromRemote.Image")));
            this._btnFetchValuesFromRemote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnFetchValuesFromRemote.Name = "_btnFetchValuesFromRemote";
            this._btnFetchValuesFromRemote.Size = new System.Drawing.Size(46, 32);
            this._btnFetchValuesFromRemote.Text = "Fetch Values From Remote";
            this._btnFetchValuesFromRemote.Click += new System.EventHandler(this._btnFetchValuesFromRemote_Click);
            // 
            // _btnRestoreValues
            // 
            this._btnRestoreValues.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRestoreValues.Image = ((System.Drawing.Image)(resources.GetObject("_btnRestoreValues.Image")));
            this._btnRestoreValues.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRestoreValues.Name = "_btnRestoreValues";
            this._btnRestoreValues.Size = new System.Drawing.Size(46, 32);
            this._btnRestoreValues.Text = "Restore Values";
            this._btnRestoreValues.Click += new System.EventHandler(this._btnRestoreValues_Click);
            // 
            // _btnCollapseParameters
            // 
            this._btnCollapseParameters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnCollapseParameters.Image = ((System.Drawing.Image)(resources.GetObject("_btnCollapseParameters.Image")));
            this._btnCollapseParameters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnCollapseParameters.Name = "_btnCollapseParameters";
            this._btnCollapseParameters.Size = new System.Drawing.Size(46, 32);
            this._btnCollapseParameters.Text = "Collapse Parameters";
            this._btnCollapseParameters.Click += new System.EventHandler(this._btnCollapseParameters_Click);
            // 
            // _btnExpandParameters
            // 
            this._btnExpandParameters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnExpandParameters.Image = ((System.Drawing.Image)(resources.GetObject("_btnExpandParameters.Image")));
            this._btnExpandParameters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnExpandParameters.Name = "_btnExpandParameters";
            this._btnExpandParameters.Size = new System.Drawing.Size(46, 32);
            this._btnExpandParameters.Text = "Expand Parameters";
            this._btnExpandParameters.Click += new System.EventHandler(this._btnExpandParameters_Click);
            // 
            // _separator202
            // 
            this._separator202.Name = "_separator202";
            this._separator202.Size = new System.Drawing.Size(6, 38);
            // 
            // _btnNewProject
            // 
            this._btnNewProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnNewProject.Image = ((System.Drawing.Image)(resources.GetObject("_btnNewProject.Image")));
            this._btnNewProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnNewProject.Name = "_btnNewProject";
            this._btnNewProject.Size = new System.Drawing.Size(46, 32);
            this._btnNewProject.Text = "New Project";
            this._btnNewProject.Click += new System.EventHandler(this._btnNewProject_Click);
            // 
            // _btnOpenProject
            // 
            this._btnOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnOpenProject.Image = ((System.Drawing.Image)(resources.GetObject("_btnOpenProject.Image")));
            this._btnOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnOpenProject.Name = "_btnOpenProject";
            this._btnOpenProject.Size = new System.Drawing.Size(46, 32);
            this._btnOpenProject.Text = "Open Project";
            this._btnOpenProject.Click += new System.EventHandler(this._btnOpenProject_Click);
            // 
            // _btnSaveProject
            // 
            this._btnSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnSaveProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuSaveProject,
            this._mnuSaveProjectAs});
            this._btnSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("_btnSaveProject.Image")));
            this._btnSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnSaveProject.Name = "_btnSaveProject";
            this._btnSaveProject.Size = new System.Drawing.Size(46, 32);
            this._btnSaveProject.Text = "Save Project";
            // 
            // _mnuSaveProject
            // 
            this._mnuSaveProject.Enabled = false;
            this._mnuSaveProject.Name = "_mnuSaveProject";
            this._mnuSaveProject.Size = new System.Drawing.Size(317, 44);
            this._mnuSaveProject.Text = "Save Project";
            this._mnuSaveProject.Click += new System.EventHandler(this._mnuSaveProject_Click);
            // 
            // _mnuSaveProjectAs
            // 
            this._mnuSaveProjectAs.Name = "_mnuSaveProjectAs";
            this._mnuSaveProjectAs.Size = new System.Drawing.Size(317, 44);
            this._mnuSaveProjectAs.Text = "Save Project As";
            this._mnuSaveProjectAs.Click += new System.EventHandler(this._mnuSaveProjectAs_Click);
            // 
            // _txtProjectName
            // 
            this._txtProjectName.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this._txtProjectName.HideSelection = false;
            this._txtProjectName.Name = "_txtProjectName";
            this._txtProjectName.ReadOnly = true;
            this._txtProjectName.Size = new System.Drawing.Size(400, 38);
            // 
            // _pageAngleMode
            // 
            this._pageAngleMode.Controls.Add(this._angleModePad);
            this._pageAngleMode.Location = new System.Drawing.Point(8, 39);
            this._pageAngleMode.Margin = new System.Windows.Forms.Padding(4);
            this._pageAngleMode.Name = "_pageAngleMode";
            this._pageAngleMode.Padding = new System.Windows.Forms.Padding(4);
            this._pageAngleMode.Size = new System.Drawing.Size(994, 835);
            this._pageAngleMode.TabIndex = 2;
            this._pageAngleMode.Tag = "1";
            this._pageAngleMode.Text = "Angle Mode";
            this._pageAngleMode.UseVisualStyleBackColor = true;
            // 
            // _angleModePad
            // 
            this._angleModePad.Angle = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this._angleModePad.AngleMax = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this._angleModePad.AngleMin = new decimal(new int[] {
            95,
            0,
            0,
            -2147483648});
            this._angleModePad.Dock = System.Windows.Forms.DockStyle.Fill;
            this._angleModePad.Enabled = false;
            this._angleModePad.EnableFineAngleAdjustment = false;
            this._angleModePad.IsRealTime = false;
            this._angleModePad.Location = new System.Drawing.Point(4, 4);
            this._angleModePad.Margin = new System.Windows.Forms.Padding(64, 32, 64, 32);
            this._angleModePad.Name = "_angleModePad";
            this._angleModePad.Size = new System.Drawing.Size(986, 827);
            this._angleModePad.TabIndex = 0;
            // 
            // _pageMultiTurnAngleMode
            // 
            this._pageMultiTurnAngleMode.Controls.Add(this._multiTurnAngleModePad);
            this._pageMultiTurnAngleMode.Controls.Add(this._lblMultiTurnAngleModeUnabled);
            this._pageMultiTurnAngleMode.Location = new System.Drawing.Point(8, 39);
            this._pageMultiTurnAngleMode.Margin = new System.Windows.Forms.Padding(4);
            this._pageMultiTurnAngleMode.Name = "_pageMultiTurnAngleMode";
            this._pageMultiTurnAngleMode.Padding = new System.Windows.Forms.Padding(4);
            this._pageMultiTurnAngleMode.Size = new System.Drawing.Size(994, 835);
            this._pageMultiTurnAngleMode.TabIndex = 4;
            this._pageMultiTurnAngleMode.Tag = "2";
            this._pageMultiTurnAngleMode.Text = "Multi-turn Angle Mode";
            this._pageMultiTurnAngleMode.UseVisualStyleBackColor = true;
            // 
            // _multiTurnAngleModePad
            // 
            this._multiTurnAngleModePad.Angle = 0F;
            this._multiTurnAngleModePad.AngleMax = 3686400;
            this._multiTurnAngleModePad.AngleMin = -3686400;
            this._multiTurnAngleModePad.Dock = System.Windows.Forms.DockStyle.Fill;
            this._multiTurnAngleModePad.Enabled = false;
            this._multiTurnAngleModePad.EnableFineAngleAdjustment = false;
            this._multiTurnAngleModePad.Location = new System.Drawing.Point(4, 4);
            this._multiTurnAngleModePad.Loops = 0;
            this._multiTurnAngleModePad.Margin = new System.Windows.Forms.Padding(64, 32, 64, 32);
            this._multiTurnAngleModePad.Name = "_multiTurnAngleModePad";
            this._multiTurnAngleModePad.Size = new System.Drawing.Size(986, 827);
            this._multiTurnAngleModePad.TabIndex = 0;
            this._multiTurnAngleModePad.TargetAngle = 0;
            // 
            // _lblMultiTurnAngleModeUnabled
            // 
            this._lblMultiTurnAngleModeUnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblMultiTurnAngleModeUnabled.Location = new System.Drawing.Point(4, 4);
            this._lblMultiTurnAngleModeUnabled.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblMultiTurnAngleModeUnabled.Name = "_lblMultiTurnAngleModeUnabled";
            this._lblMultiTurnAngleModeUnabled.Size = new System.Drawing.Size(986, 827);
            this._lblMultiTurnAngleModeUnabled.TabIndex = 1;
            this._lblMultiTurnAngleModeUnabled.Text = "The firmware version of the selected servo doesn\'t support this mode.";
            this._lblMultiTurnAngleModeUnabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._lblMultiTurnAngleModeUnabled.Visible = false;
            // 
            // _pageWheelMode
            // 
            this._pageWheelMode.Controls.Add(this._wheelModePad);
            this._pageWheelMode.Location = new System.Drawing.Point(8, 39);
            this._pageWheelMode.Margin = new System.Windows.Forms.Padding(4);
            this._pageWheelMode.Name = "_pageWheelMode";
            this._pageWheelMode.Padding = new System.Windows.Forms.Padding(4);
            this._pageWheelMode.Size = new System.Drawing.Size(994, 835);
            this._pageWheelMode.TabIndex = 1;
            this._pageWheelMode.Tag = "3";
            this._pageWheelMode.Text = "Wheel Mode";
            this._pageWheelMode.UseVisualStyleBackColor = true;
            // 
            // _wheelModePad
            // 
            this._wheelModePad.Dock = System.Windows.Forms.DockStyle.Fill;
            this._wheelModePad.Enabled = false;
            this._wheelModePad.Location = new System.Drawing.Point(4, 4);
            this._wheelModePad.Margin = new System.Windows.Forms.Padding(64, 32, 64, 32);
            this._wheelModePad.Name = "_wheelModePad";
            this._wheelModePad.Size = new System.Drawing.Size(986, 827);
            this._wheelModePad.TabIndex = 0;
            // 
            // _pageDampingMode
            // 
            this._pageDampingMode.Controls.Add(this._dampingModePad);
            this._pageDampingMode.Location = new System.Drawing.Point(8, 39);
            this._pageDampingMode.Margin = new System.Windows.Forms.Padding(4);
            this._pageDampingMode.Name = "_pageDampingMode";
            this._pageDampingMode.Padding = new System.Windows.Forms.Padding(4);
            this._pageDampingMode.Size = new System.Drawing.Size(994, 835);
            this._pageDampingMode.TabIndex = 3;
            this._pageDampingMode.Tag = "4";
            this._pageDampingMode.Text = "Damping Mode";
            this._pageDampingMode.UseVisualStyleBackColor = true;
            // 
            // _dampingModePad
            // 
            this._dampingModePad.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dampingModePad.Enabled = false;
            this._dampingModePad.Location = new System.Drawing.Point(4, 4);
            this._dampingModePad.Margin = new System.Windows.Forms.Padding(64, 32, 64, 32);
            this._dampingModePad.Name = "_dampingModePad";
            this._dampingModePad.Size = new System.Drawing.Size(986, 827);
            this._dampingModePad.TabIndex = 0;
            // 
            // ServoPanelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._splitContainerH);
            this.Controls.Add(this._toolBarMain);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ServoPanelView";
            this.Size = new System.Drawing.Size(1333, 920);
            this._toolBarMain.ResumeLayout(false);
            this._toolBarMain.PerformLayout();
            this._splitContainerH.Panel1.ResumeLayout(false);
            this._splitContainerH.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerH)).EndInit();
            this._splitContainerH.ResumeLayout(false);
            this._splitContainerV.Panel1.ResumeLayout(false);
            this._splitContainerV.Panel1.PerformLayout();
            this._splitContainerV.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerV)).EndInit();
            this._splitContainerV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._servoListView)).EndInit();
            this._toolBarServo.ResumeLayout(false);
            this._toolBarServo.PerformLayout();
            this._basicDataPanel.ResumeLayout(false);
            this._basicDataPanel.PerformLayout();
            this._tabControl.ResumeLayout(false);
            this._pageParameter.ResumeLayout(false);
            this._pageParameter.PerformLayout();
            this._toolBarParameter.ResumeLayout(false);
            this._toolBarParameter.PerformLayout();
            this._pageAngleMode.ResumeLayout(false);
            this._pageMultiTurnAngleMode.ResumeLayout(false);
            this._pageWheelMode.ResumeLayout(false);
            this._pageDampingMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip _toolBarMain;
        private System.Windows.Forms.ToolStripButton _btnStart;
        private System.Windows.Forms.ToolStripButton _btnStop;
        private System.Windows.Forms.ToolStripSeparator _separator001;
        private System.Windows.Forms.SplitContainer _splitContainerH;
        /// <summary>
        /// Created in the components container with a 20 ms interval. It ticks on the UI thread,
        /// unlike _dataTimer.
        /// </summary>
        private System.Windows.Forms.Timer _scanTimer;
        private System.Windows.Forms.SplitContainer _splitContainerV;
        private System.Windows.Forms.TableLayoutPanel _basicDataPanel;
        private System.Windows.Forms.Label _lblID;
        private System.Windows.Forms.Label _lblVoltage;
        private System.Windows.Forms.Label _lblCurrent;
        private System.Windows.Forms.Label _lblPower;
        private System.Windows.Forms.Label _lblTemperature;
        private System.Windows.Forms.Label _lblModel;
        private System.Windows.Forms.Label _lblVersion;
        private System.Windows.Forms.Label _lblServoID;
        private System.Windows.Forms.Label _lblSerialNumber;
        private System.Windows.Forms.Label _lblServoVoltage;
        private System.Windows.Forms.Label _lblServoCurrent;
        private System.Windows.Forms.Label _lblServoPower;
        private System.Windows.Forms.Label _lblServoTemperature;
        private System.Windows.Forms.Label _lblServoModel;
        private System.Windows.Forms.Label _lblServoVersion;
        private System.Windows.Forms.Label _lblServoSerialNumber;
        private System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.TabPage _pageParameter;
        private System.Windows.Forms.ToolStrip _toolBarParameter;
        private System.Windows.Forms.ToolStripButton _btnNewProject;
        private System.Windows.Forms.ToolStripButton _btnOpenProject;
        private System.Windows.Forms.ToolStripDropDownButton _btnSaveProject;
        private System.Windows.Forms.ToolStripMenuItem _mnuSaveProject;
        private System.Windows.Forms.ToolStripMenuItem _mnuSaveProjectAs;
        private System.Windows.Forms.ToolStripTextBox _txtProjectName;
        private System.Windows.Forms.TabPage _pageWheelMode;
        private System.Windows.Forms.ToolStripLabel _lblScanBaud;
        /// <summary>
        /// Filled by UpdateBaudList. Index 0 is always the auto-scanning entry.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox _cboBaudList;
        private System.Windows.Forms.ToolStripButton _btnScanServo;
        private ServoParameterPad _servoParameterPad;
        private System.Windows.Forms.ToolStripButton _btnReadParameters;
        private System.Windows.Forms.ToolStripSeparator _separator201;
        private System.Windows.Forms.ToolStripButton _btnWriteParameters;
        private BrightIdeasSoftware.ObjectListView _servoListView;
        private BrightIdeasSoftware.OLVColumn _colServoID;
        private BrightIdeasSoftware.OLVColumn _colSerialNumber;
        private BrightIdeasSoftware.OLVColumn _colModel;
        private BrightIdeasSoftware.OLVColumn _colVersion;
        private System.Windows.Forms.ToolStrip _toolBarServo;
        private System.Windows.Forms.ToolStripButton _btnControlModeSwitch;
        private System.Windows.Forms.ToolStripButton _btnWriteID;
        private System.Windows.Forms.ToolStripButton _btnWriteBaud;
        private System.Windows.Forms.ToolStripSeparator _separator101;
        private WheelModePad _wheelModePad;
        private System.Windows.Forms.TabPage _pageAngleMode;
        private System.Windows.Forms.TabPage _pageDampingMode;
        private DampingModePad _dampingModePad;
        private AngleModePad _angleModePad;
        private System.Windows.Forms.Button _btnReload;
        private System.Windows.Forms.ToolStripButton _btnFetchValuesFromRemote;
        private System.Windows.Forms.ToolStripButton _btnRestoreValues;
        private System.Windows.Forms.ToolStripSeparator _separator202;
        private System.Windows.Forms.ToolStripButton _btnCollapseParameters;
        private System.Windows.Forms.ToolStripButton _btnExpandParameters;
        private System.Windows.Forms.TabPage _pageMultiTurnAngleMode;
        private MultiTurnAngleModePad _multiTurnAngleModePad;
        private System.Windows.Forms.ToolStripButton _btnSetOriginPoint;
        private System.Windows.Forms.Label _lblMultiTurnAngleModeUnabled;

        #endregion

        #region Front Icon Customize For Desinger

        /// <summary>
        /// These image properties let the toolbar icons be replaced. Each getter and setter reads
        /// or writes the button's Image directly.
        /// </summary>
        public Image StartImage
        {
            get { return _btnStart.Image; }
            set { _btnStart.Image = value; }
        }

        public Image StopImage
        {
            get { return _btnStop.Image; }
            set { _btnStop.Image = value; }
        }

        public Image OpenProjectImage
        {
            get { return _btnOpenProject.Image; }
            set { _btnOpenProject.Image = value; }
        }

        public Image SaveProjectImage
        {
            get { return _btnSaveProject.Image; }
            set { _btnSaveProject.Image = value; }
        }

        public Image NewProjectImage
        {
            get { return _btnNewProject.Image; }
            set { _btnNewProject.Image = value; }
        }

        public Image WriteIDImage
        {
            get { return _btnWriteID.Image; }
            set { _btnWriteID.Image = value; }
        }

        public Image ScanServoImage
        {
            get { return _btnScanServo.Image; }
            set { _btnScanServo.Image = value; }
        }

        public Image WriteBaudImage
        {
            get { return _btnWriteBaud.Image; }
            set { _btnWriteBaud.Image = value; }
        }

        public Image SetOringinPointImage
        {
            get { return _btnSetOriginPoint.Image; }
            set { _btnSetOriginPoint.Image = value; }
        }

        public Image ControlModeImage
        {
            get { return _btnControlModeSwitch.Image; }
            set { _btnControlModeSwitch.Image = value; }
        }

        public Image ReadParametersImage
        {
            get { return _btnReadParameters.Image; }
            set { _btnReadParameters.Image = value; }
        }

        public Image WriteParametersImage
        {
            get { return _btnWriteParameters.Image; }
            set { _btnWriteParameters.Image = value; }
        }

        public Image FetchValuesImage
        {
            get { return _btnFetchValuesFromRemote.Image; }
            set { _btnFetchValuesFromRemote.Image = value; }
        }

        public Image RestoreValuesImage
        {
            get { return _btnRestoreValues.Image; }
            set { _btnRestoreValues.Image = value; }
        }

        public Image ExpandParametersImage
        {
            get { return _btnExpandParameters.Image; }
            set { _btnExpandParameters.Image = value; }
        }

        public Image CollapseParametersImage
        {
            get { return _btnCollapseParameters.Image; }
            set { _btnCollapseParameters.Image = value; }
        }

        #endregion

        #region localization

        /// <summary>
        /// Looks up a localized string by key through LocaleHelper.
        /// </summary>
        private string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }

        /// <summary>
        /// Initializes LocaleHelper with en_US if nothing has initialized it yet, then overwrites
        /// the texts that InitializeComponent set.
        /// </summary>
        private void Locale()
        {
            if (!LocaleHelper.IsInitialize)
            {
                LocaleHelper.Initialize(PluginCore.Localization.LocaleVersion.en_US);
            }

            _btnStart.Text = LZ("UI.StartSerialPort");
            _btnStop.Text = LZ("UI.StopSerialPort");
            _btnNewProject.Text = LZ("UI.NewProject");
            _btnOpenProject.Text = LZ("UI.OpenProject");
            _btnSaveProject.Text = LZ("UI.SaveProject");
            _mnuSaveProject.Text = LZ("UI.SaveProject");
            _mnuSaveProjectAs.Text = LZ("UI.SaveProjectAs");
            _pageParameter.Text = LZ("UI.Parameters");
            _pageAngleMode.Text = LZ("UI.AngleMode");
            _pageMultiTurnAngleMode.Text = LZ("UI.MultiTurnAngleMode");
            _pageWheelMode.Text = LZ("UI.WheelMode");
            _pageDampingMode.Text = LZ("UI.DampingMode");
            _lblMultiTurnAngleModeUnabled.Text = LZ("Prompt.MultiTurnAngleModeUnabled");
            _lblScanBaud.Text = LZ("UI.ScanBaud");
            _btnScanServo.Text = LZ("UI.ScanServos");
            _btnWriteID.Text = LZ("UI.WriteID");
            _btnWriteBaud.Text = LZ("UI.WriteBaud");
            _btnSetOriginPoint.Text = LZ("UI.SetOriginPoint");
            _btnControlModeSwitch.Text = LZ("UI.ControlMode");
            _btnReadParameters.Text = LZ("UI.ReadParameters");
            _btnWriteParameters.Text = LZ("UI.WriteParameters");
            _colServoID.Text = LZ("UI.ID");
            _colSerialNumber.Text = LZ("UI.SerialNumber");
            _colModel.Text = LZ("UI.Model");
            _colVersion.Text = LZ("UI.Version");
            _lblID.Text = LZ("UI.ID");
            _lblVoltage.Text = LZ("UI.Voltage");
            _lblCurrent.Text = LZ("UI.Current");
            _lblPower.Text = LZ("UI.Power");
            _lblTemperature.Text = LZ("UI.Temperature");
            _lblModel.Text = LZ("UI.Model");
            _lblVersion.Text = LZ("UI.Version");
            _lblSerialNumber.Text = LZ("UI.SerialNumber");
            _btnReload.Text = LZ("UI.Reload");
            _btnFetchValuesFromRemote.Text = LZ("UI.FetchValuesFromRemote");
            _btnRestoreValues.Text = LZ("UI.RestoreValues");
            _btnExpandParameters.Text = LZ("UI.ExpandParameters");
            _btnCollapseParameters.Text = LZ("UI.CollapseParameters");
        }

        #endregion


        #region Scanning Steps Process

        /// <summary>
        /// Enables or disables the scan timer before the dialog shows, because ShowDialog does not
        /// return until the dialog is closed. Ticks and replies keep running in its message loop
        /// meanwhile.
        /// </summary>
        private void ShowProcessDialog(bool timerEnabled = true)
        {
            _processDialog.Percentage = 0;
            _scanTimer.Enabled = timerEnabled;
            
            // ShowDialog on a form that is already visible throws, so when the dialog is already
            // open modally, for example as the read moves to the next servo, Show just keeps it
            // up.
            if (_processDialog.Modal)
                _processDialog.Show();
            else
                _processDialog.ShowDialog();
        }

        /// <summary>
        /// Called at the end of both a scan and a basic-data read. By then the scan timer has
        /// already been turned off.
        /// </summary>
        private void CloseProcessDialog()
        {
            _processDialog.Stop();
            // A modal dialog is ended by its result as well as hidden: under Mono, hiding alone
            // ends ShowDialog but leaves the other windows disabled.
            _processDialog.DialogResult = DialogResult.OK;
            _processDialog.Hide();
        }

        /// <summary>
        /// With baud 0, the current Baud is swept first if it is offered, then the other offered
        /// bauds in map order. For example, with Baud 115200 the order is [115200, 9600, 19200,
        /// 38400, 57600, 250000, ...]. An explicit baud is used only if it is in the map.
        /// </summary>
        public void Scan(int baud = 0)
        {
            _btnControlModeSwitch.Enabled = false;
            _btnWriteID.Enabled = false;
            _btnWriteBaud.Enabled = false;
            _btnSetOriginPoint.Enabled = false;

            // The old results are dropped before the sweep starts, so ping replies rebuild the
            // model from nothing.
            SetBasicDataPanel(true);
            _baudList.Clear();
            _servoDataModel.RemoveAll();

            // scanning current serial port baud
            if (baud == 0)
            {
                if (_index2BaudMap.ContainsValue(this.Baud))
                    _baudList.Add(this.Baud);

                foreach (int baud2 in _index2BaudMap.Values)
                {
                    if (!_baudList.Contains(baud2))
                        _baudList.Add(baud2);
                }
            }

            else
            {
                if (_index2BaudMap.ContainsValue(baud))
                    _baudList.Add(baud);
            }

            // When _baudList is empty, no dialog opens and no sweep starts.
            if (_baudList.Count > 0)
            {
                _scanID = 0;
                _isScanning = true;
                _isFirstScanning = true;
                _scanningBaudIndex = 0;
                ShowProcessDialog(true);
            }
        }

        /// <summary>
        /// Pings ID 0 itself and leaves the rest to the timer. It runs directly at the current
        /// baud, or from PortOpen after a reconnect.
        /// </summary>
        private void StartScan()
        {
            _scanID = 0;
            _isScanning = true;
            _processDialog.Percentage = 0;
            _tx.Ping(_scanID);
            _scanTimer.Enabled = true;
        }

        /// <summary>
        /// Only records the target baud and the callback, then requests a forced close. The reopen
        /// and the callback happen later, in PortClose and PortOpen.
        /// </summary>
        private void Reconnect(int baud, Action afterReconnect)
        {            
            _processDialog.Prompt = string.Format(LZ("UI.ScanningPrompt"), baud);
            _reconnectBaud = baud;
            _afterReconnect = afterReconnect;
            _isReconnect = true;
            OnForcedClosePortRequested(this, new SerialPortEventArgs(PortName));
        }
        #endregion

        #region Read Datas

        /// <summary>
        /// IDs not in the model are ignored. The first request is sent before ShowProcessDialog,
        /// because ShowDialog blocks. The later requests go out from reply handlers while the
        /// dialog is open.
        /// </summary>
        public void ReadBasicData(byte id, bool isListupdated = true)
        {
            if (_servoDataModel.Exist(id))
            {
                _isListupdated = isListupdated;
                _basicDataServoID = id;
                _basicDataFieldIndex = 0;
                _isBasicDataReading = true;
                _processDialog.Prompt = LZ("UI.ReadData");
                ReadBasicDataCallback();
                ShowProcessDialog(false);
            }
        }

        /// <summary>
        /// With no servos, nothing is read and no dialog opens.
        /// </summary>
        public void ReadAllBasicData()
        {
            _servoDataList = _servoDataModel.Objects;

            if (_servoDataList.Length > 0)
            {
                _servoCountIndex = 0;
                ReadBasicData(_servoDataList[_servoCountIndex].ID);
            }
        }

        private void UpdateServoListAfterChangeID(byte id)
        {
            // The servo is looked up by its old ID, then moved under _newID, which must already
            // hold the written ID. Its feature table entry follows it to the new ID.
            ServoData data = _servoDataModel[id];
            _servoDataModel.ChangeID(_newID, data);
            FeatureIndicator.GetData(_newID, data.Version, data.Model);
            _servoListView.RefreshObjects(_servoDataModel.Objects);
        }

        /// <summary>
        /// The work type is stored even when no servo is selected; in that case nothing is sent.
        /// </summary>
        public void ReadBatchData(WorkType workType = WorkType.Nomal)
        {
            _workType = workType;
            ServoData data = _servoListView.SelectedObject as ServoData;
            if (data != null)
            {
                ReadBatchData(data.ID);
            }
        }

        /// <summary>
        /// Leaves _workType unchanged, so the reply is handled under the last chosen work type.
        /// </summary>
        public void ReadBatchData(byte id)
        {
            _tx.ReadBatchData(id);
        }

        #endregion

        /// <summary>
        /// A new ID is refused when another scanned servo already holds it. For example, with
        /// servos 1 and 3 and servo 1 selected, writing ID 3 is refused, while ID 5 is written to
        /// servo 1 and stored in _newID. If the ID is kept, the check never refuses.
        /// </summary>
        public void WriteBatchData(UserData userData)
        {
            bool isAllowed = true;
            byte[] ids = _servoDataModel.Keys;
            ServoData data = _servoListView.SelectedObject as ServoData;

            _isTheSameID = (data.ID == userData.ID);
            _isTheSameBaud = (data.UserData.BaudIndex == userData.BaudIndex);
            _newBaudIndex = userData.BaudIndex;
            
            foreach (byte id in ids)
            {
                if (!_isTheSameID && id == userData.ID)
                {
                    isAllowed = false; break;
                }
            }

            if (isAllowed)
            {
                _newID = userData.ID;
                _tx.WriteBatchData(data.ID, userData);
            }

            else
            {
                MessageBox.Show(LZ("Prompt.NotAlowedTheSameID"), LZ("UI.NotAlowedTheSameID"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #region Response Handle

        /// <summary>
        /// Replies count only during a sweep. A repeated reply from an ID already in the model adds
        /// nothing.
        /// </summary>
        private void _rx_PingResponsed(object sender, DataEventArgs<PingResponse> e)
        {
            if (_isScanning)
            {
                byte id = e.Data.ID;
                if (!_servoDataModel.Exist(id))
                {
                    ServoData data = new ServoData();
                    data.UserData.ID = id;
                    _servoDataModel.Add(data);
                }
            }
        }

        /// <summary>
        /// Stores the reply in the servo's BasicData and refreshes the panel. It then advances the
        /// basic-data sequence if the reply matches the field requested.
        /// </summary>
        private void _rx_ReadDataResponsed(object sender, DataEventArgs<ReadDataResponse> e)
        {
            if (_servoDataModel.Exist(e.Data.ID))
            {
                // Unboxing requires the exact type, so the receiver must box voltage, current,
                // power, temperature, model and version as ushort, status as byte and serial
                // number as uint.
                object val = e.Data.Value;
                BasicData data = _servoDataModel[e.Data.ID].BasicData;
                switch (e.Data.DataID)
                {
                    case (byte)ServoParameter.VOLTAGE:
                        data.Voltage = (ushort)val;
                        DataPoint("Voltage", data.Voltage);

                        // Voltage replies also feed the parameter pad's voltage check, whether
                        // they come from the monitor timer or from a basic-data read.
                        _servoParameterPad.CurrentVoltage = data.Voltage;
                        _servoParameterPad.CheckVoltage();
                        break;

                    case (byte)ServoParameter.CURRENT:
                        data.Current = (ushort)val;
                        DataPoint("Current", data.Current);
                        break;

                    case (byte)ServoParameter.POWER:
                        data.Power = (ushort)val;
                        DataPoint("Power", data.Power);
                        break;

                    case (byte)ServoParameter.TEMPERATURE:
                        // The raw value is stored in TemperatureAdc, while the chart uses the
                        // Temperature property.
                        data.TemperatureAdc = (ushort)val;
                        DataPoint("Temperature", data.Temperature);
                        break;

                    case (byte)ServoParameter.STATUS_CODE:
                        data.Status = (byte)val;
                        break;

                    case (byte)ServoParameter.MODEL_NUMBER:
                        data.Model = (ushort)val;
                        break;

                    case (byte)ServoParameter.FIRMWARE_VERSION:
                        data.Version = (ushort)val;
                        break;

                    case (byte)ServoParameter.SERIAL_NUMBER:
                        data.SerialNumber = (uint)val;
                        break;
                }

                SetBasicDataPanel();
            }

            // Only the reply to the field just requested moves the basic data sequence on, so
            // monitor replies and replies from other servos do not skip fields.
            if (_isBasicDataReading && e.Data.ID == _basicDataServoID && e.Data.DataID == _basicDataFieldIndex)
            {
                ReadBasicDataCallback();
            }
        }

        private void _rx_WriteDataResponsed(object sender, DataEventArgs<WriteDataResponse> e)
        {
        }

        /// <summary>
        /// Turns the write actions and mode pads on or off together. The multi-turn pad is enabled
        /// only for servos with multi-turn support. Without that support, the pad is hidden and the
        /// notice label shown instead, even when writing is allowed.
        /// </summary>
        private void WriteActionSwitch(bool isAllowed = true)
        {
            bool isMultiTurn = false;
            var data = this._servoListView.SelectedObject as ServoData;
            if (data != null)
            {
                isMultiTurn = FeatureIndicator.MultiTurnEnabled(data.ID);
            }

            _btnWriteParameters.Enabled = isAllowed;
            _btnFetchValuesFromRemote.Enabled = isAllowed;

            _angleModePad.Enabled = isAllowed;

            _multiTurnAngleModePad.Enabled = isAllowed && isMultiTurn;
            _multiTurnAngleModePad.Visible = isMultiTurn;
            _lblMultiTurnAngleModeUnabled.Visible = !isMultiTurn;

            _wheelModePad.Enabled = isAllowed;
            _dampingModePad.Enabled = isAllowed;
        }

        /// <summary>
        /// The batch reply's use depends on _workType. Normal fills the pads. WriteID and
        /// WriteBaudIndex edit one field of the returned set and write the whole set back.
        /// </summary>
        private void _rx_ReadBatchDataResponsed(object sender, DataEventArgs<ReadBatchDataResponse> e)
        {

            UserData data = e.Data.Data;
            switch (_workType)
            {
                case WorkType.Nomal:
                    // Outside control mode the tab control is disabled, so a Normal reply is
                    // ignored.
                    if (_tabControl.Enabled)
                    {
                        WriteActionSwitch();

                        _servoParameterPad.SetRemoteServoParameter(data);
                        if (!_localParameterExists)
                        {
                            _servoParameterPad.SetLocalServoParameter(data);
                            IsModified = false;
                            _localParameterExists = true;
                        }
                        // The limits arrive in tenths of a degree: 1350 becomes 135.
                        _angleModePad.AngleMax = (decimal)data.AngleUpperLimit / 10;
                        _angleModePad.AngleMin = (decimal)data.AngleLowerLimit / 10;

                        // Continues the read chain. The protected-data reply then requests the
                        // angle.
                        _tx.ReadProtectBatchData(data.ID);
                    }
                    break;

                case WorkType.WriteID:
                    {
                        WriteIDDialog dialog = new WriteIDDialog();
                        dialog.Text = LZ("UI.WriteID");
                        dialog.Caption = LZ("UI.Para.ID");
                        dialog.Minimum = 0;
                        // Uses the same range, 0 to 254, that the scan pings by default.
                        dialog.Maximum = 254;
                        dialog.RemoteValue = data.ID;
                        dialog.LocalValue = data.ID;
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            data.ID = (byte)dialog.Value;
                            WriteBatchData(data);
                        }
                        break;
                    }

                case WorkType.WriteBaudIndex:
                    {
                        WriteBaudDialog dialog = new WriteBaudDialog();
                        dialog.Text = LZ("UI.WriteBaud");
                        dialog.Caption = LZ("UI.Para.BaudIndex");
                        // Each label is paired with its position plus one, so choosing "115200"
                        // yields index 5.
                        dialog.AddEnums(new string[] { "9600", "19200", "38400", "57600", "115200", "250000", "500000", "1000000" }, new int[] { 1, 2, 3, 4, 5, 6, 7, 8 });
                        dialog.RemoteValue = data.BaudIndex;
                        dialog.LocalValue = data.BaudIndex;
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            data.BaudIndex = (byte)dialog.Value;
                            WriteBatchData(data);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// A Result of 0 means failure. Otherwise the follow-up depends on _workType.
        /// </summary>
        private void _rx_WriteBatchDataResponsed(object sender, DataEventArgs<WriteBatchDataResponse> e)
        {
            if (e.Data.Result == 0)
            {
                MessageBox.Show(LZ("Prompt.WriteDataFailed"), LZ("UI.WriteDataFailed"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            else
            {
                switch (_workType)
                {
                    case WorkType.Nomal:
                        // With the same ID, the protected set goes to the same servo. After an ID
                        // change, the list and the panel move the servo to _newID first, and the
                        // protected set is sent to _newID.
                        if (_isTheSameID)
                        {
                            _servoParameterPad.CheckVoltage();

                            _tx.WriteProtectBatchData(e.Data.ID, _servoParameterPad.GetLocalServoInternalParameter());
                        }

                        else
                        {
                            UpdateServoListAfterChangeID(e.Data.ID);
                            SetBasicDataPanel();
                            _tx.WriteProtectBatchData(_newID, _servoParameterPad.GetLocalServoInternalParameter());
                        }
                        break;

                    case WorkType.WriteID:
                        UpdateServoListAfterChangeID(e.Data.ID);
                        SetBasicDataPanel();
                        break;

                    case WorkType.WriteBaudIndex:
                        // Baud indexes 1 to 8 follow AllowedBaudList. Rescanning at the new baud
                        // finds the servo again; a baud the port does not offer starts no scan.
                        Scan(AllowedBaudList[_newBaudIndex - 1]);
                        break;
                }
            }
        }

        private void _rx_ResetUserDataResponsed(object sender, DataEventArgs<ResetUserDataResponse> e)
        {

        }

        private void _rx_MoveOnWheelModeResponsed(object sender, DataEventArgs<MoveOnWheelModeResponse> e)
        {
        }

        private void _rx_MoveOnAngleModeResponsed(object sender, DataEventArgs<MoveOnAngleModeResponse> e)
        {
        }

        private void _rx_MoveOnAngleModeExByTimeResponsed(object sender, DataEventArgs<MoveOnAngleModeExByIntervalResponse> e)
        {
        }

        private void _rx_MoveOnAngleModeExByVelocityResponsed(object sender, DataEventArgs<MoveOnAngleModeExByVelocityResponse> e)
        {
        }

        private void _rx_MoveOnDampingModeResponsed(object sender, DataEventArgs<MoveOnDampingModeResponse> e)
        {
        }

        /// <summary>
        /// The angle arrives in tenths: 453 becomes 45.3. On the multi-turn page the multi-turn
        /// handler charts the angle instead, so the series is never charted twice.
        /// </summary>
        private void _rx_ReadAngleResponsed(object sender, DataEventArgs<ReadAngleResponse> e)
        {
            _angleModePad.Angle = (decimal)e.Data.Angle / 10;
            if (!(this._tabControl.SelectedIndex == _pageMultiTurnAngleModeTag))
            {
                DataPoint("Angle", (double)_angleModePad.Angle);
            }
        }

        private void _rx_MoveOnMultiTurnAngleModeResponsed(object sender, DataEventArgs<MoveOnMultiTurnAngleModeResponse> e)
        {
        }

        private void _rx_MoveOnMultiTurnAngleModeExByTimeResponsed(object sender, DataEventArgs<MoveOnMultiTurnAngleModeExByIntervalResponse> e)
        {
        }

        private void _rx_MoveOnMultiTurnAngleModeExByVelocityResponsed(object sender, DataEventArgs<MoveOnMultiTurnAngleModeExByVelocityResponse> e)
        {
        }

        /// <summary>
        /// The angle arrives in tenths, and Loops takes the turn count.
        /// </summary>
        private void _rx_ReadMultiTurnAngleResponsed(object sender, DataEventArgs<ReadMultiTurnAngleResponse> e)
        {
            _multiTurnAngleModePad.Angle = (float)e.Data.Angle / 10;
            _multiTurnAngleModePad.Loops = e.Data.Turns;
            if (this._tabControl.SelectedIndex == _pageMultiTurnAngleModeTag)
            {
                // Folds the angle into -180 to 180 for the chart, using C#'s sign-keeping
                // remainder: 750.4 gives 30, 300 gives -60, -200 gives 160, and 540 gives 180,
                // which is left as it is.
                int summary = (int)_multiTurnAngleModePad.Angle % 360;
                if (summary > 180) summary += -360;
                else if (summary < -180) summary += 360;
                DataPoint("Angle", summary);
            }
        }

        private void _rx_ResetMultiTurnAngleResponsed(object sender, DataEventArgs<ResetMultiTurnAngleResponse> e)
        {
            // Only a Result of 1 counts as a successful reset.
            if (e.Data.Result == 1)
            {
                _multiTurnAngleModePad.Loops = 0;
            }
        }


        private void _rx_SetOriginPointResponsed(object sender, DataEventArgs<SetOriginPointResponse> e)
        {
            SetOringinPointResult(e.Data.ID, e.Data.Result);
        }

        /// <summary>
        /// After a successful protected write, both sets are read back. With the same ID this goes
        /// through the selected servo under Normal; after an ID change it goes to _newID directly,
        /// keeping _workType.
        /// </summary>
        private void _rx_WriteProtectBatchDataResponsed(object sender, DataEventArgs<WriteProtectBatchDataResponse> e)
        {
            if (e.Data.Result == 0)
            {
                MessageBox.Show(LZ("Prompt.WriteDataFailed"), LZ("UI.WriteDataFailed"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            else
            {
                if (_isTheSameID)
                {
                    ReadBatchData(WorkType.Nomal);
                }

                else
                {
                    ReadBatchData(_newID);
                }
            }
        }

        /// <summary>
        /// The remote side always updates. The local side is filled only while no local internal
        /// set exists yet. An angle read follows in either case.
        /// </summary>
        private void _rx_ReadProtectBatchDataResponsed(object sender, DataEventArgs<ReadProtectBatchDataResponse> e)
        {
            ProtectedData data = e.Data.Data;
            _servoParameterPad.SetRemoteServoInternalParameter(data);
            if (!_localInternalParameterExists)
            {
                _servoParameterPad.SetLocalServoInternalParameter(data);
                IsModified = false;
                _localInternalParameterExists = true;
            }

            // Update Angle
            _tx.ReadAngle(e.Data.ID);
        }

        #endregion

        #region Tx Send Event

        /// <summary>
        /// Wraps each sent packet with this control's ID and PortName for the host.
        /// </summary>
        void _tx_DataSent(object sender, BrightJade.Serial.SerialDataEventArgs e)
        {
            OnDataSent(sender, new SerialClientEventArgs(this.ID, PortName, e.Data));
        }
        #endregion
        #region Operation Event

        /// <summary>
        /// Commands are dropped when no servo is selected. The same holds for every pad handler
        /// below.
        /// </summary>
        void _wheelModePad_CommandSent(object sender, DataEventArgs<WheelModeCommand> e)
        {
            WheelModeCommand command = e.Data;
            ServoData data = _servoListView.SelectedObject as ServoData;
            if (data != null)
            {
                _tx.MoveOnWheelMode(data.ID, command.Method, command.Speed, command.Value);
            }
        }

        void _dampingModePad_CommandSent(object sender, DataEventArgs<DampingModeCommand> e)
        {
            DampingModeCommand command = e.Data;
            ServoData data = _servoListView.SelectedObject as ServoData;
            if (data != null)
            {
                _tx.MoveOnDampingMode(data.ID, command.Power);
            }
        }

        void _angleModePad_CommandSent(object sender, DataEventArgs<AngleModeCommand> e)
        {
            AngleModeCommand command = e.Data;
            ServoData data = _servoListView.SelectedObject as ServoData;
            if (data != null)
            {
                // The pad's ControlMode chooses among three angle moves. Any other value sends
                // nothing.
                switch (command.ControlMode)
                {
                    case (byte)ControlMethod.ServoOnAngle:
                        _tx.MoveOnAngleMode(data.ID, command.Angle, command.Interval, command.Power);
                        break;

                    case (byte)ControlMethod.ServoOnAngleByInterval:
                        _tx.MoveOnAngleModeExByInterval(data.ID, command.Angle, command.Interval, command.AccInterval, command.DecInterval, command.Power);
                        break;

                    case (byte)ControlMethod.ServoOnAngleByVelocity:
                        _tx.MoveOnAngleModeExByVelocity(data.ID, command.Angle, command.TargetVelocity, command.AccInterval, command.DecInterval, command.Power);
                        break;
                }
            }
        }

        /// <summary>
        /// Shared by the angle and multi-turn pads. Both send the same stop request to the selected
        /// servo.
        /// </summary>
        private void StopCommandOnControlMode(StopCommand command)
        {
            ServoData data = _servoListView.SelectedObject as ServoData;
            if (data != null)
            {
                _tx.StopOnControlMode(data.ID, command.Method, command.Power);
            }
        }

        private void _angleModePad_StopCommandSent(object sender, DataEventArgs<StopCommand> e)
        {
            StopCommandOnControlMode(e.Data);
        }

        private void _multiTurnAngleModePad_StopCommandSent(object sender, DataEventArgs<StopCommand> e)
        {
            StopCommandOnControlMode(e.Data);
        }

        void _multiTurnAngleModePad_CommandSent(object sender, DataEventArgs<MultiTurnAngleModeCommand> e)
        {
            MultiTurnAngleModeCommand command = e.Data;
            ServoData data = _servoListView.SelectedObject as ServoData;
            if (data != null)
            {
                // The same three-way choice as the angle pad, using the multi-turn methods. Any
                // other value sends nothing.
                switch (command.ControlMode)
                {
                    case (byte)ControlMethod.MultiTurnServoOnAngle:
                        _tx.MoveOnMultiTurnAngleMode(data.ID, command.Angle, command.Interval, command.Power);
                        break;

                    case (byte)ControlMethod.MultiTurnServoOnAngleByInterval:
                        _tx.MoveOnMultiTurnAngleModeExByInterval(data.ID, command.Angle, command.Interval, command.AccInterval, command.DecInterval, command.Power);
                        break;

                    case (byte)ControlMethod.MultiTurnServoOnAngleByVelocity:
                        _tx.MoveOnMultiTurnAngleModeExByVelocity(data.ID, command.Angle, command.TargetVelocity, command.AccInterval, command.DecInterval, command.Power);
                        break;

                }
            }
        }


        void _multiTurnAngleModePad_ReadMultiAngle(object sender, EventArgs e)
        {
            ServoData data = _servoListView.SelectedObject as ServoData;
            if (data != null)
            {
                _tx.ReadMultiTurnAngle(data.ID);
            }
        }

        void _multiTurnAngleModePad_ResetMultiAngle(object sender, EventArgs e)
        {
            ServoData data = _servoListView.SelectedObject as ServoData;
            if (data != null)
            {
                _tx.ResetMultiTurnAngle(data.ID);
            }
        }

        /// <summary>
        /// The multi-turn pad's stop-rotate request is carried out through the wheel pad's Stop.
        /// </summary>
        void _multiTurnAngleModePad_StopRotate(object sender, EventArgs e)
        {
            _wheelModePad.Stop();
        }

        #endregion


        #region console out put messaage

        /// <summary>
        /// Closes the dialog in every case. A message is shown only for a non-empty prompt.
        /// </summary>
        private void StopScanningPrompt(string prompt = "")
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(() => { StopScanningPrompt(prompt); }));

            else
            {
                CloseProcessDialog();
                if (prompt != "")
                {
                    MessageBox.Show(prompt, LZ("UI.StopScanning"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// A result of 0 means failure. Any other value reports success with the servo's ID.
        /// </summary>
        private void SetOringinPointResult(byte id,byte result)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(() => { SetOringinPointResult(id, result); }));
            else
            {
                if (result == 0)
                {
                    MessageBox.Show(LZ("Prompt.SetOriginPointFailed"), LZ("UI.SetOriginPointFailed"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                else
                {
                    MessageBox.Show(String.Format(LZ("Prompt.SetOriginPointOKFormat"),id), LZ("UI.SetOriginPointOK"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

    }
}
