/*
 * Drives the servo panel plug-in end to end on the simulated port NULL0. The test object stands in
 * for the serial manager and carries frames both ways. The plug-in's Tx frames go onto a blocking
 * queue. A background thread hands each frame to the ServoBus and dispatches any reply back as an
 * Rx event. A 50 ms UI timer closes modal dialogs: message boxes are recorded and answered OK, and
 * other dialogs are answered by actions a test registers beforehand. Each test then works the
 * panel through reflection on private fields and pumps the message loop until the simulated servos
 * reach the expected state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using BrightJade.Develop.UI.Controls;
using Jaltavik.Chart;
using JaltaVik.SerialManager;
using JaltaVik.Servo;
using JaltaVik.Servo.Protocol;
using JaltaVik.ServoPanel;
using PluginCore;
using PluginCore.Helpers;
using PluginCore.Managers;
using ServoSimulator;
using Xunit;
using static JaltaVik.Tests.Ui;
using PluginMain = JaltaVik.ServoPanel.PluginMain;

namespace JaltaVik.Tests
{
    /// <summary>
    /// JaltaVik.ServoPanel: the servo panel as its plug-in
    /// opens it on NULL0, against a bus of simulated servos. The test plays the serial manager: it
    /// opens and reopens the port and carries the packets between the plug-in and a ServoBus.
    /// Message boxes are noted and answered OK; the other dialogs are answered by each test.
    /// </summary>
    public class ServoPanelTests : IEventHandler, IDisposable
    {
        private const string Group = "UARTServoParameterLineGraphInternal";
        private static readonly string SettingsFile = Path.Combine(PathHelper.DataDir, "ServoPanelInternal", "Settings.fsdb");
        /// <summary>
        /// Read when the instance is created, before the plug-in can write its settings, so Dispose
        /// can put the file back exactly as it was or delete it.
        /// </summary>
        private readonly byte[] _savedSettings = File.Exists(SettingsFile) ? File.ReadAllBytes(SettingsFile) : null;

        private readonly ServoBus _bus = new ServoBus(new byte[] { 1, 2, 3 }, 5);
        /// <summary>
        /// Frames the plug-in transmits, waiting for the servo thread; CompleteAdding in Dispose is
        /// what lets that thread finish.
        /// </summary>
        private readonly BlockingCollection<byte[]> _wire = new BlockingCollection<byte[]>();
        private readonly List<byte[]> _sent = new List<byte[]>();
        private readonly List<DataEvent> _events = new List<DataEvent>();
        private readonly List<string> _boxes = new List<string>();
        private readonly Dictionary<string, Action<Form>> _answers = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// A Windows Forms timer, so AnswerDialogs runs on the UI thread whenever a test pumps
        /// messages or a modal dialog runs its own loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer _dialogs = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly Host.MainForm _host = new Host.MainForm();
        private readonly PluginMain _plugin = new PluginMain();
        private readonly ServoPanelView _view;
        private readonly Thread _servos;
        /// <summary>
        /// Written by the test thread and read by the servo thread, hence volatile; the bus still
        /// receives each frame while muted, and only the reply is dropped.
        /// </summary>
        private volatile bool _mute;                // the servos do not answer

        public ServoPanelTests()
        {
            // Consumes frames in arrival order; the Rx dispatch happens on this background thread,
            // not on the UI thread.
            _servos = new Thread(() =>
            {
                foreach (byte[] frame in _wire.GetConsumingEnumerable())
                {
                    byte[] reply = _bus.Receive(frame);
                    // An empty reply means the bus had nothing to answer, so no Rx event is
                    // raised.
                    if (reply.Length > 0 && !_mute)
                        Send("SerialEvent.Rx", new SerialPortEventArgs("NULL0", reply));
                }
            }) { IsBackground = true };
            _servos.Start();
            _dialogs.Tick += (s, e) => AnswerDialogs();
            _dialogs.Start();

            // MainForm is assigned before Initialize, and the test registers for Command events
            // before anything is dispatched, so no Tx or reopen request from the plug-in is
            // missed.
            PluginBase.MainForm = _host;
            _plugin.Initialize();
            // Bounds the scan to IDs 0 through 5, which the Scan test checks against the largest
            // ping ID sent.
            ServoPanelView.ScanIDMax = 5;
            EventManager.AddEventHandler(this, EventType.Command);
            EventManager.DispatchEvent(_host, new NotifyEvent(EventType.Initializing));
            // The port is reported open at 115200 before the client is invoked; the scan tests
            // expect that baud in the result message.
            Send("SerialEvent.Open", new SerialPortEventArgs("NULL0", 115200));
            Send("SerialEvent.ClientInvoke", new SerialClientInvokeData("4FA4FA1B-8933-459F-AD8B-40D3F3C4BC9A", "NULL0", "", "NULL0", true, 115200, new List<int> { 9600, 19200, 57600, 115200 }));
            // The plug-in's document manager keeps one document per port name, and the panel under
            // test is the client of the NULL0 one.
            SerialClientDocument<ServoPanelView> document = Field<SerialClientManager<ServoPanelView>>(_plugin, "_panelViewManager").GetDocument("NULL0");
            document.Window.Show();
            _view = document.Client;
        }

        public void Dispose()
        {
            _dialogs.Stop();
            // Recording is stopped and both handlers are removed first, so no new Tx frames reach
            // the wire while it is being closed.
            _view.StopDataRecord();
            EventManager.RemoveEventHandler(this);
            EventManager.RemoveEventHandler(_plugin);
            _wire.CompleteAdding();
            // CompleteAdding ends the consuming loop; the join waits at most 2 s.
            _servos.Join(2000);                         // no reply lands on a disposed panel
            _view.ParentForm.Dispose();
            _host.Dispose();
            if (_savedSettings != null)
                File.WriteAllBytes(SettingsFile, _savedSettings);
            else
                File.Delete(SettingsFile);
        }

        /// <summary>Plays the serial manager: reopens the port when asked, carries the packets to the servos.</summary>
        public void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority)
        {
            // The test registers only for Command events and casts every one to DataEvent. Its own
            // Send calls come back here too, so _events also records the events the test
            // dispatches.
            DataEvent de = (DataEvent)e;
            // Rx events are dispatched from the servo thread, so whatever the plug-in dispatches
            // in response can arrive here on that thread; Events and Sent read these lists under
            // the same locks.
            lock (_events)
                _events.Add(de);
            switch (de.Action)
            {
                case "SerialEvent.ForcedCloseRequest":
                    // A forced close is granted right away by reporting the named port closed.
                    Send("SerialEvent.Close", (string)de.Data);
                    break;
                case "SerialEvent.OpenWithBaudRequest":
                    SerialPortEventArgs open = (SerialPortEventArgs)de.Data;
                    // Reopens at whatever baud the plug-in asks for; the WriteBaud test reads the
                    // last such request.
                    Send("SerialEvent.Open", new SerialPortEventArgs(open.PortName, open.Baud));
                    break;
                case "SerialEvent.Tx":
                    byte[] frame = ((SerialClientEventArgs)de.Data).Data;
                    lock (_sent)
                        _sent.Add(frame);
                    // Recorded before it is queued, so Sent already holds the frame by the time
                    // any reply comes back.
                    _wire.Add(frame);
                    break;
            }
        }

        [Fact]
        public void Scan_FindsTheSimulatedServosAndReadsTheirBasicData()
        {
            ScanAll();

            Assert.Equal(new byte[] { 1, 2, 3 }, Servos.Select(s => s.ID).OrderBy(id => id));
            ServoData servo = Servos.Single(s => s.ID == 2);
            Assert.Equal(_bus.Servos[2].SerialNumber, servo.SerialNumber);
            Assert.Equal(_bus.Servos[2].Model, servo.Model);
            Assert.Equal(_bus.Servos[2].Version, servo.Version);
            Assert.InRange(servo.Voltage, 11000, 12000);
            Assert.Contains("3 servo(s) found at 115200 baud.", _boxes);
            // IDs 0 to ScanIDMax are pinged, none past it.
            Assert.Equal(5, Sent(PacketFlagTx.Ping).Max(f => f[4]));
        }

        [Fact]
        public void WriteID_MovesTheServoToTheNewID_AndRefusesAnIDInUse()
        {
            ScanAll();
            Select(1);
            Answer("WriteIDDialog", dialog => Find<NumericUpDown>(dialog).Value = 7);
            Tool("_btnWriteID").PerformClick();
            Pump(() => Servos.Any(s => s.ID == 7));
            Assert.True(_bus.Servos.ContainsKey(7));
            Assert.False(_bus.Servos.ContainsKey(1));
            // The renamed servo must keep the multi-turn pad it had under ID 1.
            Assert.True(FeatureIndicator.MultiTurnEnabled(7));         // the renamed servo keeps its multi-turn pad

            Select(7);
            Answer("WriteIDDialog", dialog => Find<NumericUpDown>(dialog).Value = 2);
            Tool("_btnWriteID").PerformClick();
            Pump(() => _boxes.Contains("Another servo on the bus already uses this ID."));
            // The refused write leaves the bus unchanged, so IDs 2, 3 and 7 remain.
            Assert.Equal(new byte[] { 2, 3, 7 }, _bus.Servos.Keys.OrderBy(id => id));
        }

        [Fact]
        public void WriteBaud_WritesTheIndexAndRescansAtTheNewBaud()   // the port offers only some bauds
        {
            ScanAll();
            Select(2);
            // Cleared so that the first box to appear afterwards is the result of the rescan that
            // follows the baud write.
            _boxes.Clear();
            Answer("WriteBaudDialog", dialog => Find<ComboBox>(dialog).SelectedIndex = 3);   // 57600
            Tool("_btnWriteBaud").PerformClick();
            Pump(() => _boxes.Count > 0);

            // The servo stores 4 although the combo index chosen was 3, and the port is then
            // reopened at 57600.
            Assert.Equal(4, _bus.Servos[2].User.BaudIndex);
            Assert.Equal(57600, Events("SerialEvent.OpenWithBaudRequest").Select(e => ((SerialPortEventArgs)e.Data).Baud).Last());
            Assert.Contains("3 servo(s) found at", _boxes[0]);
        }

        [Fact]
        public void SetOriginPoint_MakesTheCurrentAngleZero_OrGoesBackToTheFactoryOrigin()
        {
            ScanAll();
            SimServo servo = _bus.Servos[1];
            servo.MoveTo(_bus.Clock(), 300, 0, true);                 // 30.0°
            // Waits on the simulated clock until the 30° move has ended before the origin is set.
            Pump(() => !servo.IsMoving(_bus.Clock()));
            Select(1);

            Answer("SetOringinPointDialog", dialog => { });           // the current position is the default
            Tool("_btnSetOriginPoint").PerformClick();
            Pump(() => _boxes.Contains("The origin point of servo 1 has been set."));
            // After the origin is set at the current angle, the servo reads 0, to three decimal
            // places.
            Assert.Equal(0, servo.Position(_bus.Clock()), 3);

            _boxes.Clear();
            Answer("SetOringinPointDialog", dialog => Find<RadioButton>(dialog, "_rdoReset").Checked = true);
            Tool("_btnSetOriginPoint").PerformClick();
            Pump(() => _boxes.Contains("The origin point of servo 1 has been set."));
            // Resetting to the factory origin makes the same physical angle read 300 again, which
            // is 30.0°.
            Assert.Equal(300, servo.Position(_bus.Clock()), 3);
        }

        [Fact]
        public void Parameters_ReadIntoThePad_ChangedValueIsWrittenAndReadBack()
        {
            ControlMode(1);
            IParameterInputer field = Parameter("OverCurrentTriggerLevel");
            // RemoteValue holds what was read from the servo, so it must match the simulated user
            // parameter before anything is written.
            Assert.Equal(_bus.Servos[1].User.OverCurrentTriggerLevel, field.RemoteValue);

            Find<NumericUpDown>((Control)field).Value = 2000;
            Tool("_btnWriteParameters").PerformClick();
            // Waiting for RemoteValue shows that the panel wrote the value and then read it back.
            Pump(() => field.RemoteValue == 2000);
            Assert.Equal(2000, _bus.Servos[1].User.OverCurrentTriggerLevel);
        }

        [Fact]
        public void ProtectedParameters_ReadIntoThePad_ChangedValueIsWrittenAndReadBack()
        {
            ControlMode(1);
            IParameterInputer field = Parameter("Kp", true);
            Assert.Equal(_bus.Servos[1].Protected.Kp, field.RemoteValue);

            Find<NumericUpDown>((Control)field).Value = 1234;
            Tool("_btnWriteParameters").PerformClick();
            Pump(() => field.RemoteValue == 1234);
            Assert.Equal(1234, _bus.Servos[1].Protected.Kp);
        }

        [Fact]
        public void Project_SavedAndOpened_RestoresThePad()
        {
            string file = Path.Combine(Path.GetTempPath(), "servo-project-" + Guid.NewGuid().ToString("N") + ".xml");
            ControlMode(1);
            Find<NumericUpDown>((Control)Parameter("OverCurrentTriggerLevel")).Value = 2500;
            Find<NumericUpDown>((Control)Parameter("Kp", true)).Value = 4321;
            // Saving writes to ProjectFileName, so the file is set first; it has a unique temp
            // name so that runs cannot collide.
            _view.ProjectFileName = file;
            _view.SaveProject();

            // Both fields are overwritten before the project is opened, so the assertions can only
            // pass if the opened file restores them.
            Find<NumericUpDown>((Control)Parameter("OverCurrentTriggerLevel")).Value = 100;
            Find<NumericUpDown>((Control)Parameter("Kp", true)).Value = 100;
            _view.OpenProject(file);
            File.Delete(file);

            Assert.Equal(2500, Parameter("OverCurrentTriggerLevel").Value);
            Assert.Equal(4321, Parameter("Kp", true).Value);
            Assert.False(_view.IsModified);
        }

        [Fact]
        public void Timeout_WhenNoServoAnswers_TheDialogReportsAnErrorAndThePanelGoesOffline()
        {
            ScanAll();
            Select(1);
            object dialog = Field<object>(_view, "_processDialog");
            // Shortened to 300 ms so the reload gives up quickly; the mute is switched on only
            // after the scan, because the scan needs replies.
            Field<System.Timers.Timer>(dialog, "_dataTimer").Interval = 300;
            _mute = true;

            Click((Button)Control("_btnReload"));               // returns when the dialog is gone
            Pump(() => _boxes.Contains("Scanning Error"));
            Assert.False(((Form)dialog).Visible);
            // A disabled scan button is what the test takes as the panel having gone offline.
            Assert.False(Tool("_btnScanServo").Enabled);
        }

        [Fact]
        public void AngleMode_EachMethodMovesTheServo_AndTheReadBackAngleFollows()
        {
            ControlMode(1);
            Control pad = Page(1);
            // A short interval and a high velocity keep every move in the loop quick.
            Field<NumericUpDown>(pad, "_numInterval").Value = 100;
            Field<NumericUpDown>(pad, "_numTargetVelocity").Value = 6000;
            int[] targets = { 30, -45, 60 };
            string[] methods = { "_rdoByAngle", "_rdoByInterval", "_rdoByVelocity" };
            for (int i = 0; i < 3; i++)
            {
                Field<RadioButton>(pad, methods[i]).Checked = true;
                Field<NumericUpDown>(pad, "_numAngle").Value = targets[i];
                Click(Field<Button>(pad, "_btnSend"));
                // Positions are in tenths of a degree and folded first, so -45 is compared as -450
                // even if the servo reports it in another form.
                Pump(() => Math.Abs(SimServo.Fold(_bus.Servos[1].Position(_bus.Clock())) - targets[i] * 10) < 0.001);
                Page(0);
                Page(1);                                         // opening the page reads the angle
                Pump(() => Field<decimal>(pad, "_angle") == targets[i]);
            }
            // Each method sends its own packet number, and these are expected once each, in the
            // order the loop sends them.
            Assert.Equal(new[] { 8, 11, 12 }, Sent(8, 11, 12).Select(f => (int)f[2]));
        }

        [Fact]
        public void AngleMode_Stop_HaltsTheServoMidway()
        {
            ControlMode(1);
            Control pad = Page(1);
            Field<NumericUpDown>(pad, "_numInterval").Value = 10000;
            Field<NumericUpDown>(pad, "_numAngle").Value = 90;
            Click(Field<Button>(pad, "_btnSend"));
            // After 200 ms of a 10 000 ms move the servo should still be on its way.
            Thread.Sleep(200);
            Click(Field<Button>(pad, "_btnStop"));
            Pump(() => Sent(24).Any() && !_bus.Servos[1].IsMoving(_bus.Clock()));
            // Somewhere short of the 900 target, which is 90.0°, and past 1, so the stop landed
            // mid-move.
            Assert.InRange(_bus.Servos[1].Position(_bus.Clock()), 1, 899);
        }

        [Fact]
        public void AngleMode_RealTime_SendsEveryChange()
        {
            ControlMode(1);
            Control pad = Page(1);
            Field<CheckBox>(pad, "_chkRealTime").Checked = true;
            Field<NumericUpDown>(pad, "_numAngle").Value = 10;
            Field<NumericUpDown>(pad, "_numAngle").Value = 20;
            Field<NumericUpDown>(pad, "_numAngle").Value = 30;
            // With real time on, each value change sends packet 8 at once; the angle sits in
            // tenths at bytes 5–6, low byte first, so 10, 20 and 30 become 100, 200 and 300.
            Assert.Equal(new short[] { 100, 200, 300 }, Sent(8).Select(f => BitConverter.ToInt16(f, 5)));

            Page(0);                                             // leaving the page ends real-time mode
            Assert.False(Field<CheckBox>(pad, "_chkRealTime").Checked);
        }

        [Fact]
        public void MultiTurnMode_MovesOverTurns_ReadsAndResetsTheTurns()
        {
            ControlMode(1);
            Control pad = Page(2);
            Field<NumericUpDown>(pad, "_numInterval").Value = 100;
            Field<NumericUpDown>(pad, "_numAngle").Value = 800;
            Click(Field<Button>(pad, "_btnSend"));
            // 800° is 8000 in tenths on the bus.
            Pump(() => Math.Abs(_bus.Servos[1].Position(_bus.Clock()) - 8000) < 0.001);

            Click(Field<Button>(pad, "_btnReadAngle"));
            Pump(() => Field<float>(pad, "_angle") == 800);
            // 800 = 2 × 360 + 80, so two full turns are reported.
            Assert.Equal(2, Field<int>(pad, "_loops"));

            Click(Field<Button>(pad, "_btnResetLoops"));
            Pump(() => Field<int>(pad, "_loops") == 0);
            Click(Field<Button>(pad, "_btnReadAngle"));
            // With the turns reset, the same position reads only the 80° remainder.
            Pump(() => Field<float>(pad, "_angle") == 80);
        }

        [Fact]
        public void DampingMode_SendsThePower_AndLeavingThePageSendsNoWheelStop()
        {
            ControlMode(1);
            Control pad = Page(3);
            Click(Field<Button>(pad, "_btnSend"));
            byte[] frame = Sent(9).Single();
            // Byte 4 is the servo ID and bytes 5–6 the power; the pad's value of 500 is sent
            // without being set here.
            Assert.Equal(1, frame[4]);
            Assert.Equal(500, BitConverter.ToUInt16(frame, 5));

            Page(0);
            // Packet 7 must never be sent when the damping page is left.
            Assert.Empty(Sent(7));
        }

        [Fact]
        public void Chart_StartSendsSamplesOfThePortsServo_StopEndsThem()
        {
            ScanAll();
            Select(1);
            // A start for another group is ignored even on the right port, and a start for this
            // group on NULL1 is answered with DeviceClosed for that port.
            Send("ChartEvent.Start", new ChartStartUpData { Name = "SomeOtherGroup", PortName = "NULL0", Interval = 20 });
            Send("ChartEvent.Start", new ChartStartUpData { Name = Group, PortName = "NULL1", Interval = 20 });
            Assert.Equal("NULL1", ((ChartCommandHeader)Events("ChartEvent.DeviceClosed").Single().Data).PortName);
            Stopwatch wait = Stopwatch.StartNew();
            // A 200 ms pause gives any wrongly started sampling time to show up as points.
            Pump(() => wait.ElapsedMilliseconds > 200);
            Assert.Empty(Points());

            Send("ChartEvent.Start", new ChartStartUpData { Name = Group, PortName = "NULL0", Interval = 20 });
            // Samples are expected under five distinct point names, all in this chart's group.
            Pump(() => Points().Select(p => p.Point.Name).Distinct().Count() == 5);
            Assert.All(Points(), p => Assert.Equal(Group, p.ChartName));
            Assert.InRange(Points().First(p => p.Point.Name == "Voltage").Point.Y, 11000, 12000);

            Send("ChartEvent.Stop", new ChartStartUpData { Name = Group, PortName = "NULL0" });
            Stopwatch settle = Stopwatch.StartNew();
            // The first 200 ms let samples already in flight land; the count taken after that must
            // not grow over the next 300 ms.
            Pump(() => settle.ElapsedMilliseconds > 200);
            int count = Points().Count;
            settle.Restart();
            Pump(() => settle.ElapsedMilliseconds > 300);
            Assert.Equal(count, Points().Count);
        }

        #region helpers

        private IEnumerable<ServoData> Servos => Field<ServoDataModel>(_view, "_servoDataModel").Objects;

        private void ScanAll()
        {
            _view.Scan();                                       // returns when the ping pass is over
            // The ping pass can finish before the basic data is in. The wait therefore also needs
            // nonzero serial numbers and the basic-data read flag cleared.
            Pump(() => Servos.Count() == 3 && Servos.All(s => s.SerialNumber != 0) && !Field<bool>(_view, "_isBasicDataReading"));
        }

        private void Select(byte id)
        {
            ObjectListView list = (ObjectListView)Control("_servoListView");
            // Selecting the list object is what makes the servo current for the toolbar commands.
            list.SelectedObject = Servos.Single(s => s.ID == id);
        }

        /// <summary>Selects the servo and turns control mode on; the parameters are read into the pad.</summary>
        private void ControlMode(byte id)
        {
            ScanAll();
            Select(id);
            Tool("_btnControlModeSwitch").PerformClick();
            // A remote value in the protected Kp field is taken as the sign that the parameters
            // have arrived.
            Pump(() => Parameter("Kp", true).IsRemoteValueAvailable);
        }

        /// <summary>Opens a tab page as the user would and returns its pad.</summary>
        private Control Page(int index)
        {
            TabControl tabs = (TabControl)Control("_tabControl");
            tabs.SelectedIndex = index;
            // DoEvents lets the tab's selection handlers run, since the page tests depend on what
            // entering and leaving a page does.
            Application.DoEvents();
            // Each tab page holds its pad as its first control.
            return tabs.SelectedTab.Controls[0];
        }

        private IParameterInputer Parameter(string name, bool isInternal = false)
        {
            object pad = Control("_servoParameterPad");
            // The protected parameters and the user parameters are kept in separate dictionaries;
            // an unknown name throws.
            var fields = Field<Dictionary<string, IParameterInputer>>(pad, isInternal ? "_internalParameterFields" : "_parameterFields");
            return fields[name];
        }

        private List<SinglePointData> Points()
        {
            return Events("ChartEvent.SinglePoint").Select(e => (SinglePointData)e.Data).ToList();
        }

        private List<DataEvent> Events(string action)
        {
            lock (_events)
                return _events.Where(e => e.Action == action).ToList();
        }

        private List<byte[]> Sent(params PacketFlagTx[] flags)
        {
            // Lets the enum overload share the filter by converting each flag to its packet
            // number.
            return Sent(flags.Select(f => (int)f).ToArray());
        }

        private List<byte[]> Sent(params int[] flags)
        {
            lock (_sent)
                return _sent.Where(f => f[0] == 0x12 && flags.Contains(f[2])).ToList();
        }

        private Control Control(string name)
        {
            return Field<Control>(_view, name);
        }

        private ToolStripItem Tool(string name)
        {
            return Field<ToolStripItem>(_view, name);
        }

        private static void Click(Button button)
        {
            // Calls the protected OnClick through reflection so the Click handlers run directly.
            // Unlike Button.PerformClick, this does not depend on the button being visible and
            // enabled.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        private void Send(string action, object data)
        {
            // Dispatched as a Command with the test as sender, so HandleEvent sees and records it
            // as well.
            EventManager.DispatchEvent(this, new DataEvent(EventType.Command, action, data));
        }

        /// <summary>The next dialog of this type is answered by act, then OK.</summary>
        private void Answer(string dialogType, Action<Form> act)
        {
            // A later call for the same type replaces an answer that is still pending.
            _answers[dialogType] = act;
        }

        /// <summary>Notes the text of each open message box and answers it OK; answers the other dialogs as asked.</summary>
        private void AnswerDialogs()
        {
            // The list is copied because setting DialogResult closes forms while the loop runs.
            // Only forms still undecided are taken, so the next tick does not count a box twice.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && f.DialogResult == DialogResult.None).ToList())
            {
                string type = form.GetType().Name;
                if (type == "MessageBoxForm")
                {
                    // The box text is read from a private field of the message box form.
                    _boxes.Add(Field<string>(form, "msgbox_text"));
                    form.DialogResult = DialogResult.OK;
                }
                else if (_answers.ContainsKey(type))
                {
                    Action<Form> act = _answers[type];
                    // Removed before acting, so only the next dialog of this type is answered;
                    // dialogs with no pending answer are left open.
                    _answers.Remove(type);
                    act(form);
                    form.DialogResult = DialogResult.OK;
                }
            }
        }

        #endregion
    }
}
