using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using BrightJade.Serial;
using JaltaVik.SerialManager;
using JaltaVik.FirmwareOTA.Protocol;

namespace JaltaVik.FirmwareOTA
{
    public partial class OTAWindow : Form
    {
        /// <summary>
        /// Adds TLS 1.2 to the process-wide protocol setting used by every HttpWebRequest in the
        /// process. An unsupported value makes the setter throw. The catch keeps that from failing
        /// the type initializer, which would make every later use of OTAWindow throw
        /// TypeInitializationException.
        /// </summary>
        static OTAWindow()
        {
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.ServicePointManager.SecurityProtocol
                    | System.Net.SecurityProtocolType.Tls12
                    | (System.Net.SecurityProtocolType)12288;
            }
            catch { }
        }

        public event EventHandler<SerialPortEventArgs> ConnectRequested;
        public event EventHandler<SerialPortEventArgs> DisconnectRequested;
        public event EventHandler<SerialClientEventArgs> TxRequested;

        private readonly HashSet<string> _openPorts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, int> _currentBaudMap = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private readonly List<ScanServoItem> _scanItems = new List<ScanServoItem>();
        private Settings _settings;
        private int _downloadMode;
        private string _fixedVersionLabel;
        private int _fixedTypeId;
        private string _fixedTypeSlug;
        private string _fixedTypeName;
        private DataTransmitter _servoTx;
        private DataReceiver _servoRx;
        private System.Threading.Timer _rxTimeoutTimer;
        private Action _rxTimeoutAction;
        private byte _pendingPingId;
        private string _pendingPingPort;
        private bool _awaitingPing;
        private bool _awaitingModel;
        private bool _awaitingBootloader;
        private bool _isEepromFirmware;
        private string _pairingCode;
        private byte[] _downloadedFirmware;
        private int _servoModelId;
        // 扫描进行中标志，防止重复扫描 servo
        private bool _scanInProgress;
        private bool _scanCompleted;
        // OTA 写入进行中标志
        private bool _otaInProgress;
        private int _currentBinOffset;
        private int _currentFlashAddr;
        private int _totalBlocks;
        private int _sentBlocks;
        private readonly Dictionary<string, List<FirmwareItem>> _firmwareCache = new Dictionary<string, List<FirmwareItem>>(StringComparer.OrdinalIgnoreCase);
        private readonly object _firmwareCacheLock = new object();
        private const string DefaultApiRoot = "https://vendor.example/";
        private const int FlashStartAddr = 0x08001000;
        private const int FlashEndAddrNoEeprom = 0x08007800;
        private const int FlashEndAddrEeprom = 0x08008000;
        private const int FlashBlockSize = 64;
        private string _scanButtonBaseText;
        private bool _awaitingSelectedServoModel; // 读取所选 servo 型号（0x0006）
        private byte _selectedServoIdForModel;
        private int _selectedServoModelId;
        private bool _firmwarePreloading;
        private bool _versionBlockActive;
        private string _versionBlockMessage;
        private string _lastStatusKey;
        // 扫描逻辑由独立管理器处理
        private ServoScanManager _scanManager;
        private SfotaApiService _apiService;
        private string _apiRootCache;

        public OTAWindow()
        {
            InitializeComponent();
            Locale();
            InitializeServoListView();
            UpdateStatusMessage();

            // 在窗口完全显示后再开始登录流程
            Shown += OTAWindow_Shown;
            FormClosed += OTAWindow_FormClosed;
        }

        /// <summary>
        /// Off the UI thread the action is queued with BeginInvoke, and the caller does not wait.
        /// Exceptions are swallowed on both paths, including the InvalidOperationException that
        /// BeginInvoke throws once the window handle is gone.
        /// </summary>
        private void RunOnUiThread(Action action)
        {
            if (action == null)
                return;

            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(action);
                }
                catch { }
            }
            else
            {
                try
                {
                    action();
                }
                catch { }
            }
        }

        // 核心：所有 UI 文本通过这里获取（代码只写 key）
        private string LZ(string text)
        {
            return JaltaVik.FirmwareOTA.Resources.LocaleHelper.GetString(text);
        }

        private void Locale()
        {
            if (!JaltaVik.FirmwareOTA.Resources.LocaleHelper.IsInitialize)
                JaltaVik.FirmwareOTA.Resources.LocaleHelper.Initialize(PluginCore.Localization.LocaleVersion.en_US);

            // ===== 窗口 =====
            this.Text = LZ("Info.PluginName");

            // ===== Tab 页 =====
            _pageLogin.Text = LZ("UI.Login");
            _pageUpdate.Text = LZ("UI.UpdateTab");

            // ===== 账号页 =====
            _lblClientKey.Text = LZ("UI.VerificationCode");
            _lblUserName.Text = LZ("UI.UserName");
            _btnSubmitVerificationCode.Text = LZ("UI.Submit");

            // ===== 串口与升级页 =====
            _lblPortName.Text = LZ("UI.PortName");
            _lblCurrentBaudRate.Text = LZ("UI.CurrentBaudRate");
            _lblServoId.Text = LZ("UI.ServoId");
            _lblFirmwareType.Text = LZ("UI.FirmwareType");
            _lblFirmwareVersion.Text = LZ("UI.FirmwareVersion");
            UpdateDownloadableFirmwareVersionLabel(null);
            if (_lblServoList != null)
                _lblServoList.Text = LZ("UI.ServoList");

            _grpUpdate.Text = LZ("UI.UpdateGroup");
            _btnStartUpdate.Text = LZ("UI.StartUpdate");
            _btnScanServos.Text = LZ("UI.ScanServos");
            _btnStopScanning.Text = LZ("UI.StopScanning");
            // Taken after localisation so the scan button can get its label back after showing
            // progress text.
            _scanButtonBaseText = _btnScanServos.Text;

            // ===== 通信按钮 =====
            _btnConnect.Text = LZ("UI.Connect");
            _btnDisconnect.Text = LZ("UI.Disconnect");
            _btnLogout.Text = LZ("UI.Logout");

            // ===== 状态栏初始文本 =====
            _lblError.Text = string.Empty;
            _lblError.Visible = false;

            // ===== 控件默认可编辑状态 =====
            _txtCurrentBaudRate.ReadOnly = true;
            _cboFirmwareType.Enabled = false;
            _cboFirmwareVersion.Enabled = false;
            _btnStartUpdate.Enabled = false;

            // ===== 错误提示框 =====
            _lblUpdateError.Text = string.Empty;
            _lblUpdateError.Visible = false;
        }

        /// <summary>
        /// AspectName binds the columns to ScanServoItem properties by name. Renaming Id or Version
        /// there breaks the columns without a compile error.
        /// </summary>
        private void InitializeServoListView()
        {
            _colServoId.AspectName = "Id";
            _colVersion.AspectName = "Version";

            _colServoId.Text = LZ("UI.ServoIdColumn");
            _colVersion.Text = LZ("UI.ServoVersionColumn");

            _servoListView.SetObjects(null);
        }

        /// <summary>
        /// 统一更新底部状态栏文本，避免分散到各处手写。
        /// 优先根据登录 / 连接 / 扫描 / Servo 存在情况给出状态。
        /// </summary>
        private void UpdateStatusMessage()
        {
            if (_lblStatus == null)
                return;

            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(new Action(UpdateStatusMessage));
                }
                catch { }
                return;
            }

            string key;

            // The logout button is only enabled after a successful login, so it serves as the
            // logged-in flag.
            if (!_btnLogout.Enabled)
            {
                // 尚未登录 / 已注销
                key = "UI.StatusLoginPrompt";
            }
            else if (_firmwarePreloading)
            {
                key = "UI.FirmwareLoading";
            }
            else if (!IsCurrentPortConnected())
            {
                // 已登录但尚未连接当前串口
                key = "UI.StatusConnectPrompt";
            }
            else if (_scanInProgress || !_scanCompleted)
            {
                // 已连接但尚未完成扫描
                key = "UI.StatusScanPrompt";
            }
            else
            {
                // 已连接且扫描完成
                if (GetServoListCount() > 0)
                    key = "UI.StatusSelectServo";
                else
                    key = "UI.StatusNoServo";
            }

            // 避免重复写入相同的状态，减少闪烁
            if (key == _lastStatusKey && _lblStatus.Text == LZ(key))
                return;

            _lastStatusKey = key;

            string text = LZ(key);
            // A missing translation shows the key itself rather than an empty status.
            if (string.IsNullOrEmpty(text))
                text = key;

            _lblStatus.Text = text;
        }

        private bool IsCurrentPortConnected()
        {
            var name = _cboPortName.SelectedItem as string;
            return !string.IsNullOrEmpty(name) && _openPorts.Contains(name);
        }

        /// <summary>
        /// Falls back to the scan results if the list view cannot be read.
        /// </summary>
        private int GetServoListCount()
        {
            try
            {
                return _servoListView.Items.Count;
            }
            catch
            {
                return _scanItems.Count;
            }
        }

        /// <summary>
        /// Returns false when nothing can be shown, so the caller knows to fetch. The version combo
        /// is only user-editable in mode 0, and the first entry is selected.
        /// </summary>
        private bool PopulateFirmwareVersionsFromCache(FirmwareTypeItem typeItem)
        {
            _cboFirmwareVersion.Items.Clear();

            if (typeItem == null)
            {
                _cboFirmwareVersion.Enabled = false;
                UpdateDownloadableFirmwareVersionLabel(null);
                return false;
            }

            var cached = GetCachedFirmwareVersions(typeItem);
            if (cached == null || cached.Count == 0)
            {
                _cboFirmwareVersion.Enabled = false;
                UpdateDownloadableFirmwareVersionLabel(null);
                return false;
            }

            foreach (var fw in cached)
            {
                _cboFirmwareVersion.Items.Add(new FirmwareItem
                {
                    Id = fw.Id,
                    Label = fw.Label,
                    Version = fw.Version
                });
            }

            _cboFirmwareVersion.Enabled = _downloadMode == 0;
            _cboFirmwareVersion.SelectedIndex = 0;
            UpdateDownloadableFirmwareVersionLabel(_cboFirmwareVersion.SelectedItem as FirmwareItem);
            return true;
        }

        /// <summary>
        /// Stores copies, so later changes to the passed list do not reach the cache. An empty list
        /// is stored too, but PopulateFirmwareVersionsFromCache treats it as a miss, so selecting
        /// that type fetches again.
        /// </summary>
        private void CacheFirmwareVersions(FirmwareTypeItem typeItem, List<FirmwareItem> versions)
        {
            string key = GetFirmwareCacheKey(typeItem);
            if (string.IsNullOrEmpty(key))
                return;

            var snapshot = new List<FirmwareItem>();
            if (versions != null)
            {
                foreach (var fw in versions)
                {
                    snapshot.Add(new FirmwareItem
                    {
                        Id = fw.Id,
                        Label = fw.Label,
                        Version = fw.Version
                    });
                }
            }

            // The cache is written from pool threads during preload and read on the UI thread.
            lock (_firmwareCacheLock)
            {
                _firmwareCache[key] = snapshot;
            }
        }

        private List<FirmwareItem> GetCachedFirmwareVersions(FirmwareTypeItem typeItem)
        {
            if (typeItem == null)
                return null;

            string key = GetFirmwareCacheKey(typeItem);
            if (string.IsNullOrEmpty(key))
                return null;

            lock (_firmwareCacheLock)
            {
                if (_firmwareCache.TryGetValue(key, out var versions))
                    return versions;
            }

            return null;
        }

        /// <summary>
        /// Prefers slug, then a positive id, then name. The prefixes keep keys apart, e.g. slug "5"
        /// gives "slug:5" and id 5 gives "id:5". A type with none of the three is not cached.
        /// </summary>
        private string GetFirmwareCacheKey(FirmwareTypeItem typeItem)
        {
            if (typeItem == null)
                return null;

            if (!string.IsNullOrEmpty(typeItem.Slug))
                return $"slug:{typeItem.Slug}";
            if (typeItem.Id > 0)
                return "id:" + typeItem.Id.ToString(CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(typeItem.Name))
                return "name:" + typeItem.Name;
            return null;
        }

        /// <summary>
        /// Shows the offered version only while a scanned servo is selected, preferring Label over
        /// Version; otherwise it shows the N/A text. When nothing real is shown, any version block
        /// and the update error are cleared. The exception is while the firmware-loading status is
        /// on screen.
        /// </summary>
        private void UpdateDownloadableFirmwareVersionLabel(FirmwareItem firmware)
        {
            if (_lblDownloadableFirmwareVersion == null)
                return;

            string displayLabel = LZ("UI.DownloadableFirmwareVersionNA");

            string versionText;
            if (_servoListView != null && _servoListView.SelectedObject is ScanServoItem)
            {
                if (firmware != null)
                {
                    versionText = string.IsNullOrEmpty(firmware.Label)
                        ? (firmware.Version ?? string.Empty)
                        : firmware.Label;
                }
                else
                {
                    versionText = displayLabel;
                }
            }
            else
            {
                versionText = displayLabel;
            }

            if (string.IsNullOrWhiteSpace(versionText))
                versionText = displayLabel;

            _lblDownloadableFirmwareVersion.Text = string.Format(LZ("UI.DownloadableFirmwareVersion"), versionText);

            if (string.IsNullOrWhiteSpace(versionText) ||
                string.Equals(versionText, "N/A", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(versionText, displayLabel, StringComparison.OrdinalIgnoreCase))
            {
                if (_versionBlockActive)
                {
                    _versionBlockActive = false;
                    _versionBlockMessage = null;
                }

                if (!(_firmwarePreloading && _lblUpdateError != null &&
                      string.Equals(_lblStatus.Text, LZ("UI.FirmwareLoading"), StringComparison.Ordinal)))
                {
                    ShowUpdateError(null);
                }
            }
        }

        /// <summary>
        /// Turns a label into a number by keeping only its digits: "V1.2.3" gives 123. If that
        /// fails it falls back to a purely numeric Version, then to a positive Id, then to 0. A
        /// digit string too long for int fails to parse and falls through.
        /// </summary>
        private int ExtractVersionCode(FirmwareItem firmware)
        {
            if (firmware == null)
                return 0;

            string token = firmware.Label;
            if (string.IsNullOrEmpty(token))
                token = firmware.Version;

            if (!string.IsNullOrEmpty(token))
            {
                string digits = System.Text.RegularExpressions.Regex.Replace(token, "[^0-9]", "");
                if (int.TryParse(digits, out var parsed))
                    return parsed;
            }

            if (!string.IsNullOrEmpty(firmware.Version) && int.TryParse(firmware.Version, out var versionParsed))
                return versionParsed;

            if (firmware.Id > 0)
                return firmware.Id;

            return 0;
        }

        private string GetSlugForModel(int modelId)
        {
            switch (modelId)
            {
                case 0x0102:
                    return "as5600-brushdc";
                case 0x0203:
                    return "bldcdn";
                case 0x0205:
                    return "rs485-eeprom-bldc";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Fetches versions for every type on one pool thread while the update controls are locked.
        /// It then unlocks them through CompleteFirmwarePreload on the UI thread. A null sequence
        /// is an error, while an empty one completes without error. Only the first error is shown,
        /// and types whose fetch failed stay uncached.
        /// </summary>
        private void BeginPreloadFirmwareVersions(IEnumerable<FirmwareTypeItem> types)
        {
            if (types == null)
            {
                CompleteFirmwarePreload(FormatErrorMessage("ERROR.no_firmware_available"));
                return;
            }

            // Copied on the calling thread so the worker never enumerates the caller's sequence.
            var snapshot = new List<FirmwareTypeItem>();
            foreach (var type in types)
            {
                if (type != null)
                    snapshot.Add(type);
            }

            if (snapshot.Count == 0)
            {
                CompleteFirmwarePreload(null);
                return;
            }

            _firmwarePreloading = true;
            _pageUpdate.Enabled = false;
            _grpUpdate.Enabled = false;
            _btnScanServos.Enabled = false;
            _btnStartUpdate.Enabled = false;

            UpdateStatusMessage();

            ThreadPool.QueueUserWorkItem(_ =>
            {
                string firstError = null;

                foreach (var type in snapshot)
                {
                    string listError = null;
                    List<FirmwareItem> versions;

                    if (_downloadMode == 0)
                        versions = FetchFirmwareListFromApi(type, out listError);
                    else
                        versions = FetchLatestFirmwareFromApi(type, out listError);

                    if (!string.IsNullOrEmpty(listError) && firstError == null)
                        firstError = listError;

                    if (versions != null)
                        CacheFirmwareVersions(type, versions);
                }

                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        CompleteFirmwarePreload(firstError);
                    }));
                }
                catch { }
            });
        }

        /// <summary>
        /// _firmwarePreloading must be cleared before UpdatePortButtons, which keeps the update
        /// group and buttons disabled while it is set. Mode 2 already has its fixed entries, so the
        /// version list is only refilled for modes 0 and 1.
        /// </summary>
        private void CompleteFirmwarePreload(string error)
        {
            _firmwarePreloading = false;
            _pageUpdate.Enabled = true;
            UpdatePortButtons();

            if (_downloadMode == 0 || _downloadMode == 1)
            {
                var typeItem = _cboFirmwareType.SelectedItem as FirmwareTypeItem;
                PopulateFirmwareVersionsFromCache(typeItem);
            }

            UpdateStartUpdateButtonState();

            if (!string.IsNullOrEmpty(error))
            {
                ShowUpdateError(error);
            }
            else
            {
                ClearUpdateError();
            }
        }

        /// <summary>
        /// Runs on a pool thread. On failure it returns null with an error, which callers do not
        /// cache; a null type gives an empty list.
        /// </summary>
        private List<FirmwareItem> FetchFirmwareListFromApi(FirmwareTypeItem typeItem, out string error)
        {
            error = null;
            if (typeItem == null)
                return new List<FirmwareItem>();

            var result = GetApiService().ListFirmwareVersions(
                _settings != null ? _settings.VerificationCode : null,
                new SfotaFirmwareType
                {
                    Id = typeItem.Id,
                    Slug = typeItem.Slug
                });

            if (!result.IsSuccess)
            {
                error = FormatErrorMessage(result.ErrorCode, result.ErrorMessage);
                return null;
            }

            var items = new List<FirmwareItem>();
            if (result.Data != null)
            {
                foreach (var fw in result.Data)
                {
                    items.Add(new FirmwareItem
                    {
                        Id = fw.Id,
                        Label = fw.Label,
                        Version = fw.Version
                    });
                }
            }

            return items;
        }

        /// <summary>
        /// Yields at most one entry. A result without a label gives an empty list, and Version
        /// falls back to the label.
        /// </summary>
        private List<FirmwareItem> FetchLatestFirmwareFromApi(FirmwareTypeItem typeItem, out string error)
        {
            error = null;

            var items = new List<FirmwareItem>();

            if (typeItem == null)
            {
                return items;
            }

            var result = GetApiService().GetLatestFirmwareVersion(
                _settings != null ? _settings.VerificationCode : null,
                new SfotaFirmwareType
                {
                    Id = typeItem.Id,
                    Slug = typeItem.Slug
                });

            if (!result.IsSuccess)
            {
                error = FormatErrorMessage(result.ErrorCode, result.ErrorMessage);
                return null;
            }

            if (result.Data != null && !string.IsNullOrEmpty(result.Data.Label))
            {
                items.Add(new FirmwareItem
                {
                    Id = result.Data.Id,
                    Label = result.Data.Label,
                    Version = result.Data.Version ?? result.Data.Label
                });
            }

            return items;
        }

        // ---------- 对外接口：插件类调用 ----------

        /// <summary>插件 Settings 在 OpenWindow 时注入</summary>
        internal void ApplySettings(Settings settings)
        {
            _settings = settings;
            if (_settings != null && !string.IsNullOrEmpty(_settings.VerificationCode))
            {
                _txtClientKey.Text = _settings.VerificationCode;
                _txtUserName.Text = _settings.UserName ?? string.Empty;
            }
        }

        /// <summary>
        /// Trailing slashes are trimmed, so a base of "X/" and "X" both give "X/wp-json/sfota/v1".
        /// An empty or blank BaseUrl uses DefaultApiRoot.
        /// </summary>
        private string GetApiRoot()
        {
            string baseUrl = _settings != null ? _settings.BaseUrl : null;
            if (string.IsNullOrWhiteSpace(baseUrl))
                baseUrl = DefaultApiRoot;
            baseUrl = baseUrl.TrimEnd('/');
            return baseUrl + "/wp-json/sfota/v1";
        }

        /// <summary>
        /// The service is rebuilt only when the root changes, compared case-insensitively.
        /// </summary>
        private SfotaApiService GetApiService()
        {
            string root = GetApiRoot();
            if (_apiService == null || !string.Equals(_apiRootCache, root, StringComparison.OrdinalIgnoreCase))
            {
                _apiService = new SfotaApiService(root);
                _apiRootCache = root;
            }
            return _apiService;
        }

        /// <summary>插件侧监听 COM 后把列表丢过来</summary>
        public void SetDeviceList(string[] ports)
        {
            // The previous selection is kept if that port is still listed; otherwise the first
            // port is chosen. A null or empty list leaves nothing selected, which disables both
            // port buttons and the update group.
            var currentPort = _cboPortName.SelectedItem as string;

            _cboPortName.Items.Clear();
            if (ports != null && ports.Length > 0)
            {
                _cboPortName.Items.AddRange(ports);
                int index = Array.IndexOf(ports, currentPort);
                if (index >= 0)
                    _cboPortName.SelectedIndex = index;
                else
                    _cboPortName.SelectedIndex = 0;
            }

            UpdatePortButtons();
            UpdateBaudDisplay();
        }

        /// <summary>插件侧反馈串口状态变化</summary>
        public void SetPortOpen(string portName, bool isOpen)
        {
            // Opening selects the port only when nothing is selected or the selected port is
            // closed. Closing the selected port moves the selection to the first other open port
            // found, if any. Closing any port clears the servo list.
            if (string.IsNullOrEmpty(portName))
                return;
            if (isOpen)
            {
                _openPorts.Add(portName);
                if (_cboPortName.FindStringExact(portName) < 0)
                    _cboPortName.Items.Add(portName);

                var currentSelection = _cboPortName.SelectedItem as string;
                if (_cboPortName.SelectedIndex < 0 ||
                    (currentSelection != null && !_openPorts.Contains(currentSelection)))
                {
                    _cboPortName.SelectedItem = portName;
                }
            }
            else
            {
                _openPorts.Remove(portName);
                if (string.Equals(_cboPortName.SelectedItem as string, portName, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var open in _openPorts)
                    {
                        int idx = _cboPortName.FindStringExact(open);
                        if (idx >= 0)
                        {
                            _cboPortName.SelectedIndex = idx;
                            break;
                        }
                    }
                }

                // 串口关闭时清空 Servo 列表
                ClearServoListView();
            }

            UpdatePortButtons();
            UpdateBaudDisplay();
        }

        /// <summary>窗口关闭时做一次保险清理（例如 Form 被直接关闭而不是通过插件按钮）</summary>
        private void OTAWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            ClearServoListView();
        }

        /// <summary>插件侧通知当前串口的波特率</summary>
        public void SetCurrentBaud(string portName, int baud)
        {
            // Empty names and non-positive rates are ignored. The rate is kept per port and shown
            // only while that port is open.
            if (string.IsNullOrEmpty(portName) || baud <= 0)
                return;

            _currentBaudMap[portName] = baud;
            UpdateBaudDisplay();
        }

        private void _btnConnect_Click(object sender, EventArgs e)
        {
            var portName = _cboPortName.SelectedItem as string;
            if (string.IsNullOrEmpty(portName))
                return;

            ConnectRequested?.Invoke(this, new SerialPortEventArgs(portName, null, 115200));
        }

        private void _btnDisconnect_Click(object sender, EventArgs e)
        {
            var portName = _cboPortName.SelectedItem as string;
            if (string.IsNullOrEmpty(portName))
                return;

            DisconnectRequested?.Invoke(this, new SerialPortEventArgs(portName, null, 115200));
        }

        private void _cboPortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePortButtons();
            UpdateBaudDisplay();
        }

        private void OTAWindow_Shown(object sender, EventArgs e)
        {
            // 只需要在第一次显示时尝试登录（运行在主线程）
            Shown -= OTAWindow_Shown;

            ClearError();

            // 登录尝试期间禁用 Tab 页，避免用户在未完成登录前切换页面
            if (_tabControl != null)
                _tabControl.Enabled = false;

            _lblStatus.Text = LZ("UI.ConnectingWebsite");

            // The server ping decides whether the stored code is tried. With no stored code the
            // status asks the user to log in.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                string error = null;
                var pingResult = GetApiService().Ping();
                if (!pingResult.IsSuccess)
                {
                    error = FormatErrorMessage(pingResult.ErrorCode, pingResult.ErrorMessage);
                }

                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        // 无论成功失败，都重新启用 Tab 页（后续功能需要可操作）
                        if (_tabControl != null)
                            _tabControl.Enabled = true;

                        if (!string.IsNullOrEmpty(error))
                        {
                            ShowError(error);
                            UpdateStatusMessage();
                            return;
                        }

                        ClearError();
                        if (_settings != null && !string.IsNullOrEmpty(_settings.VerificationCode))
                        {
                            // 尝试自动校验验证码
                            PerformLogin(auto: true);
                        }
                        else
                        {
                            UpdateStatusMessage();
                        }
                    }));
                }
                catch { }
            });
        }

        private void _btnSubmitVerificationCode_Click(object sender, EventArgs e)
        {
            ClearError();
            PerformLogin(auto: false);
        }

        private void _btnLogout_Click(object sender, EventArgs e)
        {
            ClearError();

            _pageUpdate.Enabled = false;
            _txtClientKey.ReadOnly = false;
            _btnSubmitVerificationCode.Enabled = true;
            _btnLogout.Enabled = false;
            _txtUserName.Text = string.Empty;

            _cboFirmwareType.Items.Clear();
            _cboFirmwareVersion.Items.Clear();
            _cboFirmwareType.Enabled = false;
            _cboFirmwareVersion.Enabled = false;

            ClearServoListView(); // 退出登录时清空 servo 列表

            UpdateStartUpdateButtonState();
            if (_settings != null)
            {
                // Cleared so a later automatic login has no old code to try.
                _settings.VerificationCode = null;
                _settings.UserName = null;
            }

            _scanCompleted = false; // 重新登录后需要重新扫描
            UpdateStatusMessage();
        }

        /// <summary>
        /// The code is read on the UI thread before the worker starts. With auto set, an empty code
        /// returns without a message.
        /// </summary>
        private void PerformLogin(bool auto)
        {
            string code = _txtClientKey.Text.Trim();

            if (string.IsNullOrEmpty(code))
            {
                if (!auto)
                {
                    ShowError(LZ("Prompt.VerificationCodeRequired"));
                }
                return;
            }

            _btnSubmitVerificationCode.Enabled = false;
            _lblStatus.Text = LZ("UI.LoggingIn");

            ThreadPool.QueueUserWorkItem(_ =>
            {
                string error = null;
                string userName = null;

                var result = GetApiService().GetUser(code);
                if (!result.IsSuccess)
                {
                    error = FormatErrorMessage(result.ErrorCode, result.ErrorMessage);
                }
                else
                {
                    userName = result.Data != null ? result.Data.UserName : null;
                }

                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        if (!string.IsNullOrEmpty(error))
                        {
                            ShowError(error);
                            _btnSubmitVerificationCode.Enabled = true;
                            UpdateStatusMessage();
                            return;
                        }

                        ClearError();

                        // 先禁用更新相关控件，等配置与固件加载完再解锁
                        _firmwarePreloading = true;
                        _pageUpdate.Enabled = false;
                        _grpUpdate.Enabled = false;

                        // 登录成功
                        _txtClientKey.ReadOnly = true;
                        _btnLogout.Enabled = true;
                        _btnSubmitVerificationCode.Enabled = false;
                        if (!string.IsNullOrEmpty(userName))
                            _txtUserName.Text = userName;

                        // The settings keep the code and user name for automatic login and for
                        // every later API call.
                        if (_settings != null)
                        {
                            _settings.VerificationCode = code;
                            _settings.UserName = _txtUserName.Text;
                        }

                        UpdateStatusMessage();

                        // 读取网站无线更新配置
                        LoadClientConfig();
                    }));
                }
                catch { }
            });
        }

        private void ShowError(string message)
        {
            _lblError.Text = message ?? string.Empty;
            _lblError.Visible = !string.IsNullOrEmpty(_lblError.Text);
        }

        private void ClearError()
        {
            ShowError(null);
        }

        private void ShowUpdateError(string message)
        {
            _lblUpdateError.Text = message ?? string.Empty;
            _lblUpdateError.Visible = !string.IsNullOrEmpty(_lblUpdateError.Text);
        }

        /// <summary>
        /// A version-block message stays in place. The label is also left alone while the
        /// firmware-loading status is on screen.
        /// </summary>
        private void ClearUpdateError()
        {
            if (_versionBlockActive)
                return;

            if (_firmwarePreloading)
            {
                string loadingText = LZ("UI.FirmwareLoading");
                if (_lblUpdateError != null && string.Equals(_lblStatus.Text, loadingText, StringComparison.Ordinal))
                    return;
            }

            ShowUpdateError(null);
        }

        /// <summary>
        /// Codes get an "ERROR." prefix unless they already have one, then are localised; without a
        /// translation the raw code shows. Code "bad_code" with message "x" becomes the
        /// ERROR.bad_code text followed by " (x)". With neither code nor message the login-failed
        /// prompt is used.
        /// </summary>
        private string FormatErrorMessage(string errorCode, string message = null)
        {
            if (!string.IsNullOrEmpty(errorCode))
            {
                string key = errorCode.StartsWith("ERROR.", StringComparison.OrdinalIgnoreCase)
                    ? errorCode
                    : "ERROR." + errorCode;

                string localized = LZ(key);
                string display = !string.IsNullOrEmpty(localized) ? localized : errorCode;

                if (!string.IsNullOrEmpty(message))
                    return display + " (" + message + ")";
                return display;
            }

            if (!string.IsNullOrEmpty(message))
                return message;

            return LZ("Prompt.LoginFailed");
        }

        private void UpdatePortButtons()
        {
            string selected = _cboPortName.SelectedItem as string;
            if (string.IsNullOrEmpty(selected))
            {
                _btnConnect.Enabled = false;
                _btnDisconnect.Enabled = false;
                _grpUpdate.Enabled = false;
                return;
            }

            bool isOpen = _openPorts.Contains(selected);
            _btnConnect.Enabled = !isOpen;
            _btnDisconnect.Enabled = isOpen;

            // Update/Scan 控件：只有串口已连接且当前不在升级 / 扫描中，且固件配置预加载结束后才允许操作
            bool updateEnabled = isOpen && !_firmwarePreloading;
            _grpUpdate.Enabled = updateEnabled;
            // Scanning also needs no update and no scan to be running.
            _btnScanServos.Enabled = isOpen && !_otaInProgress && !_scanInProgress && !_firmwarePreloading;
            if (!isOpen)
                _btnStartUpdate.Enabled = false;
            else if (_firmwarePreloading)
                _btnStartUpdate.Enabled = false;
            else
                UpdateStartUpdateButtonState();

            UpdateStatusMessage();
        }

        private void _btnStartUpdate_Click(object sender, EventArgs e)
        {
            // 弹出确认对话框
            string firmwareLabel = GetSelectedFirmwareLabel();
            string confirmText = string.Format(LZ("UI.ConfirmUpdate"), firmwareLabel);
            var dr = MessageBox.Show(this,
                confirmText,
                this.Text,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Warning);

            if (dr != DialogResult.OK)
                return;

            // Disabled at once so a second click cannot start a parallel flow. ClearFlowState
            // evaluates it again when the flow ends.
            _btnStartUpdate.Enabled = false;
            StartPingServo();
        }

        /// <summary>
        /// Label is preferred over Version. An empty result shows the N/A text in the confirmation.
        /// </summary>
        private string GetSelectedFirmwareLabel()
        {
            var selectedItem = _cboFirmwareVersion.SelectedItem as FirmwareItem;

            string label;
            if (selectedItem == null)
                label = string.Empty;
            else
                label = selectedItem.Label ?? selectedItem.Version ?? string.Empty;

            string serverVersion = label;
            if (string.IsNullOrWhiteSpace(serverVersion))
                serverVersion = LZ("UI.DownloadableFirmwareVersionNA");

            return serverVersion;
        }

        private void _btnScanServos_Click(object sender, EventArgs e)
        {
            StartScanServos();
        }

        /// <summary>
        /// 触发一次扫描：先检查前置条件，然后把整个过程交给 ServoScanManager 处理。
        /// </summary>
        private void StartScanServos()
        {
            // 升级页必须已登录
            if (!_grpUpdate.Enabled || _otaInProgress || _scanInProgress)
            {
                string notReady = LZ("UI.PortNotConnected");
                MessageBox.Show(this,
                    notReady,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // 使用当前选中的串口
            string portName = SelectedPortName;
            if (string.IsNullOrEmpty(portName) || !_openPorts.Contains(portName))
            {
                string notReady = LZ("UI.PortNotConnected");
                MessageBox.Show(this,
                    notReady,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // ID 范围由 Settings 决定
            int maxId = _settings != null ? _settings.ScanIdMax : 10;
            // Clamped to 0..254 so the byte cast below keeps the value. The scan covers ids 0
            // through maxId, so a ScanIdMax of 10 gives 11 ids.
            if (maxId < 0) maxId = 0;
            if (maxId > 254) maxId = 254;

            // 清空数据与列表
            _scanItems.Clear();
            RunOnUiThread(() =>
            {
                _servoListView.SetObjects(null);
            });
            UpdateDownloadableFirmwareVersionLabel(null);

            _scanCompleted = false;
            UpdateStatusMessage();

            // 确保 DataTransmitter / DataReceiver 实例存在
            EnsureServoIoInitialized();

            // 懒初始化扫描管理器，并绑定回调
            if (_scanManager == null)
            {
                // Created once and shares _servoTx, so EnsureServoIoInitialized must run first.
                // Its handlers stay attached for the life of the window.
                _scanManager = new ServoScanManager(_servoTx);
                _scanManager.ProgressChanged += ScanManager_ProgressChanged;
                _scanManager.Completed += ScanManager_Completed;
                _scanManager.Found += ScanManager_Found;
            }

            // Set before Start so the scan's frames are forwarded and its replies reach the
            // receiver.
            _pendingPingPort = portName;
            _pendingPingId = 0;
            _scanInProgress = true;
            _btnScanServos.Enabled = false;
            _btnStopScanning.Enabled = true;
            _btnStartUpdate.Enabled = false;

            // 初始进度（0 / total）
            ScanManager_ProgressChanged(0, maxId + 1);

            _scanManager.Start(portName, (byte)maxId);
        }

        /// <summary>
        /// May be called from any thread. A report that arrives after the scan has ended restores
        /// the normal button text instead of showing progress.
        /// </summary>
        private void ScanManager_ProgressChanged(int current, int total)
        {
            RunOnUiThread(() =>
            {
                if (!_scanInProgress)
                {
                    if (!string.IsNullOrEmpty(_scanButtonBaseText))
                        _btnScanServos.Text = _scanButtonBaseText;
                    return;
                }

                string template = LZ("UI.ScanServosProgress"); // "Scanning... {0} / {1}"
                _btnScanServos.Text = string.Format(template, current, total);
            });
        }

        private void ScanManager_Found(byte id, int version)
        {
            var item = new ScanServoItem { Id = id, Version = version };

            // 记录扫描结果
            _scanItems.Add(item);

            // 实时添加到列表
            RunOnUiThread(() =>
            {
                _servoListView.AddObject(item);
                UpdateStatusMessage();
            });
        }

        private void ScanManager_Completed(List<ScanServoItem> list)
        {
            // 扫描结束（包括正常完成 / 取消）
            _scanInProgress = false;
            _scanCompleted = true;
            _pendingPingPort = null;
            _pendingPingId = 0;

            RunOnUiThread(() =>
            {
                _btnScanServos.Enabled = true;
                _btnStopScanning.Enabled = false;

                // 恢复初始文字
                if (!string.IsNullOrEmpty(_scanButtonBaseText))
                    _btnScanServos.Text = _scanButtonBaseText;

                // 如果一轮完全结束且没有任何结果 → 提示 “No servo found.”
                if (list == null || list.Count == 0)
                {
                    string msg = LZ("UI.ScanNotFound");
                    MessageBox.Show(this, msg,
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                UpdatePortButtons();
                UpdateStatusMessage();
            });
        }

        private void _btnStopScanning_Click(object sender, EventArgs e)
        {
            // 通知扫描管理器取消
            if (_scanManager != null)
                _scanManager.Cancel();

            // 立刻复位 UI 状态
            _scanInProgress = false;
            // Left false so the status keeps asking for a scan after a manual stop.
            _scanCompleted = false;
            _pendingPingPort = null;
            _pendingPingId = 0;

            _btnStopScanning.Enabled = false;
            _btnScanServos.Enabled = true;

            if (!string.IsNullOrEmpty(_scanButtonBaseText))
                _btnScanServos.Text = _scanButtonBaseText;

            UpdateStatusMessage();
        }

        private void UpdateBaudDisplay()
        {
            var portName = _cboPortName.SelectedItem as string;
            if (string.IsNullOrEmpty(portName) || !_openPorts.Contains(portName))
            {
                _txtCurrentBaudRate.Text = string.Empty;
                return;
            }

            if (_currentBaudMap.TryGetValue(portName, out var baud) && baud > 0)
            {
                _txtCurrentBaudRate.Text = baud.ToString();
                return;
            }

            _txtCurrentBaudRate.Text = string.Empty;
        }

        internal string SelectedPortName
        {
            get { return _cboPortName.SelectedItem as string; }
        }

        internal byte SelectedServoId
        {
            get { return (byte)_numServoId.Value; }
        }

        /// <summary>插件侧监听到某个串口的数据后调用</summary>
        internal void AppendRx(string portName, byte[] data)
        {
            // Bytes reach the receiver only while a request is pending on that same port, compared
            // case-insensitively. Data from other ports, or with nothing pending, is dropped.
            if (_servoRx == null)
                return;

            if (string.IsNullOrEmpty(_pendingPingPort))
                return;

            if (!string.Equals(portName, _pendingPingPort, StringComparison.OrdinalIgnoreCase))
                return;

            _servoRx.AppendData(data);
        }

        private void EnsureServoIoInitialized()
        {
            if (_servoTx == null)
            {
                _servoTx = new DataTransmitter();
                _servoTx.DataSent += ServoTx_DataSent;
            }
            if (_servoRx == null)
            {
                _servoRx = new DataReceiver();
                _servoRx.PingResponsed += ServoRx_PingResponsed;
                _servoRx.GetFirmwareInfoResponsed += ServoRx_GetFirmwareInfoResponsed;
                _servoRx.ReadDataResponsed += ServoRx_ReadDataResponsed;
                _servoRx.SendBinaryImageResponsed += ServoRx_SendBinaryImageResponsed;
            }
        }

        private void StartPingServo()
        {
            string portName = SelectedPortName;
            if (string.IsNullOrEmpty(portName) || !_openPorts.Contains(portName))
                return;

            EnsureServoIoInitialized();

            // Must be set before Ping, since ServoTx_DataSent drops frames while no port is
            // pending, and AppendRx would drop the reply.
            _pendingPingPort = portName;
            _pendingPingId = SelectedServoId;
            _awaitingPing = true;

            _servoTx.Ping(_pendingPingId);

            StartRxTimeout(() =>
            {
                // Ping 无响应视为舵机不存在或端口错误
                ClearFlowState();
                try
                {
                    MessageBox.Show(this,
                        LZ("UI.ServoNotFound"),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch { }
            });
        }

        private void ServoTx_DataSent(object sender, SerialDataEventArgs e)
        {
            // Frames are forwarded only while a port is pending. That is why every request sets
            // _pendingPingPort before calling the transmitter.
            if (string.IsNullOrEmpty(_pendingPingPort))
                return;

            // 注意这里 Client 字段写插件 Id，便于在日志里区分
            TxRequested?.Invoke(this, new SerialClientEventArgs("FirmwareOTA", _pendingPingPort, e.Data));
        }

        /// <summary>
        /// While a scan runs, ping replies go to the scan manager. Otherwise they continue the
        /// single-servo update only if StartPingServo is waiting for one.
        /// </summary>
        private void ServoRx_PingResponsed(object sender, BrightJade.DataEventArgs<PingResponse> e)
        {
            StopRxTimeout();

            // 处于扫描工具阶段：交给扫描管理器处理 Ping 响应，不再走单个 Servo 流程
            if (_scanManager != null && _scanManager.InProgress)
            {
                _scanManager.HandlePingResponse(_pendingPingPort, e.Data);
                return;
            }

            // 单个 Servo OTA 流程：继续下一步（读取 ServoModel）
            if (_awaitingPing)
            {
                _awaitingPing = false;
                // Continued on the UI thread because StartReadServoModel reads the servo id from
                // the numeric control.
                this.BeginInvoke(new Action(StartReadServoModel));
            }
        }

        private void _servoListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var selected = _servoListView.SelectedObject as ScanServoItem;
                if (selected != null)
                {
                    _numServoId.Value = selected.Id;

                    // Reset until the new servo's model reply arrives, which keeps Start disabled
                    // meanwhile.
                    _selectedServoModelId = 0;
                    var firmware = _cboFirmwareVersion.SelectedItem as FirmwareItem;
                    UpdateDownloadableFirmwareVersionLabel(firmware);

                    BeginReadSelectedServoModel(selected.Id);
                    UpdateStartUpdateButtonState();
                }
                else
                {
                    _awaitingSelectedServoModel = false;
                    _selectedServoIdForModel = 0;
                    _selectedServoModelId = 0;
                    UpdateDownloadableFirmwareVersionLabel(null);
                    UpdateStartUpdateButtonState();
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads DataID 0x0006 from the servo picked in the list. The reply sets
        /// _selectedServoModelId and selects the matching firmware type. Does nothing unless the
        /// selected port is open.
        /// </summary>
        private void BeginReadSelectedServoModel(byte id)
        {
            if (string.IsNullOrEmpty(SelectedPortName) || !_openPorts.Contains(SelectedPortName))
                return;

            EnsureServoIoInitialized();

            // Set before ReadData for the same reason as in StartPingServo: without a pending port
            // the frame is not forwarded and the reply is dropped.
            _pendingPingPort = SelectedPortName;
            _pendingPingId = id;
            _awaitingSelectedServoModel = true;
            _selectedServoIdForModel = id;

            try
            {
                // Armed before sending so an immediate reply can stop it.
                StartRxTimeout(() =>
                {
                    _awaitingSelectedServoModel = false;
                    string msg = FormatErrorMessage("ERROR.get_info_timeout");
                    ShowUpdateError(msg);
                    UpdateStartUpdateButtonState();
                });

                _servoTx?.ReadData(id, 0x06);   // DataID=0x0006 (ServoModel)
            }
            catch
            {
                StopRxTimeout();
                _awaitingSelectedServoModel = false;
            }
        }

        /// <summary>
        /// Selects the firmware type whose slug matches the selected servo's model. Changing
        /// SelectedIndex raises _cboFirmwareType_SelectedIndexChanged, which refills the version
        /// list. With no model or no types yet there is nothing to match; LoadFirmwareTypes calls
        /// this again once types arrive.
        /// </summary>
        private void ApplySelectedServoModelToFirmwareLists()
        {
            if (this.InvokeRequired)
            {
                try { this.BeginInvoke(new Action(ApplySelectedServoModelToFirmwareLists)); } catch { }
                return;
            }

            if (_selectedServoModelId == 0 || _cboFirmwareType.Items.Count == 0)
                return;

            string slug = GetSlugForModel(_selectedServoModelId);
            if (string.IsNullOrEmpty(slug))
            {
                string msg = FormatErrorMessage("ERROR.firmware_model_mismatch");
                ShowUpdateError(msg);
                return;
            }

            bool matchFound = false;
            for (int i = 0; i < _cboFirmwareType.Items.Count; i++)
            {
                var type = _cboFirmwareType.Items[i] as FirmwareTypeItem;
                if (type != null && !string.IsNullOrEmpty(type.Slug) &&
                    string.Equals(type.Slug, slug, StringComparison.OrdinalIgnoreCase))
                {
                    if (_cboFirmwareType.SelectedIndex != i)
                        _cboFirmwareType.SelectedIndex = i;
                    matchFound = true;
                    break;
                }
            }

            if (!matchFound)
            {
                string msg = FormatErrorMessage("ERROR.firmware_model_mismatch");
                ShowUpdateError(msg);
                return;
            }
        }

        /// <summary>
        /// 串口关闭或窗口关闭时，清空已扫描到的 Servo 列表。
        /// 设计为强制清空：无论当前是否处于扫描过程中，都直接清理。
        /// </summary>
        private void ClearServoListView()
        {
            try
            {
                // 清空底层数据源
                _scanItems.Clear();
                // Reset together with the list so Start cannot stay enabled for a servo that is no
                // longer listed.
                _awaitingSelectedServoModel = false;
                _selectedServoIdForModel = 0;
                _selectedServoModelId = 0;

                // 先把数据源置空，再清空列表，避免读取已释放的对象
                _servoListView.SetObjects(null);
                UpdateDownloadableFirmwareVersionLabel(null);
            }
            catch
            {
                // 退化保护：至少保证列表是空的
                _servoListView.Items.Clear();
            }

            // 串口已关闭 / 窗口关闭时，视为不再处于有效的扫描完成状态
            _scanCompleted = false;
            UpdateStatusMessage();
        }

        /// <summary>
        /// Only one receive timeout exists at a time. Starting one stops the previous, so each
        /// request replaces the step being waited for. The timer fires once, and a value of zero or
        /// less falls back to 1000 ms.
        /// </summary>
        private void StartRxTimeout(Action timeoutAction, int timeoutMs = 1000)
        {
            StopRxTimeout();

            _rxTimeoutAction = timeoutAction;
            if (timeoutMs <= 0) timeoutMs = 1000;
            _rxTimeoutTimer = new System.Threading.Timer(RxTimeoutCallback, null, timeoutMs, Timeout.Infinite);
        }

        /// <summary>
        /// Does nothing when no timer exists. Clearing the action means a callback that reads it
        /// afterwards finds null and does nothing.
        /// </summary>
        private void StopRxTimeout()
        {
            _rxTimeoutTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            _rxTimeoutTimer?.Dispose();
            _rxTimeoutTimer = null;
            _rxTimeoutAction = null;
        }

        /// <summary>
        /// Runs on a pool thread. The action is read before StopRxTimeout sets it to null, then run
        /// on the UI thread with its exceptions swallowed.
        /// </summary>
        private void RxTimeoutCallback(object state)
        {
            var action = _rxTimeoutAction;
            StopRxTimeout();

            if (action == null)
                return;

            RunOnUiThread(() =>
            {
                try { action(); } catch { }
            });
        }

        private void RequestServoInfo(byte servoId)
        {
            try
            {
                StartRxTimeout(() =>
                {
                    string msg = FormatErrorMessage("ERROR.get_info_timeout");
                    ReportErrorToBackend("ERROR.get_info_timeout", msg, _servoModelId, 2);
                    MessageBox.Show(this,
                        msg,
                        this.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    ClearFlowState();
                });

                _servoTx?.GetFirmwareInfo(servoId);
            }
            catch
            {
                StopRxTimeout();
            }
        }

        /// <summary>
        /// Second step of the update after the ping. It reads the servo model, which
        /// RequestUpdateFlow then checks against the downloaded image.
        /// </summary>
        private void StartReadServoModel()
        {
            // Ping 正常响应后，先读取舵机机型
            _awaitingModel = true;

            StartRxTimeout(() =>
            {
                string msg = FormatErrorMessage("ERROR.get_info_timeout");
                ReportErrorToBackend("ERROR.get_info_timeout", msg, _servoModelId, 2);
                MessageBox.Show(this,
                    msg,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ClearFlowState();
            });

            try
            {
                _servoTx?.ReadData(SelectedServoId, 0x06); // DataID=0x0006 (ServoModel)
            }
            catch
            {
                StopRxTimeout();
            }
        }

        /// <summary>
        /// Resets every step of both the scan and the update flow and stops the timeout, then
        /// evaluates Start again. Every success and failure path ends here, so new flow state must
        /// be reset here too.
        /// </summary>
        private void ClearFlowState()
        {
            _awaitingPing = false;
            _awaitingBootloader = false;
            _pendingPingPort = null;
            _pendingPingId = 0;
            _awaitingModel = false;
            _scanInProgress = false;
            _scanCompleted = false;
            StopRxTimeout();
            _pairingCode = null;
            _isEepromFirmware = false;
            _downloadedFirmware = null;
            _servoModelId = 0;
            _otaInProgress = false;
            _currentBinOffset = 0;
            _currentFlashAddr = 0;
            _totalBlocks = 0;
            _sentBlocks = 0;
            // A total of 1 with value 0 empties the bar.
            UpdateProgress(0, 1);

            if (_grpUpdate.Enabled)
                UpdateStartUpdateButtonState();
            else
                _btnStartUpdate.Enabled = false;

            UpdateStatusMessage();
        }

        private void _cboFirmwareType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var typeItem = _cboFirmwareType.SelectedItem as FirmwareTypeItem;

            // In mode 2 the type and version are fixed, so nothing is reloaded.
            if (_downloadMode == 2)
            {
                UpdateStartUpdateButtonState();
                return;
            }

            if (_firmwarePreloading)
            {
                _cboFirmwareVersion.Items.Clear();
                _cboFirmwareVersion.Enabled = false;
                UpdateDownloadableFirmwareVersionLabel(null);
                UpdateStartUpdateButtonState();
                return;
            }

            // On a cache miss, mode 0 fetches the version list and mode 1 the latest version.
            if (!PopulateFirmwareVersionsFromCache(typeItem))
            {
                if (_downloadMode == 0)
                {
                    string typeSlug = typeItem != null ? typeItem.Slug : null;
                    int typeId = typeItem != null ? typeItem.Id : 0;
                    LoadFirmwareList(typeSlug, typeId);
                }
                else if (_downloadMode == 1)
                {
                    LoadLatestFirmware(typeItem);
                }
            }
            else
            {
                UpdateStartUpdateButtonState();
            }
        }

        private void _cboFirmwareVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            var firmware = _cboFirmwareVersion.SelectedItem as FirmwareItem;
            UpdateDownloadableFirmwareVersionLabel(firmware);
            UpdateStartUpdateButtonState();
        }

        // ---------- 网站无线更新流程 ----------

        private void LoadClientConfig()
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                string error = null;
                SfotaClientConfig config = null;

                var result = GetApiService().GetClientConfig(_settings != null ? _settings.VerificationCode : null);
                if (!result.IsSuccess)
                {
                    error = FormatErrorMessage(result.ErrorCode, result.ErrorMessage);
                }
                else
                {
                    config = result.Data;
                }

                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        if (!string.IsNullOrEmpty(error))
                        {
                            // 子 Tab 不应受影响：配置错误仅提示，Update 页保持锁定
                            _firmwarePreloading = false;
                            ShowUpdateError(error);
                            UpdateStatusMessage();
                            return;
                        }

                        ClearUpdateError();
                        ApplyClientConfig(config);
                    }));
                }
                catch { }
            });
        }

        /// <summary>
        /// The cache is cleared because the new config may offer other types. A download mode
        /// outside 0..2 falls back to 0. Each non-empty field of AssignedFirmware overrides the
        /// matching top-level field.
        /// </summary>
        private void ApplyClientConfig(SfotaClientConfig config)
        {
            _cboFirmwareType.Items.Clear();
            _cboFirmwareVersion.Items.Clear();
            _fixedVersionLabel = null;
            _fixedTypeId = 0;
            _fixedTypeSlug = null;
            _fixedTypeName = null;

            _downloadMode = 0;
            lock (_firmwareCacheLock)
            {
                _firmwareCache.Clear();
            }
            _firmwarePreloading = false;
            _downloadMode = config != null ? config.DownloadMode : 0;
            if (_downloadMode < 0 || _downloadMode > 2)
                _downloadMode = 0;

            string typeSlug = config != null ? config.TypeSlug : null;
            string typeName = config != null ? config.TypeName : null;
            string versionLabel = config != null ? config.VersionLabel : null;
            int typeId = config != null ? config.TypeId : 0;

            if (config != null && config.AssignedFirmware != null)
            {
                if (config.AssignedFirmware.TypeId > 0)
                    typeId = config.AssignedFirmware.TypeId;
                if (!string.IsNullOrEmpty(config.AssignedFirmware.TypeSlug))
                    typeSlug = config.AssignedFirmware.TypeSlug;
                if (!string.IsNullOrEmpty(config.AssignedFirmware.TypeName))
                    typeName = config.AssignedFirmware.TypeName;
                if (!string.IsNullOrEmpty(config.AssignedFirmware.VersionLabel))
                    versionLabel = config.AssignedFirmware.VersionLabel;
            }

            _fixedTypeId = typeId;
            _fixedTypeSlug = typeSlug;
            _fixedTypeName = typeName;
            _fixedVersionLabel = versionLabel;

            // Mode 2 fills both combos from the config alone and asks the server for no type or
            // version list.
            if (_downloadMode == 2)
            {
                // 后台指定：类型与版本固定，不可选择
                _pageUpdate.Enabled = true;

                _cboFirmwareType.Items.Clear();
                if (!string.IsNullOrEmpty(_fixedTypeName) || !string.IsNullOrEmpty(_fixedTypeSlug) || _fixedTypeId > 0)
                {
                    _cboFirmwareType.Items.Add(new FirmwareTypeItem
                    {
                        Id = _fixedTypeId,
                        Slug = _fixedTypeSlug,
                        Name = _fixedTypeName ?? _fixedTypeSlug
                    });
                    _cboFirmwareType.SelectedIndex = 0;
                }

                _cboFirmwareVersion.Items.Clear();
                if (!string.IsNullOrEmpty(_fixedVersionLabel))
                {
                    _cboFirmwareVersion.Items.Add(new FirmwareItem
                    {
                        Label = _fixedVersionLabel,
                        Version = _fixedVersionLabel,
                        Id = 0
                    });
                    _cboFirmwareVersion.SelectedIndex = 0;
                }

                _cboFirmwareType.Enabled = false;
                _cboFirmwareVersion.Enabled = false;

                UpdateStartUpdateButtonState();
                UpdatePortButtons();
            }
            else
            {
                _pageUpdate.Enabled = false;
                _grpUpdate.Enabled = false;
                // The update controls stay locked until the type list and the version preload are
                // done.
                _firmwarePreloading = true;

                _cboFirmwareType.Enabled = true;
                _cboFirmwareVersion.Enabled = _downloadMode == 0;

                LoadFirmwareTypes();
            }

            UpdateStatusMessage();
        }

        private void LoadFirmwareTypes()
        {
            _cboFirmwareType.Items.Clear();

            ThreadPool.QueueUserWorkItem(_ =>
            {
                string error = null;
                List<FirmwareTypeItem> types = null;

                var result = GetApiService().ListFirmwareTypes(_settings != null ? _settings.VerificationCode : null);
                if (!result.IsSuccess)
                {
                    error = FormatErrorMessage(result.ErrorCode, result.ErrorMessage);
                }
                else if (result.Data != null)
                {
                    types = new List<FirmwareTypeItem>();
                    foreach (var t in result.Data)
                    {
                        // The display name falls back to the slug.
                        types.Add(new FirmwareTypeItem
                        {
                            Id = t.Id,
                            Slug = t.Slug,
                            Name = t.DisplayName ?? t.Slug
                        });
                    }
                }

                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        if (!string.IsNullOrEmpty(error))
                        {
                            // 失败时不影响 Tab2，仅在 Tab3 提示
                            ShowUpdateError(error);
                            _cboFirmwareType.Enabled = false;
                            _cboFirmwareVersion.Enabled = false;
                            _firmwarePreloading = false;
                            _pageUpdate.Enabled = false;
                            UpdateStartUpdateButtonState();
                            UpdateStatusMessage();
                            return;
                        }

                        _cboFirmwareType.Items.Clear();
                        if (types != null)
                        {
                            foreach (var t in types)
                                _cboFirmwareType.Items.Add(t);
                        }

                        // 如后台直接指定
                        if (_downloadMode == 2)
                        {
                            _cboFirmwareType.Items.Clear();
                            if (!string.IsNullOrEmpty(_fixedTypeName) || !string.IsNullOrEmpty(_fixedTypeSlug) || _fixedTypeId > 0)
                            {
                                _cboFirmwareType.Items.Add(new FirmwareTypeItem
                                {
                                    Id = _fixedTypeId,
                                    Slug = _fixedTypeSlug,
                                    Name = _fixedTypeName ?? _fixedTypeSlug
                                });
                                _cboFirmwareType.SelectedIndex = 0;
                            }

                            _cboFirmwareType.Enabled = false;

                            _cboFirmwareVersion.Items.Clear();
                            if (!string.IsNullOrEmpty(_fixedVersionLabel))
                            {
                                _cboFirmwareVersion.Items.Add(new FirmwareItem
                                {
                                    Label = _fixedVersionLabel,
                                    Version = _fixedVersionLabel,
                                    Id = 0
                                });
                                _cboFirmwareVersion.SelectedIndex = 0;
                            }

                            _cboFirmwareVersion.Enabled = false;
                            UpdateStartUpdateButtonState();
                        }
                        else if (_cboFirmwareType.Items.Count > 0)
                        {
                            // 非指定模式下，根据配置选中默认类型（Version 是下拉表才需要）
                            int selectIndex = 0;
                            // The default type is the configured id if listed, else the configured
                            // slug, else the first entry.
                            if (_fixedTypeId > 0)
                            {
                                for (int i = 0; i < _cboFirmwareType.Items.Count; i++)
                                {
                                    var t = _cboFirmwareType.Items[i] as FirmwareTypeItem;
                                    if (t != null && t.Id == _fixedTypeId)
                                    {
                                        selectIndex = i;
                                        break;
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(_fixedTypeSlug))
                            {
                                for (int i = 0; i < _cboFirmwareType.Items.Count; i++)
                                {
                                    var t = _cboFirmwareType.Items[i] as FirmwareTypeItem;
                                    if (t != null && string.Equals(t.Slug, _fixedTypeSlug, StringComparison.OrdinalIgnoreCase))
                                    {
                                        selectIndex = i;
                                        break;
                                    }
                                }
                            }

                            _cboFirmwareType.SelectedIndex = selectIndex;

                            if (_downloadMode == 0)
                            {
                                var typeItem = _cboFirmwareType.SelectedItem as FirmwareTypeItem;
                                LoadFirmwareList(typeItem != null ? typeItem.Slug : null, typeItem != null ? typeItem.Id : 0);
                            }
                            else if (_downloadMode == 1)
                            {
                                var typeItem = _cboFirmwareType.SelectedItem as FirmwareTypeItem;
                                _cboFirmwareVersion.Items.Clear();
                                _cboFirmwareVersion.Enabled = false;
                                LoadLatestFirmware(typeItem);
                            }
                        }
                        else
                        {
                            _cboFirmwareVersion.Items.Clear();
                            _cboFirmwareVersion.Enabled = false;
                            UpdateStartUpdateButtonState();
                        }

                        // Runs after the default selection, so a servo whose model is already
                        // known overrides it.
                        if (_selectedServoModelId != 0)
                        {
                            if (_downloadMode == 0 || _downloadMode == 1)
                                ApplySelectedServoModelToFirmwareLists();
                        }

                        if (_downloadMode == 0 || _downloadMode == 1)
                        {
                            var typeSnapshot = new List<FirmwareTypeItem>();
                            foreach (var obj in _cboFirmwareType.Items)
                            {
                                var t = obj as FirmwareTypeItem;
                                if (t != null)
                                    typeSnapshot.Add(t);
                            }

                            // Preloads versions for all listed types so later type changes are
                            // served from the cache.
                            BeginPreloadFirmwareVersions(typeSnapshot);
                        }
                        else
                        {
                            CompleteFirmwarePreload(null);
                        }
                    }));
                }
                catch { }
            });
        }

        /// <summary>
        /// The combo is never user-editable in this mode. An empty result is cached as an empty
        /// list.
        /// </summary>
        private void LoadLatestFirmware(FirmwareTypeItem typeItem)
        {
            _cboFirmwareVersion.Items.Clear();
            _cboFirmwareVersion.Enabled = false;
            UpdateStartUpdateButtonState();
            if (typeItem == null)
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(_ =>
            {
                string error = null;
                string versionLabel = null;

                var result = GetApiService().GetLatestFirmwareVersion(
                    _settings != null ? _settings.VerificationCode : null,
                    new SfotaFirmwareType
                    {
                        Id = typeItem.Id,
                        Slug = typeItem.Slug
                    });

                if (!result.IsSuccess)
                {
                    error = FormatErrorMessage(result.ErrorCode, result.ErrorMessage);
                }
                else if (result.Data != null)
                {
                    versionLabel = result.Data.Label ?? result.Data.Version;
                }

                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        if (!string.IsNullOrEmpty(error))
                        {
                            ShowUpdateError(error);
                            _cboFirmwareVersion.Items.Clear();
                            _cboFirmwareVersion.Enabled = false;
                            UpdateStartUpdateButtonState();
                            return;
                        }

                        ClearUpdateError();
                        _cboFirmwareVersion.Items.Clear();
                        if (!string.IsNullOrEmpty(versionLabel))
                        {
                            var item = new FirmwareItem
                            {
                                Label = versionLabel,
                                Version = versionLabel,
                                Id = 0
                            };
                            _cboFirmwareVersion.Items.Add(item);
                            _cboFirmwareVersion.SelectedIndex = 0;

                            if (_servoListView != null && _servoListView.SelectedObject is ScanServoItem)
                                UpdateDownloadableFirmwareVersionLabel(item);

                            CacheFirmwareVersions(_cboFirmwareType.SelectedItem as FirmwareTypeItem, new List<FirmwareItem> { item });
                        }
                        else
                        {
                            CacheFirmwareVersions(_cboFirmwareType.SelectedItem as FirmwareTypeItem, new List<FirmwareItem>());
                            UpdateDownloadableFirmwareVersionLabel(null);
                        }

                        _cboFirmwareVersion.Enabled = false;
                        UpdateStartUpdateButtonState();
                    }));
                }
                catch { }
            });
        }

        /// <summary>
        /// typeName is sent as the slug. A zero id together with an empty name leaves the version
        /// list empty and disabled.
        /// </summary>
        private void LoadFirmwareList(string typeName, int typeId = 0)
        {
            _cboFirmwareVersion.Items.Clear();

            if (typeId == 0 && string.IsNullOrEmpty(typeName))
            {
                _cboFirmwareVersion.Enabled = false;
                UpdateStartUpdateButtonState();
                return;
            }

            ThreadPool.QueueUserWorkItem(_ =>
            {
                string error = null;
                List<FirmwareItem> versions = null;

                var result = GetApiService().ListFirmwareVersions(
                    _settings != null ? _settings.VerificationCode : null,
                    new SfotaFirmwareType
                    {
                        Id = typeId,
                        Slug = typeName
                    });

                if (!result.IsSuccess)
                {
                    error = FormatErrorMessage(result.ErrorCode, result.ErrorMessage);
                }
                else if (result.Data != null)
                {
                    versions = new List<FirmwareItem>();
                    foreach (var fw in result.Data)
                    {
                        versions.Add(new FirmwareItem
                        {
                            Id = fw.Id,
                            Label = fw.Label,
                            Version = fw.Version
                        });
                    }
                }

                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        if (!string.IsNullOrEmpty(error))
                        {
                            ShowUpdateError(error);
                            _cboFirmwareVersion.Enabled = false;
                            UpdateStartUpdateButtonState();
                            return;
                        }

                        _cboFirmwareVersion.Items.Clear();
                        if (versions != null)
                        {
                            foreach (var v in versions)
                                _cboFirmwareVersion.Items.Add(v);
                        }

                        // Cached under the type that is selected when the reply arrives.
                        CacheFirmwareVersions(_cboFirmwareType.SelectedItem as FirmwareTypeItem, versions ?? new List<FirmwareItem>());

                        bool hasVersions = _cboFirmwareVersion.Items.Count > 0;
                        _cboFirmwareVersion.Enabled = hasVersions;
                        if (hasVersions)
                        {
                            _cboFirmwareVersion.SelectedIndex = 0;
                            if (_servoListView != null && _servoListView.SelectedObject is ScanServoItem)
                                UpdateDownloadableFirmwareVersionLabel(_cboFirmwareVersion.SelectedItem as FirmwareItem);
                        }
                        else
                        {
                            UpdateDownloadableFirmwareVersionLabel(null);
                        }

                        UpdateStartUpdateButtonState();
                        ClearUpdateError();
                    }));
                }
                catch { }
            });
        }

        /// <summary>
        /// Start is enabled only when all of these hold: the update group is enabled, a scanned
        /// servo with a known model is selected, the mode's selection rule is met, and the servo is
        /// not already at or above the offered version. A version block puts its message in the
        /// update error label.
        /// </summary>
        private void UpdateStartUpdateButtonState()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(new Action(UpdateStartUpdateButtonState));
                }
                catch { }
                return;
            }

            if (_firmwarePreloading)
            {
                _btnStartUpdate.Enabled = false;
                return;
            }

            // 使用 grpUpdate 是否可用来判断注销状态；
            // grpUpdate 只有在登录成功且 Update tab 可用时才会被手动启用，
            // 注销时会被置为 false
            bool enabled = _grpUpdate.Enabled;

            // If another message has replaced the block message meanwhile, the block is dropped
            // and that other message is left in place.
            if (_versionBlockActive)
            {
                if (_lblUpdateError == null ||
                    !string.Equals(_lblUpdateError.Text, _versionBlockMessage, StringComparison.Ordinal))
                {
                    _versionBlockActive = false;
                    _versionBlockMessage = null;
                }
            }

            // Servo 列表必须选中了一个已扫描的 Servo（ScanServoItem），否则不允许 Start Update
            if (enabled)
            {
                if (_servoListView == null ||
                    !(_servoListView.SelectedObject is ScanServoItem) ||
                    _selectedServoModelId == 0)
                {
                    enabled = false;
                }
            }

            if (enabled)
            {
                // Mode 0 needs a chosen version, mode 1 any fetched version, and mode 2 the fixed
                // type and version. ApplyClientConfig keeps the mode within 0..2.
                switch (_downloadMode)
                {
                    case 0:
                        // 当前逐个选择
                        enabled =
                            _cboFirmwareType.SelectedItem != null &&
                            _cboFirmwareVersion.SelectedItem != null;
                        break;
                    case 1:
                        // 后台最新版：需要选择类型并获取到最新版本
                        enabled =
                            _cboFirmwareType.SelectedItem != null &&
                            _cboFirmwareVersion.Items.Count > 0;
                        break;
                    case 2:
                        // 后台指定固件
                        enabled =
                            _cboFirmwareType.Items.Count > 0 &&
                            _cboFirmwareVersion.Items.Count > 0;
                        break;
                }

                // 如果之前某个分支把 enabled 设为 true，这里再加一次 ScanServoItem 检查
                if (enabled && _servoListView != null)
                {
                    enabled = _servoListView.SelectedObject is ScanServoItem;
                }
            }

            bool versionBlocked = false;
            string versionBlockMessage = null;

            if (enabled && _servoListView != null)
            {
                var selectedServo = _servoListView.SelectedObject as ScanServoItem;
                var firmware = _cboFirmwareVersion.SelectedItem as FirmwareItem;

                if (selectedServo != null && firmware != null)
                {
                    int currentVersion = selectedServo.Version;
                    int availableVersion = ExtractVersionCode(firmware);
                    // A servo version of zero, or a firmware version that yields no number, counts
                    // as unknown and never blocks.
                    if (currentVersion > 0 && availableVersion > 0 && currentVersion >= availableVersion)
                    {
                        versionBlocked = true;
                        versionBlockMessage = LZ("UI.ServoFirmwareLatest");
                    }
                }
            }

            if (versionBlocked)
            {
                enabled = false;
                _versionBlockActive = true;
                _versionBlockMessage = versionBlockMessage;
                ShowUpdateError(versionBlockMessage);
            }
            else if (_versionBlockActive)
            {
                bool wasVisible = _lblUpdateError != null &&
                                    string.Equals(_lblUpdateError.Text, _versionBlockMessage, StringComparison.Ordinal);
                _versionBlockActive = false;
                _versionBlockMessage = null;
                if (_lblUpdateError != null && wasVisible)
                    ShowUpdateError(null);
            }

            _btnStartUpdate.Enabled = enabled;
        }

        /// <summary>
        /// Asks the server for a pairing code and download URL, downloads the image, and checks its
        /// format and model; only then is the servo queried. Every failure shows a message and
        /// resets with ClearFlowState. Format and model failures are also reported to the server.
        /// </summary>
        private void RequestUpdateFlow()
        {
            string code = null;
            FirmwareTypeItem typeItem = null;
            FirmwareItem versionItem = null;
            int downloadMode = 0;

            Action captureState = () =>
            {
                code = _settings != null ? _settings.VerificationCode : null;
                typeItem = _cboFirmwareType.SelectedItem as FirmwareTypeItem;
                versionItem = _cboFirmwareVersion.SelectedItem as FirmwareItem;
                downloadMode = _downloadMode;
            };

            // The selections are read on the UI thread; the network calls below then run on a pool
            // thread.
            if (this.InvokeRequired)
                this.Invoke(captureState);
            else
                captureState();

            ThreadPool.QueueUserWorkItem(_ =>
            {
                string error = null;
                var api = GetApiService();

                var options = new SfotaRequestUpdateOptions
                {
                    DownloadMode = downloadMode,
                    Type = typeItem == null ? null : new SfotaFirmwareType
                    {
                        Id = typeItem.Id,
                        Slug = typeItem.Slug
                    },
                    Firmware = versionItem == null ? null : new SfotaFirmwareVersion
                    {
                        Id = versionItem.Id,
                        Label = versionItem.Label,
                        Version = versionItem.Version
                    }
                };

                var result = api.RequestUpdate(code, options);
                if (!result.IsSuccess)
                {
                    error = FormatErrorMessage(result.ErrorCode, result.ErrorMessage);
                }
                else
                {
                    // Stored before the download so every later report, success or failure,
                    // carries the pairing code.
                    _pairingCode = result.Data != null ? result.Data.PairingCode : null;
                    string downloadUrl = result.Data != null ? result.Data.DownloadUrl : null;
                    if (string.IsNullOrEmpty(downloadUrl))
                    {
                        // A successful reply without a download URL is shown with the login-failed
                        // prompt.
                        error = LZ("Prompt.LoginFailed");
                    }
                    else
                    {
                        var fwResult = api.DownloadFirmware(downloadUrl);
                        if (!fwResult.IsSuccess)
                        {
                            error = FormatErrorMessage(fwResult.ErrorCode, fwResult.ErrorMessage);
                        }
                        else
                        {
                            var bin = fwResult.Data;
                            // Also sets _isEepromFirmware, which the block count, the end address
                            // and the bootloader check rely on.
                            string validationError = ValidateFirmware(bin, out _isEepromFirmware);
                            if (validationError != null)
                            {
                                ReportBinFormatError(validationError);
                                try
                                {
                                    this.BeginInvoke(new Action(() =>
                                    {
                                        MessageBox.Show(this,
                                            validationError,
                                            this.Text,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                                        ClearFlowState();
                                    }));
                                }
                                catch { }
                                return;
                            }

                            string modelCheckError = ValidateFirmwareModel(bin, _servoModelId);
                            if (modelCheckError != null)
                            {
                                ReportErrorToBackend("ERROR.firmware_model_mismatch", modelCheckError, _servoModelId, 2);
                                try
                                {
                                    this.BeginInvoke(new Action(() =>
                                    {
                                        MessageBox.Show(this,
                                            modelCheckError,
                                            this.Text,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                                        ClearFlowState();
                                    }));
                                }
                                catch { }
                                return;
                            }

                            // 固件通过校验后才初始化进度
                            PrepareProgressForFirmware(bin);
                            UpdateProgress(0, _totalBlocks);

                            // Kept for StartOtaWrite. The firmware info reply decides whether
                            // writing starts.
                            _downloadedFirmware = bin;
                            // 固件下载完成 → 读取 ServoInfo 检查当前模式（作为舵机侧验证）
                            RequestServoInfo(SelectedServoId);
                            return;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(error))
                {
                    try
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            MessageBox.Show(this,
                                error,
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            ClearFlowState();
                        }));
                    }
                    catch { }
                }
            });
        }

        /// <summary>
        /// Accepts only images of exactly 32800 bytes: 32768 bytes of image followed by a 32-byte
        /// ASCII header at offset 32768. With trailing NUL bytes dropped, the header must start
        /// with one of two tags. The tag decides whether the image is the EEPROM kind, which
        /// selects the flash end address and must match the bootloader reply.
        /// </summary>
        private string ValidateFirmware(byte[] data, out bool isEeprom)
        {
            isEeprom = false;
            if (data == null || data.Length == 0)
                return LZ("Error.ERROR.wrong_bin_format");

            if (data.Length != 32800)
                return LZ("Error.ERROR.wrong_bin_format");

            const int headerOffset = 32768;
            const int headerLen = 32;
            if (data.Length < headerOffset + headerLen)
                return LZ("Error.ERROR.wrong_bin_format");

            var headerBytes = new byte[headerLen];
            Array.Copy(data, headerOffset, headerBytes, 0, headerLen);
            string header = System.Text.Encoding.ASCII.GetString(headerBytes).TrimEnd('\0');

            // Compared as a case-insensitive prefix, so anything after the tag within the 32 bytes
            // is allowed.
            if (header.StartsWith("FS-UART-EEPROM-V1.00", StringComparison.OrdinalIgnoreCase))
            {
                isEeprom = true;
            }
            else if (header.StartsWith("FS-UART-V1.00", StringComparison.OrdinalIgnoreCase))
            {
                isEeprom = false;
            }
            else
            {
                return LZ("Error.ERROR.wrong_bin_format");
            }

            return null;
        }

        /// <summary>
        /// Checks the first four bytes of the image against a value fixed per servo model;
        /// BitConverter reads them in the machine's byte order. A model without an entry always
        /// fails, so a new model needs a case here as well as in GetSlugForModel.
        /// </summary>
        private string ValidateFirmwareModel(byte[] data, int modelId)
        {
            if (data == null || data.Length < 4)
                return LZ("Error.ERROR.wrong_bin_format");

            uint expected = 0;

            switch (modelId)
            {
                case 0x0102: expected = 0x20000B00U; break;
                case 0x0203: expected = 0x20000800U; break;
                case 0x0205: expected = 0x20000AF0U; break;
                default: expected = 0U; break;
            }

            if (expected == 0U)
            {
                return LZ("ERROR.firmware_model_mismatch");
            }

            uint firmwareValue = BitConverter.ToUInt32(data, 0);
            if (firmwareValue != expected)
            {
                return LZ("ERROR.firmware_model_mismatch");
            }

            return null;
        }

        /// <summary>
        /// Starts the block loop. Bin offset 0x1000 maps to FlashStartAddr, and both advance
        /// together by FlashBlockSize after every accepted block. So the image byte at offset N
        /// lands at FlashStartAddr + (N - 0x1000).
        /// </summary>
        private void StartOtaWrite()
        {
            if (_downloadedFirmware == null)
                return;

            _otaInProgress = true;
            // 从偏移 0x1000 开始
            _currentBinOffset = 0x1000;
            _currentFlashAddr = FlashStartAddr;
            // Recomputed here because _isEepromFirmware, which selects the end address, is settled
            // by now.
            PrepareProgressForFirmware(_downloadedFirmware);
            UpdateProgress(_sentBlocks, _totalBlocks);

            SendNextBlock();
        }

        /// <summary>
        /// Sends one block and returns. The next block is only sent from
        /// ServoRx_SendBinaryImageResponsed after the servo accepts this one, so at most one block
        /// is in flight.
        /// </summary>
        private void SendNextBlock()
        {
            if (!_otaInProgress || _downloadedFirmware == null)
                return;

            // The EEPROM kind of image may write up to 0x08008000. The other kind stops 0x800
            // bytes earlier, at 0x08007800.
            int endAddr = _isEepromFirmware ? FlashEndAddrEeprom : FlashEndAddrNoEeprom;
            int binLen = _downloadedFirmware.Length;

            // Whichever runs out first, the image or the flash window, ends the transfer and
            // counts as success. The success report uses an empty error code and result 1;
            // failures use result 2.
            if (_currentBinOffset >= binLen || _currentFlashAddr >= endAddr)
            {
                StopRxTimeout();
                _otaInProgress = false;
                UpdateProgress(_totalBlocks, _totalBlocks);
                string successMsg = LZ("Msg.OtaCompleted");
                ReportErrorToBackend(string.Empty, successMsg, _servoModelId, 1);
                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        MessageBox.Show(this,
                            successMsg,
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        ClearFlowState();
                        _lblStatus.Text = LZ("UI.StatusUpdateSuccess");
                    }));
                }
                catch { }
                return;
            }

            // The last chunk is shorter than 64 bytes when fewer remain in either the image or the
            // window.
            int remainBytes = Math.Min(binLen - _currentBinOffset, endAddr - _currentFlashAddr);
            if (remainBytes <= 0)
            {
                StopRxTimeout();
                _otaInProgress = false;
                return;
            }

            int chunkLen = Math.Min(FlashBlockSize, remainBytes);
            byte[] chunk = new byte[chunkLen];
            Array.Copy(_downloadedFirmware, _currentBinOffset, chunk, 0, chunkLen);

            // Armed before sending, so a reply that arrives at once finds a timer to stop. Flash
            // writes get 4000 ms instead of the default 1000 ms.
            StartRxTimeout(() =>
            {
                string msg = FormatErrorMessage("ERROR.ota_transfer_timeout");
                ReportErrorToBackend("ERROR.ota_transfer_timeout", msg, _servoModelId, 2);
                MessageBox.Show(this,
                    msg,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                ClearFlowState();
            }, 4000);

            try
            {
                // The address goes out as uint. Every address in the window is below 0x80000000,
                // so the cast keeps its value.
                _servoTx?.SendBinaryImage(SelectedServoId, (uint)_currentFlashAddr, chunk);
            }
            catch
            {
                StopRxTimeout();
                string msg = FormatErrorMessage("ERROR.ota_transfer_failed");
                ReportErrorToBackend("ERROR.ota_transfer_failed", msg, _servoModelId, 2);
                MessageBox.Show(this,
                    msg,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                ClearFlowState();
            }
        }

        /// <summary>
        /// Works out how many 64-byte blocks the write will take. Bytes before offset 0x1000 are
        /// skipped, and the flash window caps the rest. For a 32800-byte image that leaves 32800 -
        /// 4096 = 28704 bytes. Without EEPROM the window is 0x08007800 - 0x08001000 = 26624 bytes,
        /// so 26624 / 64 = 416 blocks. With EEPROM it is 28672 bytes, so 448 blocks.
        /// </summary>
        private void PrepareProgressForFirmware(byte[] firmware)
        {
            int endAddr = _isEepromFirmware ? FlashEndAddrEeprom : FlashEndAddrNoEeprom;
            int dataLength = Math.Max(0, firmware.Length - 0x1000);

            int flashCapacity = Math.Max(0, endAddr - FlashStartAddr);

            int bytesToSend = Math.Min(dataLength, flashCapacity);

            // With nothing to send the total is forced to 1, so the progress bar never gets a zero
            // maximum.
            if (bytesToSend <= 0)
            {
                _totalBlocks = 1;
                _sentBlocks = 0;
                this.UpdateProgress(_sentBlocks, _totalBlocks);
                return;
            }

            // Ceiling division, so a partial last block still counts: 100 bytes give (100 + 63) /
            // 64 = 2.
            int estimatedBlocks = (bytesToSend + FlashBlockSize - 1) / FlashBlockSize;

            _totalBlocks = Math.Max(1, estimatedBlocks);
            // Asks for firmware info with the default 1000 ms timeout; the reply goes to
            // ServoRx_GetFirmwareInfoResponsed. This is also called from a pool thread after a
            // reset. The timeout action still reaches the UI thread through RxTimeoutCallback.
            _sentBlocks = 0;
            UpdateProgress(_sentBlocks, _totalBlocks);
        }

        private void UpdateProgress(int current, int total)
        {
            try
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (total <= 0)
                    {
                        _progressUpdate.Maximum = 1;
                        _progressUpdate.Value = 0;
                    }
                    else
                    {
                        int max = Math.Max(1, total);
                        _progressUpdate.Maximum = max;
                        _progressUpdate.Value = Math.Max(0, Math.Min(current, max));
                    }
                }));
            }
            catch { }
        }

        private void ReportBinFormatError(string message)
        {
            ReportErrorToBackend("ERROR.wrong_bin_format", message, _servoModelId, 2);
        }

        /// <summary>
        /// Sends the report on the calling thread; any exception is swallowed so reporting never
        /// interrupts the flow. In this class result 1 means success and 2 failure.
        /// </summary>
        private void ReportErrorToBackend(string errorCode, string message, int deviceModel = 0, int result = 2)
        {
            try
            {
                var api = GetApiService();
                var payload = new SfotaReportPayload
                {
                    PairingCode = _pairingCode,
                    DeviceModel = deviceModel,
                    Result = result,
                    ErrorCode = errorCode,
                    Message = message
                };
                api.Report(_settings != null ? _settings.VerificationCode : null, payload);
            }
            catch { }
        }

        /// <summary>
        /// Returns the text after the first "token=" up to '&amp;', '#' or the end:
        /// "a?token=xy&amp;b=1" gives "xy". Returns null when there is no token.
        /// </summary>
        private string ExtractTokenFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;

            int idx = url.IndexOf("token=", StringComparison.OrdinalIgnoreCase);
            if (idx < 0)
                return null;

            idx += "token=".Length;
            int end = url.IndexOfAny(new[] { '&', '#' }, idx);
            if (end < 0)
                end = url.Length;

            return url.Substring(idx, end - idx);
        }

        /// <summary>
        /// B:E0 = Bootloader 且是 EEPROM 版本
        /// </summary>
        private void ServoRx_GetFirmwareInfoResponsed(object sender, BrightJade.DataEventArgs<GetFirmwareInfoResponse> e)
        {
            // Classifies the servo by the first four ASCII bytes of its firmware info, compared
            // case-insensitively. BOOT or B:E0 means the bootloader is running and writing may
            // start. CODE means the application is running, and a reset into the bootloader is
            // tried once. Anything else, including a reply shorter than four bytes, ends the flow
            // without a message.
            StopRxTimeout();

            byte[] raw = e.Data != null ? e.Data.Data : null;
            string prefix4 = null;
            if (raw != null && raw.Length >= 4)
                prefix4 = System.Text.Encoding.ASCII.GetString(raw, 0, 4);

            bool isBootloader = string.Equals(prefix4, "BOOT", StringComparison.OrdinalIgnoreCase) ||
                               string.Equals(prefix4, "B:E0", StringComparison.OrdinalIgnoreCase);

            bool isCodeMode = string.Equals(prefix4, "CODE", StringComparison.OrdinalIgnoreCase);

            if (isBootloader)
            {
                StopRxTimeout();
                _awaitingBootloader = false;

                bool bootEeprom = string.Equals(prefix4, "B:E0", StringComparison.OrdinalIgnoreCase);
                string msg = null;
                // The bootloader kind and the image kind found by ValidateFirmware must agree;
                // otherwise the flow stops with eeprom_mismatch before any block is written.
                bool hasMismatch = bootEeprom != _isEepromFirmware;
                if (hasMismatch)
                {
                    msg = FormatErrorMessage("ERROR.eeprom_mismatch");
                    ReportErrorToBackend("ERROR.eeprom_mismatch", msg, _servoModelId, 2);
                }

                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        if (!hasMismatch)
                            StartOtaWrite();
                        else
                        {
                            MessageBox.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ClearFlowState();
                        }
                    }));
                }
                catch { }
            }
            else if (isCodeMode)
            {
                StopRxTimeout();

                // _awaitingBootloader marks that a reset was already sent. A second CODE reply
                // after the reset means the servo stayed in the application, so the flow fails
                // instead of resetting again.
                if (!_awaitingBootloader)
                {
                    _awaitingBootloader = true;

                    try
                    {
                        if (_servoTx != null)
                            _servoTx.ResetSoftware(SelectedServoId);
                    }
                    catch { }

                    // The 2000 ms wait before asking again runs on a pool thread, so the UI thread
                    // is not blocked while the servo restarts.
                    ThreadPool.QueueUserWorkItem(__ =>
                    {
                        Thread.Sleep(2000);
                        try
                        {
                            if (_servoTx != null)
                                RequestServoInfo(SelectedServoId);
                        }
                        catch { }
                    });
                }
                else
                {
                    _awaitingBootloader = false;
                    string msg = FormatErrorMessage("ERROR.enter_bootloader_failed");
                    ReportErrorToBackend("ERROR.enter_bootloader_failed", msg, _servoModelId, 2);

                    try
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            MessageBox.Show(this,
                                msg,
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            ClearFlowState();
                        }));
                    }
                    catch { }
                }
            }
            else
            {
                _awaitingBootloader = false;
                StopRxTimeout();
                RunOnUiThread(ClearFlowState);
            }
        }

        /// <summary>
        /// Read-data replies have three receivers. DataID 0x0007 during a scan goes to the scan
        /// manager. DataID 0x0006 for the servo picked in the list sets its model. DataID 0x0006
        /// for SelectedServoId during an update continues to RequestUpdateFlow. Each path is gated
        /// by its own flag, so one reply is consumed by at most one of them.
        /// </summary>
        private void ServoRx_ReadDataResponsed(object sender, BrightJade.DataEventArgs<ReadDataResponse> e)
        {
            // 扫描过程中：交给扫描管理器处理读取响应（DataID=0x0007）
            // PingResponsed 之后的后续流程（Ping OK → ReadData(0x06) 读取型号 → 再流程）
            if (_scanManager != null && _scanManager.InProgress && e.Data != null && e.Data.DataID == 0x0007)
            {
                _scanManager.HandleReadDataResponse(_pendingPingPort, e.Data);
                return;
            }

            var resp = e.Data;
            if (resp == null)
                return;

            // 读取所选 servo 型号（0x0006）
            if (_awaitingSelectedServoModel && resp.DataID == 0x0006 && resp.ID == _selectedServoIdForModel)
            {
                StopRxTimeout();
                _awaitingSelectedServoModel = false;

                if (resp.Data == null || resp.Data.Length < 2)
                {
                    string msg = FormatErrorMessage("ERROR.get_info_timeout");
                    ShowUpdateError(msg);
                    UpdateStartUpdateButtonState();
                    return;
                }

                // The model id is two bytes, low byte first: bytes 0x03, 0x02 give 0x0203.
                _selectedServoModelId = resp.Data[0] | (resp.Data[1] << 8);
                ApplySelectedServoModelToFirmwareLists();
                UpdateStartUpdateButtonState();
                return;
            }

            if (!_awaitingModel)
                return;
            if (resp.DataID != 0x0006)
                return;
            if (resp.ID != SelectedServoId)
                return;

            StopRxTimeout();
            _awaitingModel = false;

            int modelId = 0;
            // Fewer than two bytes cannot form a model id and are reported the same way as a
            // missing reply.
            if (resp.Data == null || resp.Data.Length < 2)
            {
                string msg = FormatErrorMessage("ERROR.get_info_timeout");
                ReportErrorToBackend("ERROR.get_info_timeout", msg, _servoModelId, 2);
                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        MessageBox.Show(this,
                            msg,
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        ClearFlowState();
                    }));
                }
                catch { }
                return;
            }

            modelId = resp.Data[0] | (resp.Data[1] << 8);
            _servoModelId = modelId;

            try
            {
                this.BeginInvoke(new Action(() =>
                {
                    RequestUpdateFlow();
                }));
            }
            catch { }
        }

        /// <summary>
        /// Drives the block loop. Each accepted reply advances offset, address and block count,
        /// then sends the next block.
        /// </summary>
        private void ServoRx_SendBinaryImageResponsed(object sender, BrightJade.DataEventArgs<SendBinaryImageResponse> e)
        {
            // Replies outside a write, without data, or from another servo id are ignored and
            // leave the timeout running.
            if (!_otaInProgress)
                return;

            var resp = e.Data;
            if (resp == null)
                return;

            if (resp.ID != SelectedServoId)
                return;

            StopRxTimeout();

            // Only result 1 counts as accepted. Any other code aborts the whole transfer, and the
            // message names block, flash address and code, e.g. "(block 5/416, flash 0x8001100,
            // code 0)".
            if (resp.Result != 1)
            {
                string msg = FormatErrorMessage("ERROR.ota_transfer_failed") +
                             $" (block {_sentBlocks + 1}/{_totalBlocks}, flash 0x{_currentFlashAddr:X}, code {resp.Result})";
                ReportErrorToBackend("ERROR.ota_transfer_failed", msg, _servoModelId, 2);
                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        MessageBox.Show(this,
                            msg,
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        ClearFlowState();
                    }));
                }
                catch { }
                return;
            }

            _sentBlocks++;
            UpdateProgress(_sentBlocks, _totalBlocks);
            // Advances by the full block size even after a short last chunk; the next
            // SendNextBlock call then meets the end condition.
            _currentBinOffset += FlashBlockSize;
            _currentFlashAddr += FlashBlockSize;

            SendNextBlock();
        }

        /// <summary>
        /// ToString supplies the combo text: Label first, then Version.
        /// </summary>
        private class FirmwareItem
        {
            public int Id { get; set; }
            public string Version { get; set; }
            public string Label { get; set; }

            public override string ToString()
            {
                if (!string.IsNullOrEmpty(Label))
                    return Label;
                return Version;
            }
        }

        /// <summary>
        /// ToString supplies the combo text: Name first, then Slug.
        /// </summary>
        private class FirmwareTypeItem
        {
            public int Id { get; set; }
            public string Slug { get; set; }
            public string Name { get; set; }

            public override string ToString()
            {
                if (!string.IsNullOrEmpty(Name))
                    return Name;
                return Slug;
            }
        }
    }
}
