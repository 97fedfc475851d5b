/*
 * Provides the device list panel and its row and event types: SerialPortEventArgs carries a port
 * name with optional data and baud, and SerialDeviceItem is one row. RefreshDevice rebuilds the
 * rows from the indicated or system port names plus the virtual ports, keeping existing rows so
 * their open state survives. It then reports the visible names through DevicesRefreshed. Checking
 * a row, the action column and the toolbar buttons only raise events; the host answers by calling
 * PortOpen, PortClose or UpdateDeviceItem, which change a row and redraw it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Management;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using BrightJade;
using BrightIdeasSoftware;
using JaltaVik.SerialManager.Resources;
namespace JaltaVik.SerialManager
{
    /// <summary>
    /// Data has a protected setter, so the constructors are the only way to fill it;
    /// SuppressClientAutoStart can be set afterwards.
    /// </summary>
    public class SerialPortEventArgs : EventArgs
    {
        public string PortName { get; protected set; }
        public byte[] Data { get; protected set; }
        public int Baud { get; protected set; }

        public bool SuppressClientAutoStart { get; set; }
        /// <summary>
        /// Chosen for a name plus int, as when PluginMain reports the opened baud.
        /// </summary>
        public SerialPortEventArgs(string portName, int baud)
        {
            this.PortName = portName;
            this.Baud = baud;

        }
        /// <summary>
        /// A call with just a name binds here, giving null Data and a Baud of 115200.
        /// </summary>
        public SerialPortEventArgs(string portName, byte[] data = null, int baud = 115200)
        {
            this.PortName = portName;
            this.Data = data;
            this.Baud = baud;
        }
    }

    /// <summary>
    /// One row of the list. PluginMain fills in IsOpen, CurrentBaud and AvailableBaudList when a
    /// port opens.
    /// </summary>
    class SerialDeviceItem
    {
        public string PortName { get; set; }
        public string PNPDeviceID { get; set; }
        public string Caption { get; set; }
        public string Status { get; set; }
        public bool IsOpen { get; set; }
        public IList<int> AvailableBaudList { get; set; }
        public int CurrentBaud { get; set; }
        public string ActionText
        {
            get
            {
                // Fixed label shown in the action column, where a click asks for the client list.
                return "View";
            }
        }
    }

    /// <summary>
    /// 串口设备列表
    /// <para>
    /// Lists the ports found on the machine (or the indicated port list) and the virtual ports
    /// NULL0/NULL1; outside offline mode SerialDeviceFilter hides every port not named COM*.
    /// The Open check box and the "View" action only ask; PluginMain opens and closes the ports.
    /// </para>
    /// </summary>
    public partial class SerialDeviceListWindow : UserControl
    {
        /// <summary>
        /// Static, so every instance shares them; PluginMain.AssignSettings sets them and
        /// RefreshDevice reads them.
        /// </summary>
        public static bool IsPortListIndicated { get; set; }
        public static string[] PortList { get; set; }
        public static int SearchDeviceTimeout { get; set; }

        /// <summary>
        /// Always added to the rows, whatever port source is used.
        /// </summary>
        static readonly string[] VirtualPorts = { "NULL0", "NULL1" };

        /// <summary>
        /// Replaced as a whole by RefreshDevice; GetSerialDeviceItem and GetRealDevices read it.
        /// </summary>
        List<SerialDeviceItem> _devices = new List<SerialDeviceItem>();
        SerialDeviceFilter _filter = new SerialDeviceFilter();

        public event EventHandler<SerialPortEventArgs> OpenPortRequested;
        public event EventHandler<SerialPortEventArgs> ClosePortRequested;
        public event EventHandler<SerialPortEventArgs> OpenClientRequested;
        public event EventHandler<DataEventArgs<string[]>> DevicesRefreshed;
        public event EventHandler<EventArgs> EditServiceRequested;

        /// <summary>
        /// Localizes the toolbar and column texts and wires the check-box and baud column
        /// delegates; the filter starts active, so offline mode starts off.
        /// </summary>
        public SerialDeviceListWindow()
        {
            InitializeComponent();
            _refreshButton.Text = LocaleHelper.GetString("UI.RefreshDevice");
            _offlineModeButton.Text = LocaleHelper.GetString("UI.ShowOfflineMode");
            _serviceListButton.Text = LocaleHelper.GetString("UI.ServiceList");
            _autoStartButton.Text = LocaleHelper.GetString("Disp.AutoStart");
            _colPortName.Text = LocaleHelper.GetString("Column.PortName");
            _colCaption.Text = LocaleHelper.GetString("Column.Caption");
            _colIsOpen.Text = LocaleHelper.GetString("Column.IsOpen");
            _colCurrentBaud.Text = LocaleHelper.GetString("Column.CurrentBaud");
            _colAction.Text = LocaleHelper.GetString("Column.Action");
            _colIsOpen.AspectPutter = new AspectPutterDelegate(_colIsOpen_AspectPutter);
            _colCurrentBaud.AspectGetter = new AspectGetterDelegate(_colCurrentBaud_AspectGetter);
            _deviceListView.ModelFilter = _filter;
        }

        private void _refreshButton_Click(object sender, EventArgs e)
        {
            RefreshDevice();
        }

        private void _offlineModeButton_CheckedChanged(object sender, EventArgs e)
        {
            // A null filter in offline mode shows every row; the refresh then reports the new set
            // of visible ports.
            _deviceListView.ModelFilter = _offlineModeButton.Checked ? null : _filter;
            RefreshDevice();
        }

        private void _serviceListButton_Click(object sender, EventArgs e)
        {
            // Does nothing without a selected row.
            SerialDeviceItem item = _deviceListView.SelectedObject as SerialDeviceItem;
            if (item != null)
                OnOpenClientRequested(new SerialPortEventArgs(item.PortName));
        }

        private void _autoStartButton_Click(object sender, EventArgs e)
        {
            var handler = EditServiceRequested;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        // A click on the check box asks for the port to be opened or closed; the row shows the
        // result when PluginMain calls PortOpen/PortClose.
        private void _colIsOpen_AspectPutter(object rowObject, object newValue)
        {
            // The row's IsOpen is not written here, so a cancelled or failed open leaves the box
            // unchecked.
            SerialPortEventArgs args = new SerialPortEventArgs(((SerialDeviceItem)rowObject).PortName);
            var handler = (bool)newValue ? OpenPortRequested : ClosePortRequested;
            if (handler != null)
                handler(this, args);
        }

        private object _colCurrentBaud_AspectGetter(object rowObject)
        {
            SerialDeviceItem item = (SerialDeviceItem)rowObject;
            // A closed port shows an empty baud cell instead of a stale rate.
            if (item.IsOpen)
                return item.CurrentBaud;
            return null;
        }

        private void _deviceListView_CellClick(object sender, CellClickEventArgs e)
        {
            // Only clicks in the action column of an existing row raise the request.
            if (e.Item != null && e.Column == _colAction)
                OnOpenClientRequested(new SerialPortEventArgs(((SerialDeviceItem)e.Item.RowObject).PortName));
        }

        void OnOpenClientRequested(SerialPortEventArgs e)
        {
            var handler = OpenClientRequested;
            if (handler != null)
                handler(this, e);
        }

        public Image RefreshDeviceImage
        {
            get { return _refreshButton.Image; }
            set { _refreshButton.Image = value; }
        }

        public Image ShowOfflineModeImage
        {
            get { return _offlineModeButton.Image; }
            set { _offlineModeButton.Image = value; }
        }

        public Image ServiceListImage
        {
            get { return _serviceListButton.Image; }
            set { _serviceListButton.Image = value; }
        }

        public Image AutoStartSettingImage
        {
            get { return _autoStartButton.Image; }
            set { _autoStartButton.Image = value; }
        }

        /// <summary>
        /// Advanced mode offers the offline mode, in which the virtual ports are listed
        /// </summary>
        public bool AdvanceMode
        {
            // Hiding the button does not change its checked state.
            get { return _offlineModeButton.Visible; }
            set { _offlineModeButton.Visible = value; }
        }

        /// <summary>
        /// Searches the ports again and reports the listed port names through DevicesRefreshed
        /// </summary>
        public void RefreshDevice()
        {
            // Example: with the indicated list off and the system reporting COM3, the rows are
            // COM3, NULL0 and NULL1.
            string[] portNames = IsPortListIndicated && PortList != null ? PortList : SerialPort.GetPortNames();
            List<SerialDeviceItem> devices = new List<SerialDeviceItem>();
            // Distinct keeps a virtual name, or a duplicate in the indicated list, to a single
            // row.
            foreach (string portName in portNames.Concat(VirtualPorts).Distinct())
            {
                // Known ports keep their item, so an open port stays marked open.
                SerialDeviceItem item = GetSerialDeviceItem(portName) ?? new SerialDeviceItem
                {
                    PortName = portName,
                    PNPDeviceID = string.Empty,
                    Caption = LocaleHelper.GetString(
                        VirtualPorts.Contains(portName) ? "UI.VirtualPort" : "UI.SerialPort"),
                    Status = "OK"
                };
                devices.Add(item);
            }
            // Rows for ports no longer found are dropped here, even if they were open.
            _devices = devices;
            _deviceListView.SetObjects(devices);
            var handler = DevicesRefreshed;
            // Only filtered names are reported, so PluginMain's UpdateListening force-closes any
            // open port the filter hides.
            if (handler != null)
                handler(this, new DataEventArgs<string[]>(GetRealDevices()));
        }

        /// <summary>
        /// The names of the ports in the list as shown (the virtual ports only in offline mode)
        /// </summary>
        public string[] GetRealDevices()
        {
            // With no filter every row is included; otherwise only rows the filter accepts.
            return _devices.Where(d => _deviceListView.ModelFilter == null || _deviceListView.ModelFilter.Filter(d))
                .Select(d => d.PortName).ToArray();
        }

        internal SerialDeviceItem GetSerialDeviceItem(string portName)
        {
            // Exact, case-sensitive match; null when the port has no row.
            return _devices.FirstOrDefault(d => d.PortName == portName);
        }

        public void PortOpen(string portName)
        {
            SetIsOpen(portName, true);
        }

        public void PortClose(string portName)
        {
            SetIsOpen(portName, false);
        }

        public void UpdateDeviceItem(string portName)
        {
            SerialDeviceItem item = GetSerialDeviceItem(portName);
            // Unknown names are ignored.
            if (item != null)
                _deviceListView.RefreshObject(item);
        }

        void SetIsOpen(string portName, bool isOpen)
        {
            SerialDeviceItem item = GetSerialDeviceItem(portName);
            // A port without a row is ignored, so opening or closing it does not touch the list.
            if (item != null)
            {
                item.IsOpen = isOpen;
                UpdateDeviceItem(portName);
            }
        }
    }
}
