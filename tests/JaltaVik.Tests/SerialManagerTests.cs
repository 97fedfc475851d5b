/*
 * These tests load the serial manager plug-in into a host main form, drive it with Command events
 * and clicks in its window, and check what it dispatches back. HandleEvent collects every Command
 * event into _events, and Sent filters them by action. The constructor removes the settings file
 * so each plug-in starts from defaults, and Dispose restores the bytes captured at construction or
 * deletes whatever file the test produced. StartPlugin must run before Send, Window or
 * PluginSettings, which read _host and _plugin. TestSerialClient gives SerialClientManager<T> a
 * client type with a fixed ID to register.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using JaltaVik.SerialManager;
using PluginCore;
using PluginCore.Helpers;
using PluginCore.Managers;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static JaltaVik.Tests.Ui;

namespace JaltaVik.Tests
{
    /// <summary>A client plug-in's view as SerialClientManager&lt;T&gt; needs it; it does nothing itself.</summary>
    public class TestSerialClient : Control, ISerialClient
    {
        /// <summary>
        /// The ID the tests compare against SerialClientInvokeData.ID and against the plug-in's
        /// stored ClientParameters.
        /// </summary>
        public const string Id = "SERIAL-MANAGER-TEST-CLIENT";
        public event EventHandler<SerialClientEventArgs> DataSent;
        public event EventHandler<SerialPortEventArgs> OpenPortRequested, OpenPortWithBaudRequested, ClosePortRequested, ForcedClosePortRequested;
        public string ID => Id;
        public string PortName { get; set; }
        public int Baud { get; set; }
        public bool IsNullDevice => true;
        /// <summary>
        /// The callbacks do nothing, so the tests observe only the events the manager dispatches,
        /// never side effects in the client.
        /// </summary>
        public void PortOpen() { }
        public void PortClose() { }
        public void PortError() { }
        public void ProcessRx(byte[] data) { }
        public void ProcessTx(byte[] data) { }
    }

    /// <summary>
    /// The serial manager (JaltaVik.SerialManager) run in the host stand-in and driven through the host's events and
    /// its own window. Its settings file is put back as it was after each test.
    /// </summary>
    public class SerialManagerTests : IEventHandler, IDisposable
    {
        /// <summary>
        /// Static and shared by every test, so each instance must put the file back in Dispose
        /// before the next test reads it.
        /// </summary>
        static readonly string SettingsFile = Path.Combine(PathHelper.DataDir, "SerialManager", "Settings.fsdb");
        /// <summary>
        /// The field initializer runs before the constructor body, so the bytes are captured before
        /// the file is deleted; null means there was no file, and Dispose then deletes any file the
        /// test created.
        /// </summary>
        readonly byte[] _savedSettings = File.Exists(SettingsFile) ? File.ReadAllBytes(SettingsFile) : null;
        /// <summary>
        /// Locked in both HandleEvent and Sent because the pipe test polls it with WaitFor while Rx
        /// events arrive from elsewhere.
        /// </summary>
        readonly List<DataEvent> _events = new List<DataEvent>();
        Host.MainForm _host;
        PluginMain _plugin;
        /// <summary>
        /// When true, HandleEvent answers each SerialEvent.RegisterRequest by registering the test
        /// client, as a running client plug-in would.
        /// </summary>
        bool _registerOnRequest;

        public SerialManagerTests()
        {
            // Without a stored file the plug-in starts with default settings, so one test's
            // choices do not leak into the next.
            if (_savedSettings != null)
                File.Delete(SettingsFile);
            // Only Command events are recorded, so NotifyEvent refreshes such as UIRefresh never
            // reach _events.
            EventManager.AddEventHandler(this, EventType.Command);
        }

        public void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority)
        {
            // The cast assumes every Command event is a DataEvent; a plain NotifyEvent of type
            // Command would throw InvalidCastException here.
            lock (_events)
                _events.Add((DataEvent)e);
            // As the servo manager does: its client registers again when asked.
            if (_registerOnRequest && ((DataEvent)e).Action == "SerialEvent.RegisterRequest")
                SerialClientManager<TestSerialClient>.RegisterClient("Test client", true);
        }

        public void Dispose()
        {
            // The handler is removed first because EventManager is shared, and a disposed test
            // instance must not keep collecting or answering later tests' events.
            EventManager.RemoveEventHandler(this);
            // StopPlugin does nothing when no plug-in is running or the test already stopped it.
            StopPlugin();
            _host?.Dispose();
            // Restores the settings as they were before the test, or removes the file when there
            // was none.
            if (_savedSettings != null)
                File.WriteAllBytes(SettingsFile, _savedSettings);
            else
                File.Delete(SettingsFile);
        }

        /// <summary>Starts the serial manager the way the host does: Initialize, then the host's start-up events.</summary>
        void StartPlugin()
        {
            // The host is created once per test instance and reused on restart, so
            // PluginBase.MainForm and the window lookup stay on the same form.
            if (_host == null)
                PluginBase.MainForm = _host = new Host.MainForm();
            // A new PluginMain each time reads the settings file the previous instance left, which
            // is how AutoStartChoiceIsStoredAndApplied sees its choice after StopPlugin.
            _plugin = new PluginMain();
            _plugin.Initialize();
            // UIRefresh is a NotifyEvent rather than a Command, so it is not recorded in _events.
            EventManager.DispatchEvent(_host, new NotifyEvent(EventType.UIRefresh));
            EventManager.DispatchEvent(_host, new DataEvent(EventType.Command, "AuthEvent.RegisterPermission", null));
        }

        void StopPlugin()
        {
            if (_plugin == null)
                return;
            // The handler is removed before Dispose so the disposed plug-in receives no further
            // events; _plugin is then nulled so a second call returns early.
            EventManager.RemoveEventHandler(_plugin);
            _plugin.Dispose();
            _plugin = null;
        }

        void Send(string action, object data)
        {
            // Tests assert right after Send, so they rely on the plug-in's replies being
            // dispatched before DispatchEvent returns; only the pipe's Rx is polled with WaitFor.
            EventManager.DispatchEvent(_host, new DataEvent(EventType.Command, action, data));
        }

        List<DataEvent> Sent(string action)
        {
            // ToList takes a snapshot under the lock, so callers can enumerate it while further
            // events are added.
            lock (_events)
                return _events.Where(e => e.Action == action).ToList();
        }

        Settings PluginSettings => (Settings)_plugin.Settings;

        /// <summary>
        /// Searches every form the host owns; Last picks the last one found if several hold a
        /// window, and the call throws when none does.
        /// </summary>
        SerialDeviceListWindow Window => _host.OwnedForms.SelectMany(f => f.Controls.OfType<SerialDeviceListWindow>()).Last();

        static void ClickToolButton(Control window, string name)
        {
            // The window must have exactly one ToolStrip; an unknown item name returns null and
            // the click throws NullReferenceException.
            window.Controls.OfType<ToolStrip>().Single().Items[name].PerformClick();
        }

        /// <summary>Clicks the check box of a cell, as the mouse would.</summary>
        static void ClickCheckBox(ObjectListView list, int row, int column)
        {
            // Sums the widths of the columns before the target and goes 8 pixels into it; for
            // column 2 with earlier widths 100 and 60, x = 168.
            int x = list.Columns.Cast<ColumnHeader>().Take(column).Sum(c => c.Width) + 8;
            // The vertical middle of the row, taken from the item's current bounds.
            int y = list.Items[row].Bounds.Y + list.Items[row].Bounds.Height / 2;
            // Invokes the protected OnMouseClick by reflection, so ObjectListView's own click
            // handling runs without real mouse input.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        static bool WaitFor(Func<bool> condition)
        {
            // Polls up to 100 times at 50 ms, about 5 seconds; the final check is returned, so
            // false means the condition never held.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        [Fact]
        public void HostLoadsSerialManagerWithMenuItemAndPanel()
        {
            // A plug-in folder holding the serial manager alone, so the other plug-ins stay out of this test.
            string folder = Path.Combine(Path.GetTempPath(), "JaltaVikSerialManagerTest");
            // CreateDirectory is a no-op if the folder is left from an earlier run, and Copy
            // overwrites the old DLL.
            Directory.CreateDirectory(folder);
            File.Copy(typeof(PluginMain).Assembly.Location, Path.Combine(folder, "JaltaVik.SerialManager.dll"), true);
            // This test loads through the host rather than StartPlugin; setting _host still lets
            // Window and Dispose use it.
            _host = new Host.MainForm();
            _host.LoadPlugins(folder);
            // Single also asserts that exactly one PluginMain was loaded from the folder.
            _plugin = _host.Plugins.OfType<PluginMain>().Single();

            ToolStripMenuItem viewMenu = (ToolStripMenuItem)_host.FindMenuItem("ViewMenu");
            Assert.Contains(viewMenu.DropDownItems.Cast<ToolStripItem>(), i => i.Text == "Serial Manager");
            Assert.NotNull(Window);
            // The host has disposed the plug-ins, so _plugin is nulled to keep Dispose's
            // StopPlugin from disposing it a second time.
            _host.DisposePlugins();
            _plugin = null;
        }

        [Fact]
        public void OpeningNull0DispatchesOpenAndStartsAutoStartClients()
        {
            StartPlugin();
            // The true argument asks for auto-start, so opening a port should invoke this client.
            SerialClientManager<TestSerialClient>.RegisterClient("Test client", true);

            Send("SerialEvent.OpenRequest", "NULL0");

            Assert.Equal("NULL0", ((SerialPortEventArgs)Sent("SerialEvent.Open").Single().Data).PortName);
            // Single proves exactly one client was invoked, with the port name and the open state
            // it was started for.
            SerialClientInvokeData invoke = (SerialClientInvokeData)Sent("SerialEvent.ClientInvoke").Single().Data;
            Assert.Equal(TestSerialClient.Id, invoke.ID);
            Assert.Equal("NULL0", invoke.PortName);
            Assert.True(invoke.IsPortOpen);
        }

        [Fact]
        public void ClientsRegisteredBeforeTheManagerRegisterAgainOnItsRequest()
        {
            // Set before StartPlugin so any RegisterRequest the plug-in dispatches while starting
            // is answered; the test never registers the client directly.
            _registerOnRequest = true;
            StartPlugin();

            Send("SerialEvent.OpenRequest", "NULL0");

            Assert.Equal(TestSerialClient.Id, ((SerialClientInvokeData)Sent("SerialEvent.ClientInvoke").Single().Data).ID);
        }

        [Fact]
        public void DeviceListReplyNamesTheAskingClient()
        {
            StartPlugin();
            // Offline mode is switched on so the virtual ports appear in the device list.
            ClickToolButton(Window, "ShowOfflineMode");

            // The data is the asking client's name, which the reply must carry back as ClientID.
            Send("SerialEvent.DeviceListRequest", "chart client");

            DeviceListData reply = (DeviceListData)Sent("SerialEvent.DeviceList").Single().Data;
            Assert.Equal("chart client", reply.ClientID);
            Assert.Contains("NULL0", reply.DeviceList);
        }

        [Fact]
        public void TxOnNull0ComesOutAsRxOnNull1()
        {
            StartPlugin();
            Send("SerialEvent.OpenRequest", "NULL0");

            // The arguments are the sending client, the port written to and the bytes.
            Send("SerialEvent.Tx", new SerialClientEventArgs("some client", "NULL0", new byte[] { 1, 2, 3 }));

            // Single also proves no Rx was raised on NULL0 itself: bytes written to NULL0 come out
            // only as Rx on NULL1.
            SerialPortEventArgs rx = (SerialPortEventArgs)Sent("SerialEvent.Rx").Single().Data;
            Assert.Equal("NULL1", rx.PortName);
            Assert.Equal(new byte[] { 1, 2, 3 }, rx.Data);
        }

        [Fact]
        public void PipeFramesAreRxOnNull0AndTxOnNull0IsFramedOnThePipe()
        {
            StartPlugin();
            // The setting is changed in memory, then UIRefresh is dispatched again, before NULL0
            // is opened.
            PluginSettings.IsNamedPipeOn = true;
            EventManager.DispatchEvent(_host, new NotifyEvent(EventType.UIRefresh));
            Send("SerialEvent.OpenRequest", "NULL0");
            // 300 bytes, more than one byte can count, so the length needs both header bytes; the
            // byte cast wraps 256 to 0.
            byte[] payload = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();

            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", "DevelopPipe", PipeDirection.InOut))
            {
                pipe.Connect(5000);
                // The frame comes in pieces, as a reader may see it.
                pipe.Write(new byte[] { 1, 44 }, 0, 2);
                // After the two-byte length header, high byte first (1 * 256 + 44 = 300), only the
                // first 100 payload bytes go out.
                pipe.Write(payload, 0, 100);
                pipe.Flush();
                // The pause lets the reader see the partial frame before the remaining 200 bytes
                // arrive.
                Thread.Sleep(200);
                pipe.Write(payload, 100, 200);
                pipe.Flush();
                // Pipe data reaches the plug-in asynchronously, so the Rx event is polled for.
                Assert.True(WaitFor(() => Sent("SerialEvent.Rx").Count > 0));
                SerialPortEventArgs rx = (SerialPortEventArgs)Sent("SerialEvent.Rx").Single().Data;
                Assert.Equal("NULL0", rx.PortName);
                Assert.Equal(payload, rx.Data);

                Send("SerialEvent.Tx", new SerialClientEventArgs("some client", "NULL0", new byte[] { 9, 8 }));
                // Read may return fewer bytes than asked, so it loops until all four have arrived.
                byte[] frame = new byte[4];
                for (int n = 0; n < 4;)
                    n += pipe.Read(frame, n, 4 - n);
                // The same framing outbound: length 0 * 256 + 2 = 2, then the two bytes.
                Assert.Equal(new byte[] { 0, 2, 9, 8 }, frame);

                // Reopening the port keeps the one reader, so a frame still arrives whole.
                Send("SerialEvent.ForcedCloseRequest", "NULL0");
                // Port forced closed then reopened before the next frame is written.
                Send("SerialEvent.OpenRequest", "NULL0");
                pipe.Write(new byte[] { 0, 3, 7, 7, 7 }, 0, 5);
                pipe.Flush();
                // Any is used because the earlier 300-byte Rx is still in _events.
                Assert.True(WaitFor(() => Sent("SerialEvent.Rx").Any(e => ((SerialPortEventArgs)e.Data).Data.SequenceEqual(new byte[] { 7, 7, 7 }))));
            }

            // Disposed, the plug-in must not bring the pipe server back.
            StopPlugin();
            // Gives the pipe server time to stop before the connection attempt is expected to
            // fail.
            Thread.Sleep(500);
            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", "DevelopPipe", PipeDirection.InOut))
                Assert.ThrowsAny<Exception>(() => pipe.Connect(500));
        }

        [Fact]
        public void ClosingPortWithOpenClientAsksFirst()
        {
            StartPlugin();
            Send("SerialEvent.OpenRequest", "NULL0");
            // The document added here for NULL0 makes the port count as having an open client; it
            // is removed in finally so later tests do not see it.
            SerialClientManager<TestSerialClient> clients = new SerialClientManager<TestSerialClient>();
            clients.AddClientDocument(new SerialClientDocument<TestSerialClient>("NULL0", new DockContent(), new TestSerialClient()));
            try
            {
                string asked = null;
                // Records the caption of the confirmation box and cancels it.
                OnNextDialog(box => { asked = box.Text; box.DialogResult = DialogResult.Cancel; });
                Send("SerialEvent.CloseRequest", "NULL0");

                Assert.Equal("Close Port", asked);
                // Cancelled, so no Close event was dispatched.
                Assert.Empty(Sent("SerialEvent.Close"));

                // The forced request closes without asking, as the single Close event shows.
                Send("SerialEvent.ForcedCloseRequest", "NULL0");
                Assert.Equal("NULL0", Sent("SerialEvent.Close").Single().Data);
            }
            finally
            {
                clients.RemoveClientDocument("NULL0");
            }
        }

        [Fact]
        public void AutoStartChoiceIsStoredAndApplied()
        {
            StartPlugin();
            SerialClientManager<TestSerialClient>.RegisterClient("Test client", true);
            // Registering with auto-start true stores IsAutoOpen true in the plug-in's client
            // parameters.
            Assert.True(PluginSettings.ClientParameters.Single(p => p.ID == TestSerialClient.Id).IsAutoOpen);

            // The window's auto-start editor: untick the client and press OK.
            OnNextDialog(editor =>
            {
                ObjectListView list = editor.Controls.OfType<ObjectListView>().Single();
                // First row, second column: the auto-start check box of the only registered
                // client.
                ClickCheckBox(list, 0, 1);
                ((Button)editor.AcceptButton).PerformClick();
            });
            // The dialog handler is queued before the click because the editor opens modally.
            ClickToolButton(Window, "AutoStartSetting");
            Assert.False(PluginSettings.ClientParameters.Single(p => p.ID == TestSerialClient.Id).IsAutoOpen);

            // Applied on the next open, and again after a restart, though the client asks for auto-start.
            Send("SerialEvent.OpenRequest", "NULL0");
            // The restart reuses the host and reads the settings file the first instance left.
            StopPlugin();
            StartPlugin();
            SerialClientManager<TestSerialClient>.RegisterClient("Test client", true);
            Send("SerialEvent.OpenRequest", "NULL0");
            // Both opens went through, one before and one after the restart.
            Assert.Equal(2, Sent("SerialEvent.Open").Count);
            // Neither open invoked the client, though it registered with auto-start true both
            // times.
            Assert.Empty(Sent("SerialEvent.ClientInvoke"));
        }

        [Fact]
        public void DeviceListShowsVirtualPortsOnlyOfflineAndItsOpenBoxOpensAndCloses()
        {
            StartPlugin();
            // The host is shown and messages processed so the list has a handle and row bounds,
            // which ClickCheckBox needs.
            _host.Show();
            Application.DoEvents();
            ObjectListView list = Window.Controls.OfType<ObjectListView>().Single();
            // Reads the first column's text of every row currently shown.
            Func<string[]> rows = () => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            Assert.DoesNotContain("NULL0", rows());

            ClickToolButton(Window, "ShowOfflineMode");
            Assert.Contains("NULL1", rows());
            int row = Array.IndexOf(rows(), "NULL0");
            // Column 2 holds the open box; this click opens NULL0.
            ClickCheckBox(list, row, 2);
            Assert.Equal("NULL0", ((SerialPortEventArgs)Sent("SerialEvent.Open").Single().Data).PortName);
            // The open row now shows 115200 in its fourth column.
            Assert.Equal("115200", list.Items[row].SubItems[3].Text);

            // A second click on the open box closes the port.
            ClickCheckBox(list, row, 2);
            Assert.Equal("NULL0", Sent("SerialEvent.Close").Single().Data);

            // Leaving offline mode closes the virtual ports that are open.
            ClickCheckBox(list, row, 2);
            // NULL0 is opened again first, so leaving offline mode has an open virtual port to
            // close.
            ClickToolButton(Window, "ShowOfflineMode");
            // The port closed by leaving offline mode is reported as an Error event, not a Close.
            Assert.Equal("NULL0", Sent("SerialEvent.Error").Single().Data);
            Assert.DoesNotContain("NULL0", rows());
        }
    }
}
