/*
 * Runs the firmware update window end to end. The constructor puts a user key and a firmware image
 * in a temporary data folder, starts the firmware service on a free port, and opens the panel. A
 * background thread passes frames from the plug-in's Tx events to a ServoBus and sends its replies
 * back as Rx events. Each test acts on controls found by name, pumps until a control's state shows
 * a step has finished, and then checks message box texts, the SendBinaryImage count and the
 * simulated servo's version. Dispose waits for late web callbacks, then unhooks events, ends the
 * bus thread, closes the windows, kills the service and deletes the folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using JaltaVik.FirmwareOTA;
using JaltaVik.FirmwareOTA.Protocol;
using JaltaVik.SerialManager;
using PluginCore;
using PluginCore.Managers;
using ServoSimulator;
using Xunit;
using static JaltaVik.Tests.Ui;
using PluginMain = JaltaVik.FirmwareOTA.PluginMain;
using Settings = JaltaVik.FirmwareOTA.Settings;

namespace JaltaVik.Tests
{
    /// <summary>
    /// JaltaVik.FirmwareOTA: the firmware update plug-in's window, joined by the plug-in,
    /// against the firmware service stand-in (run as a process on a free port) and simulated servos
    /// with their bootloader. The test plays the serial manager: it opens the port and carries the
    /// packets between the plug-in and a ServoBus. Message boxes are read and answered OK.
    /// </summary>
    public class FirmwareOTATests : IEventHandler, IDisposable
    {
        private const string Key = "DEMO-KEY-0001";
        private static readonly ResourceManager Strings =
            new ResourceManager("JaltaVik.FirmwareOTA.Resources.en_US", typeof(OTAWindow).Assembly);

        /// <summary>
        /// A unique folder for each test instance, so parallel or earlier runs share no users or
        /// images.
        /// </summary>
        private readonly string _data = Path.Combine(Path.GetTempPath(), "ota-" + Guid.NewGuid().ToString("N"));
        private readonly Process _service;
        /// <summary>
        /// Servos 1 and 2 answer on the bus; the scans below expect exactly these two rows.
        /// </summary>
        private readonly ServoBus _bus = new ServoBus(new byte[] { 1, 2 }, 5);
        /// <summary>
        /// Frames are queued so that one background thread feeds the bus in send order, outside the
        /// event dispatch that produced them.
        /// </summary>
        private readonly BlockingCollection<byte[]> _wire = new BlockingCollection<byte[]>();
        /// <summary>
        /// Box texts in the order they were shown; the update tests read index 1 because the first
        /// box is the confirmation before the update starts.
        /// </summary>
        private readonly List<string> _boxes = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so it can answer modal boxes while the test is
        /// pumping.
        /// </summary>
        private readonly System.Windows.Forms.Timer _boxCloser = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly Host.MainForm _host = new Host.MainForm();
        private readonly PluginMain _plugin = new PluginMain();
        private readonly OTAWindow _window;
        private int _blocks;                        // SendBinaryImage requests sent
        private int _answeredBlocks = int.MaxValue; // the servo answers no block after these

        public FirmwareOTATests()
        {
            Directory.CreateDirectory(_data);
            // The name after the key is the user name that the login test expects to see in the
            // window.
            File.WriteAllText(Path.Combine(_data, "users.txt"), Key + " tester\n");
            // The default image carries the model mark 0x20000800 and version word 0x0130, which
            // the successful update installs.
            Image("1.3.0", Firmware(0x20000800, 0x0130));
            int port = FreePort();
            string exe = Path.Combine(Path.GetDirectoryName(typeof(FirmwareOTATests).Assembly.Location), "FirmwareService.exe");
            // The service gets the port and the data folder as its arguments, so it serves the
            // users and images written here.
            _service = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + _data + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            _service.OutputDataReceived += (s, e) => { };
            // Stdout is read and discarded.
            _service.BeginOutputReadLine();
            // Gives up with the WebException if the ping has not answered within 15 s.
            WaitForService("http://127.0.0.1:" + port);

            foreach (SimServo servo in _bus.Servos.Values)
            {
                // Each simulated servo starts at version 0x0120, which the scan lists as "120" and
                // the update changes to 0x0130.
                servo.Model = 0x0203;
                servo.Version = 0x0120;
            }
            new Thread(() =>
            {
                foreach (byte[] frame in _wire.GetConsumingEnumerable())
                {
                    byte[] reply = _bus.Receive(frame);
                    if (reply.Length > 0)
                        EventManager.DispatchEvent(this, new DataEvent(EventType.Command, "SerialEvent.Rx", new SerialPortEventArgs("NULL0", reply)));
                }
            }) { IsBackground = true }.Start();
            _boxCloser.Tick += (s, e) => AnswerBoxes();
            _boxCloser.Start();

            PluginBase.MainForm = _host;
            _plugin.Initialize();
            Settings settings = (Settings)_plugin.Settings;
            settings.BaseUrl = "http://127.0.0.1:" + port;
            // With no stored code, the window starts at the login page, which each test goes
            // through.
            settings.VerificationCode = null;
            settings.ScanIdMax = 3;
            EventManager.AddEventHandler(this, EventType.Command);
            _plugin.OpenPanel(null, EventArgs.Empty);
            // The panel just opened is the newest OTAWindow among the open forms.
            _window = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<OTAWindow>()).Last();
            // Announces NULL0 so the port list has the entry that LoginAndConnect selects.
            EventManager.DispatchEvent(this, new DataEvent(EventType.Command, "SerialEvent.DevicesRefreshed", new[] { "NULL0" }));
            Pump(() => Find<TabControl>("_tabControl").Enabled);   // the service answered the ping
        }

        public void Dispose()
        {
            // The window's web calls post back to it; let the last ones land before it goes.
            Stopwatch settle = Stopwatch.StartNew();
            // Keeps the message loop running for half a second so the posted callbacks can run
            // before the window is disposed.
            Pump(() => settle.ElapsedMilliseconds > 500);
            _boxCloser.Stop();
            EventManager.RemoveEventHandler(this);
            EventManager.RemoveEventHandler(_plugin);
            // Ends GetConsumingEnumerable, which lets the bus thread finish.
            _wire.CompleteAdding();
            _window.ParentForm.Dispose();
            _host.Dispose();
            _service.Kill();
            Directory.Delete(_data, true);
        }

        /// <summary>Plays the serial manager: opens the port, carries the packets to the servos.</summary>
        public void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority)
        {
            // Only Command events are registered, so every event here carries a DataEvent.
            DataEvent de = (DataEvent)e;
            if (de.Action == "SerialEvent.OpenWithBaudRequest")
            {
                SerialPortEventArgs open = (SerialPortEventArgs)de.Data;
                // Confirms the open at once with the requested port and baud rate, standing in for
                // a real port opening.
                EventManager.DispatchEvent(this, new DataEvent(EventType.Command, "SerialEvent.Open", new SerialPortEventArgs(open.PortName, open.Baud)));
            }
            else if (de.Action == "SerialEvent.Tx")
            {
                byte[] frame = ((SerialClientEventArgs)de.Data).Data;
                // Byte 2 is the command. Every SendBinaryImage frame is counted, dropped ones
                // included. Once the count exceeds _answeredBlocks, frames are no longer
                // forwarded, so the servo falls silent; with int.MaxValue this never happens.
                if (frame[2] == (byte)AddressOTA.SendBinaryImage && ++_blocks > _answeredBlocks)
                    return;
                _wire.Add(frame);
            }
        }

        [Fact]
        public void Login_KnownKeyOpensTheUpdatePage_UnknownKeyIsRefused()
        {
            Login("NO-SUCH-KEY");
            Pump(() => Find<Label>("_lblError").Text != "");
            // The error text only has to start with the resource string, which lets the window add
            // detail after it.
            Assert.StartsWith(Strings.GetString("ERROR.invalid_key"), Find<Label>("_lblError").Text);
            Assert.False(Find<TabPage>("_pageUpdate").Enabled);
            Assert.Equal(Strings.GetString("UI.StatusLoginPrompt"), Find<StatusStrip>("_statusStrip").Items["_lblStatus"].Text);

            Login(Key);
            Pump(() => Find<TabPage>("_pageUpdate").Enabled);
            Assert.Equal("tester", Find<TextBox>("_txtUserName").Text);
            // A successful login stores the key in the plug-in's settings.
            Assert.Equal(Key, ((Settings)_plugin.Settings).VerificationCode);
        }

        [Fact]
        public void Login_ListsTheFirmwareTypesAndVersions()
        {
            // Adds a second version next to the constructor's 1.3.0; the list is expected to be
            // newest first, each with a "v" prefix, under the one type folder "bldcdn".
            Image("1.2.0", Firmware(0x20000800, 0x0120));
            Login(Key);
            Pump(() => Find<TabPage>("_pageUpdate").Enabled);
            Assert.Equal(new[] { "bldcdn" }, Find<ComboBox>("_cboFirmwareType").Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal(new[] { "v1.3.0", "v1.2.0" }, Find<ComboBox>("_cboFirmwareVersion").Items.Cast<object>().Select(i => i.ToString()));
        }

        [Fact]
        public void Scan_ListsTheServosWithTheirVersions()
        {
            LoginAndConnect();
            Scan();
            // Each row is the ID followed by the version column.
            Assert.Equal(new[] { "1 120", "2 120" }, Rows());
        }

        [Fact]
        public void Update_FlashesTheServo_WhichThenReportsTheNewVersion()
        {
            LoginAndConnect();
            Scan();
            StartUpdate(0);
            // Waits for the confirmation box and the result box, allowing up to 30 s for the whole
            // transfer.
            Pump(() => _boxes.Count == 2, 30000);
            Assert.Equal(Strings.GetString("Msg.OtaCompleted"), _boxes[1]);
            // The full 32800-byte image is expected to take exactly 416 SendBinaryImage blocks.
            Assert.Equal(416, _blocks);
            Assert.Equal(0x0130, (int)_bus.Servos[1].Version);
            Scan();
            // Only servo 1 (row 0) is flashed; servo 2 keeps 120.
            Assert.Equal(new[] { "1 130", "2 120" }, Rows());
        }

        [Theory]
        [InlineData(32000, 0x20000800u, "Error.ERROR.wrong_bin_format")]
        [InlineData(32800, 0x20000B00u, "ERROR.firmware_model_mismatch")]
        public void Update_RefusesAWrongImageBeforeFlashing(int size, uint modelMark, string message)
        {
            // Writes to the same path as the constructor's 1.3.0 image, replacing it.
            Image("1.3.0", Firmware(modelMark, 0x0130, size));
            LoginAndConnect();
            Scan();
            StartUpdate(0);
            Pump(() => _boxes.Count == 2);
            Assert.Equal(Strings.GetString(message), _boxes[1]);
            // The image is refused before any block is sent, and the servo keeps its version.
            Assert.Equal(0, _blocks);
            Assert.Equal(0x0120, (int)_bus.Servos[1].Version);
            Pump(() => Find<Button>("_btnStartUpdate").Enabled);
        }

        [Fact]
        public void Update_ServoThatStopsAnswering_EndsWithTheTimeoutAndStartEnabled()
        {
            // The servo answers 10 blocks, then receives nothing more, so the window has to give
            // up on its own.
            _answeredBlocks = 10;
            LoginAndConnect();
            Scan();
            StartUpdate(0);
            // The result box is expected within 15 s.
            Pump(() => _boxes.Count == 2, 15000);
            Assert.Equal(Strings.GetString("ERROR.ota_transfer_timeout"), _boxes[1]);
            Pump(() => Find<Button>("_btnStartUpdate").Enabled);
        }

        private void Login(string key)
        {
            Find<TextBox>("_txtClientKey").Text = key;
            Click("_btnSubmitVerificationCode");
        }

        private void LoginAndConnect()
        {
            Login(Key);
            Pump(() => Find<TabPage>("_pageUpdate").Enabled);
            // The port controls used next sit on the second tab.
            Find<TabControl>("_tabControl").SelectedIndex = 1;
            Find<ComboBox>("_cboPortName").SelectedItem = "NULL0";
            // Connect leads to the OpenWithBaudRequest that HandleEvent answers.
            Click("_btnConnect");
        }

        private void Scan()
        {
            Click("_btnScanServos");
            // The Stop button turns disabled again once the scan is over.
            Pump(() => !Find<Button>("_btnStopScanning").Enabled);
        }

        /// <summary>Selects a scanned servo, waits for its model read, starts (the box asks first).</summary>
        private void StartUpdate(int row)
        {
            Find<ObjectListView>("_servoListView").Items[row].Selected = true;
            // Click's wait for the Start button to become enabled is the only wait here.
            Click("_btnStartUpdate");
        }

        private IEnumerable<string> Rows()
        {
            return Find<ObjectListView>("_servoListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text);
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches all nested controls; Single throws if the name matches no control or more
            // than one.
            return (T)_window.Controls.Find(name, true).Single();
        }

        private void Click(string name)
        {
            Button button = Find<Button>(name);
            // Clicking a disabled button would do nothing, so each click first waits for the
            // window to enable it.
            Pump(() => button.Enabled);
            button.PerformClick();
        }

        /// <summary>Notes the text of each open message box and answers it OK.</summary>
        private void AnswerBoxes()
        {
            // Boxes are picked out by their form type name, and their text is read from a private
            // field of that form.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                // Skipping hidden boxes and those already answered records each box only once
                // across timer ticks.
                if (!box.Visible || box.DialogResult != DialogResult.None)
                    continue;
                _boxes.Add(Field<string>(box, "msgbox_text"));
                // Setting DialogResult closes the modal box as if OK had been pressed.
                box.DialogResult = DialogResult.OK;
            }
        }

        private void Image(string version, byte[] bin)
        {
            // The type folder's name, bldcdn, is what the type list shows.
            string folder = Path.Combine(_data, "firmware", "bldcdn");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, version + ".bin"), bin);
        }

        /// <summary>An image as the service serves it: model mark at 0, version word at 0x1004, trailer at 32768.</summary>
        private static byte[] Firmware(uint modelMark, ushort version, int size = 32800)
        {
            byte[] bin = new byte[size];
            BitConverter.GetBytes(modelMark).CopyTo(bin, 0);
            BitConverter.GetBytes(version).CopyTo(bin, 0x1004);
            // The 13-character trailer at 32768 fits only in images of at least 32800 bytes, so
            // shorter images are left without it.
            if (size >= 32800)
                Encoding.ASCII.GetBytes("FS-UART-V1.00").CopyTo(bin, 32768);
            return bin;
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // service can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitForService(string baseUrl)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    using (new WebClient().OpenRead(baseUrl + "/wp-json/sfota/v1/ping"))
                        return;
                }
                catch (WebException) when (watch.ElapsedMilliseconds < 15000)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
