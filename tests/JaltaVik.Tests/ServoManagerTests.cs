/*
 * Tests drive a servo manager view against a simulated robot board and check the projects it saves
 * or the angles the board reports. Views made through View record every outgoing frame and, when a
 * board is set, queue the board's reply. Pump then feeds those replies to the view through
 * ProcessRx and runs the message loop, so an exchange advances only while a test pumps. Answer and
 * nested dialog handlers close the modal dialogs the view opens. Most results are checked by
 * saving the project into a per-test temporary folder and loading it back with XmlFile, or by
 * parsing the board's report with a DataParser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightJade.Xml;
using JaltaVik.Robot;
using JaltaVik.ServoManager;
using PluginCore.Localization;
using ServoSimulator;
using Xunit;
using static JaltaVik.Tests.Ui;

namespace JaltaVik.Tests
{
    // Inside the namespace, so it wins over the namespace JaltaVik.Servo.
    using Servo = JaltaVik.Robot.Servo;

    /// <summary>JaltaVik.ServoManager: the servo manager view with JaltaVik.Robot, on the simulator's robot board.</summary>
    public partial class ServoManagerTests : IDisposable
    {
        /// <summary>
        /// The fixture has two servos (the hip, Stream 1 Order 1 with Adjust 2, and the knee, Order
        /// 2 with Adjust 0) and one position. It also has action 101, macro 202, and a reserved
        /// macro 201 that runs action 101, a Delay command with ID 250 and macro 202 three times.
        /// Its joystick table maps one button's press to 201 and its release to 202.
        /// </summary>
        private const string ProjectXml =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<Project ID=""4242"" Version=""1"" LockScreen=""true"" IsAngleUnitDegree=""true"">
  <Servos>
    <Servo Stream=""1"" Order=""1"" X=""10"" Y=""10"" Caption=""hip"" Adjust=""2"" Skin=""0"" />
    <Servo Stream=""1"" Order=""2"" X=""180"" Y=""10"" Caption=""knee"" Adjust=""0"" Skin=""0"" />
  </Servos>
  <Positions>
    <Position Caption=""#P0001"" GlobalInterval=""500"">
      <Degrees><Degree Stream=""1"" Order=""1"" Degree=""30"" /><Degree Stream=""1"" Order=""2"" Degree=""-45"" /></Degrees>
    </Position>
  </Positions>
  <Actions>
    <Action ID=""101"" Caption=""wave"">
      <Steps><Step Stream=""1"" Order=""1"" Degree=""20"" Interval=""300"" /><Step Stream=""1"" Order=""2"" Degree=""-10"" Interval=""300"" /></Steps>
    </Action>
  </Actions>
  <Marcos>
    <Marco ID=""202"" Caption=""inner"" Reserved=""0"">
      <Commands><Command ID=""101"" Type=""Action"" Ratio=""100"" Loop=""1"" /></Commands>
    </Marco>
    <Marco ID=""201"" Caption=""main"" Reserved=""1"">
      <Commands>
        <Command ID=""101"" Type=""Action"" Ratio=""100"" Loop=""1"" />
        <Command ID=""250"" Type=""Delay"" Ratio=""100"" Loop=""1"" />
        <Command ID=""202"" Type=""Macro"" Ratio=""100"" Loop=""3"" />
      </Commands>
    </Marco>
  </Marcos>
  <JoystickTables>
    <JoystickTable ID=""301"" Caption=""pad"">
      <Buttons><Button ID=""4096"" Caption=""up"" ButtonPress=""201"" ButtonLongPress=""0"" ButtonUp=""202"" Uninterruptible=""1"" /></Buttons>
    </JoystickTable>
  </JoystickTables>
</Project>";

        /// <summary>
        /// A new folder for each test instance, named from a GUID, so saved files of different
        /// tests do not collide; Dispose deletes it with its contents.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "SmvTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every frame any view sends, in send order; tests read request numbers from it with
        /// Number.
        /// </summary>
        private readonly List<byte[]> _sent = new List<byte[]>();
        /// <summary>
        /// Replies waiting for Pump; while a board is set, one reply is queued for each sent frame,
        /// even an empty one.
        /// </summary>
        private readonly Queue<byte[]> _replies = new Queue<byte[]>();
        /// <summary>
        /// Every view made through View, kept so that Dispose can dispose them all.
        /// </summary>
        private readonly List<ServoManagerView> _views = new List<ServoManagerView>();
        /// <summary>
        /// The simulated board; it stays null in tests that set none, and then sent frames get no
        /// reply.
        /// </summary>
        private RobotBoard _board;

        public ServoManagerTests()
        {
            // xUnit builds a new instance for each test, so each test gets its own folder. The
            // locale strings are loaded through reflection on the view's assembly before any view
            // is made.
            Directory.CreateDirectory(_dir);
            // The en_US strings, as PluginMain.InitLocalization loads them.
            typeof(ServoManagerView).Assembly.GetType("JaltaVik.ServoManager.Resources.LocaleHelper")
                .GetMethod("Initialize").Invoke(null, new object[] { LocaleVersion.en_US });
        }

        public void Dispose()
        {
            // The views are disposed before their folder is deleted recursively, along with every
            // project saved into it.
            _views.ForEach(v => v.Dispose());
            Directory.Delete(_dir, true);
        }

        /// <summary>A view on NULL0 whose requests go to the board (when there is one) and come back through ProcessRx.</summary>
        private ServoManagerView View(ServoManagerView view = null)
        {
            // An existing view can be passed in to get the same wiring; otherwise a new view is
            // made on port NULL0.
            view = view ?? new ServoManagerView { PortName = "NULL0" };
            // Reading Handle creates the view's window handle now, before any request or reply.
            IntPtr handle = view.Handle;
            // The reply is queued rather than handed to the view at once, so it is not handled
            // inside the view's own send; Pump delivers it later.
            view.DataSent += (s, e) =>
            {
                _sent.Add(e.Data);
                if (_board != null)
                    _replies.Enqueue(_board.Receive(e.Data));
            };
            _views.Add(view);
            return view;
        }

        /// <summary>Hands the board's replies to the view until the exchange is over (and, given a condition, until it holds; 5 s at most).</summary>
        private void Pump(ServoManagerView view, Func<bool> until = null)
        {
            // The 5 s limit only matters when a condition is given; without one, the outer loop
            // runs a single time.
            DateTime end = DateTime.Now.AddSeconds(5);
            do
            {
                // Count is checked again after each reply, so requests the view sends while
                // handling a reply are answered in the same call and a whole chain of exchanges
                // runs out here.
                while (_replies.Count > 0)
                {
                    byte[] reply = _replies.Dequeue();
                    // Empty replies are dropped instead of being passed to ProcessRx.
                    if (reply.Length > 0)
                        view.ProcessRx(reply);
                    // DoEvents lets timers, dialog closers and the view's posted work run between
                    // replies.
                    Application.DoEvents();
                }
                Application.DoEvents();
            }
            while (until != null && !until() && DateTime.Now < end);
        }

        /// <summary>Answers every modal dialog the view opens with the given result, after filling it in if asked.</summary>
        private static IDisposable Answer(DialogResult result, Action<Form> fill = null)
        {
            // A Windows Forms timer ticks on the UI thread, so it also fires inside a modal
            // dialog's message loop and can close that dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToArray takes a copy because closing forms changes OpenForms during enumeration.
                // Each tick answers every modal form open at that moment, including dialogs opened
                // after the timer started.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    fill?.Invoke(form);
                    // Setting DialogResult on a modal form closes it, and its ShowDialog call
                    // returns that result.
                    form.DialogResult = result;
                }
            };
            timer.Start();
            // Disposing the returned timer stops it, so the using blocks bound which dialogs get
            // answered.
            return timer;
        }

        private static ushort Number(byte[] frame)
        {
            // Bytes 4 and 5 are read little-endian: the bytes 0x34 and then 0x12 give 0x1234.
            // Tests compare this value with request numbers.
            return (ushort)(frame[4] | frame[5] << 8);
        }

        private string Save(ServoManagerView view, string name)
        {
            // SaveProject writes to the view's ProjectFileName, so that is set first; the returned
            // path is read back from the view.
            view.ProjectFileName = Path.Combine(_dir, name);
            view.SaveProject();
            return view.ProjectFileName;
        }

        [Fact]
        public void Project_SavedAndOpened_KeepsServosPositionsActionsMacrosAndTables()
        {
            string first = Path.Combine(_dir, "first.svproj");
            // The fixture is written unchanged, so every value checked below has passed through
            // OpenProject and SaveProject.
            File.WriteAllText(first, ProjectXml);
            ServoManagerView view = View();
            view.OpenProject(first);
            string saved = Save(view, "saved.svproj");

            ServoProject project = XmlFile.Load<ServoProject>(saved);
            Assert.Equal(4242, project.ID);
            Assert.True(project.LockScreen);
            Assert.Equal(new[] { "hip", "knee" }, project.Servos.Select(s => s.Caption).ToArray());
            Assert.Equal(2, project.Servos[0].AdjustDegree);
            Assert.Equal(new short[] { 30, -45 }, project.Positions.Single().Degrees.Select(d => d.Degree).ToArray());
            ServoAction action = project.Actions.Single();
            // Steps[1] is the knee's step, whose interval is 300.
            Assert.Equal(new object[] { 101, "wave", 2, 300 }, new object[] { action.XmlID, action.Caption, action.Steps.Length, action.Steps[1].Interval });
            ServoMacro main = project.Marcos.Single(m => m.Caption == "main");
            Assert.True(main.IsReserved);
            // Each command is listed as type, ID and loop count; the nested macro 202 keeps its
            // Loop of 3.
            Assert.Equal(new[] { "Action 101 1", "Delay 250 1", "Macro 202 3" },
                main.XmlCommands.Select(c => c.CommandType + " " + c.ID + " " + c.LoopTimes).ToArray());
            ButtonMacroMapping button = project.JoystickTables.Single().Buttons.Single();
            // The Uninterruptible value 1 comes back as true; ButtonLongPress is not checked here.
            Assert.Equal(new object[] { "up", 201, 202, true }, new object[] { button.ButtonCaption, button.ButtonPressMacro, button.ButtonUpMacro, button.IsUninterruptible });

            // Opened again and saved again, the file stays the same.
            ServoManagerView again = View();
            again.OpenProject(saved);
            // The full text is compared, so any attribute that the second open drops or changes
            // fails the test.
            Assert.Equal(File.ReadAllText(saved), File.ReadAllText(Save(again, "again.svproj")));
        }

        [Fact]
        public void Position_ConvertedToAction_GivesAnActionOfItsDegreesAndInterval()
        {
            string file = Path.Combine(_dir, "p.svproj");
            File.WriteAllText(file, ProjectXml);
            ServoManagerView view = View();
            view.OpenProject(file);
            // The position is read from the file, not from the view, and handed to the view as the
            // one to convert.
            ServoPosition position = XmlFile.Load<ServoProject>(file).Positions.Single();

            // Every modal dialog the conversion opens is answered OK.
            using (Answer(DialogResult.OK))
                view.ConvertPositionToAction(position);

            // The fixture already holds action 101, so the converted action is the one with
            // another ID.
            ServoAction action = XmlFile.Load<ServoProject>(Save(view, "p2.svproj")).Actions.Single(a => a.XmlID != 101);
            // Each step is printed as Stream.Order, degree and interval: the position's 30 and
            // -45, each with the position's GlobalInterval of 500.
            Assert.Equal(new[] { "1.1 30 500", "1.2 -45 500" },
                action.Steps.Select(s => s.Stream + "." + s.Order + " " + s.Degree + " " + s.Interval).ToArray());
        }

        [Fact]
        public void AddPosition_DifferingBy16Degrees_IsNotTakenForAnExistingOne()
        {
            string file = Path.Combine(_dir, "a.svproj");
            File.WriteAllText(file, ProjectXml);
            ServoManagerView view = View();
            view.OpenProject(file);

            // ID 0x11 is the hip (Stream 1, Order 1), as the read-back 17/20/300 for the hip's
            // step shows. The new 46 is 16 degrees from the stored 30, while the knee's -45
            // matches.
            ServoPosition other = new ServoPosition(new[] { new ServoDegree(0x11, 46), new ServoDegree(0x12, -45) }, "");
            using (Answer(DialogResult.OK))
                view.AddPosition(other);

            ServoPosition[] positions = XmlFile.Load<ServoProject>(Save(view, "a2.svproj")).Positions;
            // Both positions are kept: sorted, their first degrees are 30 and 46.
            Assert.Equal(new short[] { 30, 46 }, positions.Select(p => p.Degrees[0].Degree).OrderBy(d => d).ToArray());
        }

        [Fact]
        public void Scan_AddsTheBoardsServos()
        {
            _board = new RobotBoard(new byte[] { 0x11, 0x12, 0x21 });
            ServoManagerView view = View();
            view.PortOpen();

            view.ScanServos();
            // Without a condition, Pump runs until no reply is left, which covers the whole scan
            // exchange.
            Pump(view);

            Servo[] servos = XmlFile.Load<ServoProject>(Save(view, "scan.svproj")).Servos;
            // The IDs are sorted because the order of the saved servos is not what is checked.
            Assert.Equal(new byte[] { 0x11, 0x12, 0x21 }, servos.Select(s => s.ID).OrderBy(id => id).ToArray());
        }

        [Fact]
        public void Download_ThenReadBackIntoANewProject_GivesTheSameData()
        {
            _board = new RobotBoard(new byte[] { 0x11, 0x12 });
            string file = Path.Combine(_dir, "d.svproj");
            File.WriteAllText(file, ProjectXml);
            ServoManagerView view = View();
            view.PortOpen();
            view.OpenProject(file);
            // This Pump lets any exchange started by opening the project finish before the
            // download.
            Pump(view);
            using (Answer(DialogResult.OK))
            {
                // The Pump stays inside the using block, so dialogs that open while replies arrive
                // are still answered OK.
                view.ExportToBoard();
                Pump(view);
            }

            // A second view, with an empty project, talks to the same board instance, which kept
            // what was downloaded.
            ServoManagerView other = View();
            other.PortOpen();
            using (Answer(DialogResult.OK))
            {
                other.ImportFromBoard();
                Pump(other);
            }

            // Builds comparable lines. Servos and macros are sorted by ID, since the read-back may
            // list them in another order; actions and table buttons keep their saved order. Steps
            // are printed as servo ID, degree and interval.
            Func<ServoProject, string[]> content = p =>
                p.Servos.OrderBy(s => s.ID).Select(s => s.ID + " " + s.Caption + " " + s.AdjustDegree)
                .Concat(p.Actions.Select(a => a.XmlID + " " + a.Caption + ": " + string.Join(" ", a.Steps.Select(s => s.ID + "/" + s.Degree + "/" + s.Interval))))
                .Concat(p.Marcos.OrderBy(m => m.XmlID).Select(m => m.XmlID + " " + m.Caption + ": " + string.Join(" ", m.XmlCommands.Select(c => c.CommandType + "/" + c.ID + "/" + c.LoopTimes))))
                .Concat(p.JoystickTables.SelectMany(t => t.Buttons).Select(b => b.ButtonID + " " + b.ButtonCaption + " " + b.ButtonPressMacro + "/" + b.ButtonLongPressMacro + "/" + b.ButtonUpMacro + "/" + b.Uninterruptible))
                .ToArray();
            string[] readBack = content(XmlFile.Load<ServoProject>(Save(other, "d2.svproj")));
            // 17/20/300 is the hip, 0x11, at 20 with interval 300, and 18/-10/300 is the knee;
            // both match the fixture's step values.
            Assert.Contains("101 wave: 17/20/300 18/-10/300", readBack);
            // The whole read-back must equal what the downloading view saves.
            Assert.Equal(content(XmlFile.Load<ServoProject>(Save(view, "d1.svproj"))), readBack);
        }

        /// <summary>The angles the board's released servos report, by ID.</summary>
        private Dictionary<byte, short> Reported()
        {
            Dictionary<byte, short> degrees = new Dictionary<byte, short>();
            // A fresh parser on each call means no earlier report carries over. A servo reported
            // twice keeps its last angle in the dictionary.
            DataParser parser = new DataParser();
            parser.Mode01Responsed += (s, e) => degrees[e.Data.ServoID] = e.Data.Degree;
            // The dictionary is returned right after AppendData, with the angles the handler
            // gathered.
            parser.AppendData(_board.Report());
            return degrees;
        }

        [Fact]
        public void HoldAllAndReleaseAll_ReachTheBoard()
        {
            _board = new RobotBoard(new byte[] { 0x11, 0x12 });
            ServoManagerView view = View();
            view.PortOpen();
            // The scan runs first, so the view knows the board's servos before holding them.
            view.ScanServos();
            Pump(view);

            // 0xFF stands for all servos here, as the test name and the release below with the
            // same ID show.
            view.HoldOnServo(0xFF);
            Pump(view);
            // No angles come back, because the board reports only released servos.
            Assert.Empty(Reported());

            // Calling SetServoParameter with 0xFF and both flags false releases the servos, after
            // which both IDs report angles.
            view.SetServoParameter(0xFF, false, false);
            Pump(view);
            Assert.Equal(new byte[] { 0x11, 0x12 }, Reported().Keys.OrderBy(id => id).ToArray());
        }

        [Fact]
        public void RunAction_MovesTheBoardsServos()
        {
            double now = 0;
            // The board reads its time from now, so the test moves its clock forward instead of
            // waiting.
            _board = new RobotBoard(new byte[] { 0x11, 0x12 }) { Clock = () => now };
            string file = Path.Combine(_dir, "r.svproj");
            File.WriteAllText(file, ProjectXml);
            ServoManagerView view = View();
            view.PortOpen();
            view.OpenProject(file);
            Pump(view);

            // The action comes from the file: steps of 20 and -10, each with an interval of 300.
            view.RunAction(XmlFile.Load<ServoProject>(file).Actions.Single());
            Pump(view);
            // The clock moves to 1000, past the 300 of each step, before the servos are released
            // and report.
            now = 1000;
            view.SetServoParameter(0xFF, false, false);
            Pump(view);

            // The step angles less the servos' adjustments (hip 2).
            Dictionary<byte, short> degrees = Reported();
            // The hip gives 20 - 2 = 18; the knee gives -10 - 0 = -10.
            Assert.Equal(new short[] { 18, -10 }, new[] { degrees[0x11], degrees[0x12] });
        }

        [Fact]
        public void OpenProject_AfterOtherServosReported_ListsOnlyTheProjectsServos()
        {
            _board = new RobotBoard(new byte[] { 0x21, 0x22 });
            string file = Path.Combine(_dir, "o.svproj");
            File.WriteAllText(file, ProjectXml);
            ServoManagerView view = View();
            view.PortOpen();
            // The board's report of servos 0x21 and 0x22 reaches the view before any project is
            // open.
            view.ProcessRx(_board.Report());

            view.OpenProject(file);
            // Two ticks of the list's 500 ms refresh.
            DateTime end = DateTime.Now.AddMilliseconds(1200);
            // DoEvents in a busy loop lets the list's refresh timer fire.
            while (DateTime.Now < end)
                Application.DoEvents();

            BrightIdeasSoftware.ObjectListView list = Field<BrightIdeasSoftware.ObjectListView>(view, "_servoListView");
            // Only the project's servos, 0x11 and 0x12, are listed; the earlier-reported 0x21 and
            // 0x22 are gone.
            Assert.Equal(new byte[] { 0x11, 0x12 }, list.Objects.Cast<Servo>().Select(s => s.ID).OrderBy(id => id).ToArray());
        }

        [Fact]
        public void Scan_AfterThePortWasClosed_SetsTheTransmissionModeAgain()
        {
            // A board that was reset while the port was closed is back in the old mode.
            _board = new RobotBoard(new byte[] { 0x11 });
            ServoManagerView view = View();
            view.PortOpen();
            view.ScanServos();
            Pump(view);
            view.PortClose();
            // A new RobotBoard starts from its initial state, so the view cannot rely on the mode
            // it set during the first scan.
            _board = new RobotBoard(new byte[] { 0x11 });
            view.PortOpen();
            // Clearing the list leaves only the second scan's frames, so First is that scan's
            // first request.
            _sent.Clear();

            view.ScanServos();
            Pump(view);

            // The second scan must begin with request number 10010, the request the test name
            // takes as setting the mode.
            Assert.Equal(10010, Number(_sent.First()));
        }

        /// <summary>ProjectXml in ADC units (UI counts, ADC - 2048; 19.4 counts a degree): 30° 582, -45° -873, 20° 388, -10° -194.</summary>
        private static readonly string AdcProjectXml = ProjectXml.Replace(@"IsAngleUnitDegree=""true""", @"IsAngleUnitDegree=""false""")
            .Replace(@"Degree=""30""", @"Degree=""582""").Replace(@"Degree=""-45""", @"Degree=""-873""")
            .Replace(@"Degree=""20""", @"Degree=""388""").Replace(@"Degree=""-10""", @"Degree=""-194""");

        private static void Click(ServoManagerView view, string item)
        {
            // Clicks the view's menu item held in the named field, running its Click handlers as a
            // user's click would.
            Field<ToolStripItem>(view, item).PerformClick();
        }

        private ServoManagerView Opened(string xml, string name)
        {
            // The file is written, then opened with the port open, then pumped, so the exchanges
            // started by the open are done before the test acts.
            File.WriteAllText(Path.Combine(_dir, name), xml);
            ServoManagerView view = View();
            view.PortOpen();
            view.OpenProject(Path.Combine(_dir, name));
            Pump(view);
            return view;
        }

        [Fact]
        public void AngleUnit_SwitchedToAdc_ConvertsPositionsAsTheBoardCounts()
        {
            _board = new RobotBoard(new byte[] { 0x11, 0x12 });
            ServoManagerView view = Opened(ProjectXml, "u.svproj");
            // The knee's pad at 2°, 39 counts, which the pad shows snapped to 40.
            Field<ServoCanvas>(view, "_servoCanvas")
                .SetPosition(new ServoPosition(new[] { new ServoDegree(0x12, 2) }));

            // Switching the unit to ADC converts the project's stored values.
            Click(view, "_mnuAngleUnitAdc");
            Pump(view);

            // The board's 0° is ADC 2048 (UI 0), 19.4 counts a degree.
            ServoProject project = XmlFile.Load<ServoProject>(Save(view, "u2.svproj"));
            Assert.False(project.IsAngleUnitDegree);
            // 30 × 19.4 = 582 and -45 × 19.4 = -873, so the knee's pad value at 2° is not written
            // into the stored position.
            Assert.Equal(new short[] { 582, -873 }, project.Positions.Single().Degrees.Select(d => d.Degree).ToArray());
            // The adjustments follow: hip 2° is 39 counts, knee 0 stays 0.
            Assert.Equal(new short[] { 39, 0 }, project.Servos.Select(s => s.AdjustDegree).ToArray());
        }

        [Fact]
        public void Trim_RaisedWhileTheAngleIsAtItsLimit_IsTaken()
        {
            // No board is set, so nothing answers the view's requests.
            ServoManagerView view = Opened(ProjectXml, "t.svproj");
            // Finds the knee's pad by its ID, 0x12.
            Control knee = All(view).Single(c => c.GetType().Name == "ServoPad" && Field<byte>(c, "_id") == 0x12);
            // The angle is set first, so the trim changes while the angle stands at 95.
            Field<NumericUpDown>(knee, "_numAngle").Value = 95;
            Field<NumericUpDown>(knee, "_numberAdjust").Value = 3;

            // Servos[1] is the knee: its trim was 0 in the fixture and must now be 3.
            Assert.Equal(3, XmlFile.Load<ServoProject>(Save(view, "t2.svproj")).Servos[1].AdjustDegree);
        }

        [Fact]
        public void NewProject_SaveAnsweredYesAndItsFileDialogCancelled_KeepsTheProject()
        {
            ServoManagerView view = View();
            // Adding a macro gives NewProject unsaved work to ask about.
            view.AddMacro();
            // Mono's file dialog lists the folder on a thread of its own, which must end before the dialog closes.
            OnNextDialog(box =>
            {
                // Yes asks to save first, which leads to the save file dialog handled below.
                box.DialogResult = DialogResult.Yes;
                OnNextDialog(save =>
                {
                    DateTime listed = DateTime.Now.AddSeconds(1);
                    // With a condition, Pump keeps running the message loop for one second.
                    Pump(view, () => DateTime.Now > listed);
                    // Cancelling the save file dialog drops the save, and NewProject stops there.
                    save.DialogResult = DialogResult.Cancel;
                });
            });

            // False means that no new project was made.
            Assert.False(view.NewProject());
            // The macro added earlier is still present, so the old project was kept.
            Assert.Single(XmlFile.Load<ServoProject>(Save(view, "n.svproj")).Marcos);
        }

        [Fact]
        public void AdcProject_OpenedAndSavedWithNoBoard_KeepsItsUnitAnglesAndTrims()
        {
            // A trim of 58 counts is past the ±10 of degrees.
            ServoManagerView view = Opened(AdcProjectXml.Replace(@"Adjust=""2""", @"Adjust=""58"""), "adc.svproj");

            // No board is set, so the values stay as written: a trim of 58, and positions and
            // steps in counts.
            ServoProject project = XmlFile.Load<ServoProject>(Save(view, "adc2.svproj"));
            Assert.False(project.IsAngleUnitDegree);
            Assert.Equal(new short[] { 58, 0 }, project.Servos.Select(s => s.AdjustDegree).ToArray());
            Assert.Equal(new short[] { 582, -873 }, project.Positions.Single().Degrees.Select(d => d.Degree).ToArray());
            Assert.Equal(new short[] { 388, -194 }, project.Actions.Single().Steps.Select(s => s.Degree).ToArray());
        }

        [Fact]
        public void Download_OfAnAdcProject_SendsAdcCountsAndReadsBackTheSame()
        {
            _board = new RobotBoard(new byte[] { 0x11, 0x12 });
            ServoManagerView view = Opened(AdcProjectXml, "da.svproj");
            using (Answer(DialogResult.OK))
            {
                view.ExportToBoard();
                Pump(view);
            }
            // As ExecuteAction sends them: ADC counts less the servo's adjustment (hip 2).
            byte[] frame = _sent.Single(f => Number(f) == 30030);
            // Exactly one frame carries request 30030; it is parsed back into the AddActionRequest
            // it encodes.
            JaltaVik.Robot.Action sent = BrightJade.PacketConverterEx.GetObject<JaltaVik.Robot.Protocol.New.AddActionRequest>(new BrightJade.ByteBuffer(frame, true), false).Action;
            // For the hip, 2048 + 388 - 2 = 2434; for the knee, 2048 - 194 - 0 = 1854.
            Assert.Equal(new short[] { 2434, 1854 }, sent.ServoList.Select(s => s.Degree).ToArray());

            ServoManagerView other = View();
            other.PortOpen();
            // The reading view switches to ADC before the read-back, so the values arrive in
            // counts.
            Click(other, "_mnuAngleUnitAdc");
            Pump(other);
            using (Answer(DialogResult.OK))
            {
                other.ImportFromBoard();
                Pump(other);
                // The servos read back count in the view's unit too: at 0° (ADC 2048), a position of 0 plus the adjustment (hip 2).
                other.MeasureDegree(true);
                Pump(other);
            }
            ServoProject project = XmlFile.Load<ServoProject>(Save(other, "da2.svproj"));
            // Read back in counts, action 101 keeps its original 388 and -194.
            Assert.Equal(new short[] { 388, -194 }, project.Actions.Single(a => a.XmlID == 101).Steps.Select(s => s.Degree).ToArray());
            // Ordered by ID, the hip comes first: its 2 is the adjustment alone, and the knee
            // reads 0.
            Assert.Equal(new short[] { 2, 0 }, project.Positions.Single().Degrees.OrderBy(d => d.ID).Select(d => d.Degree).ToArray());
        }

        [Fact]
        public void ReadBack_OfATableWithNoMacros_GetsTheTable()
        {
            _board = new RobotBoard(new byte[] { 0x11 });
            // The fixture with macro 201 no longer reserved and the button's press and release
            // macros set to 0, so the table refers to no macro.
            ServoManagerView view = Opened(ProjectXml.Replace(@"Reserved=""1""", @"Reserved=""0""").Replace(@"ButtonPress=""201""", @"ButtonPress=""0""").Replace(@"ButtonUp=""202""", @"ButtonUp=""0"""), "t.svproj");
            using (Answer(DialogResult.OK))
            {
                view.ExportToBoard();
                Pump(view);
            }

            ServoManagerView other = View();
            other.PortOpen();
            using (Answer(DialogResult.OK))
            {
                other.ImportFromBoard();
                Pump(other);
            }
            // The table comes back with its ID and its caption.
            Assert.Equal(new[] { "301 pad" }, XmlFile.Load<ServoProject>(Save(other, "t2.svproj")).JoystickTables.Select(t => t.ID + " " + t.TableCaption).ToArray());
        }

        [Fact]
        public void MeasureWithPosition_AReplyHandledWhileItsDialogIsOpen_OpensNoSecondDialog()
        {
            ServoManagerView view = BoardView(MacroXml);
            view.MeasureDegree(false);              // the real-time measuring, its exchange under way
            // Only the first queued reply is handed over here; the rest stay queued until the
            // dialog is open.
            view.ProcessRx(_replies.Dequeue());
            view.MeasureDegree(true);               // Measure Angles, adding a position

            Form first = null;
            List<Form> others = new List<Form>();
            // Two 50 ms timers tick on the UI thread: one catches the first dialog, and the other
            // closes any later modal form.
            Timer pumpOnce = new Timer { Interval = 50 }, closeOthers = new Timer { Interval = 50 };
            pumpOnce.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                // This handler acts only once; after the first dialog is caught, later ticks
                // return at once.
                if (first != null || form == null)
                    return;
                first = form;
                // Pump runs inside the dialog's message loop, so the remaining replies are handled
                // while the dialog is open.
                Pump(view);                         // the other replies come in while the dialog is open
                first.DialogResult = DialogResult.Cancel;
            };
            closeOthers.Tick += (s, e) =>
            {
                // Once the first dialog is caught, any other modal form is recorded and cancelled,
                // so the test does not hang on it.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && first != null && f != first).ToArray())
                {
                    others.Add(form);
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            pumpOnce.Start();
            closeOthers.Start();
            // Waits, 5 s at most, until the first dialog has been caught and closed.
            Pump(view, () => first != null && !first.Visible);
            // Both timers are disposed so that they stop before the asserts.
            pumpOnce.Dispose();
            closeOthers.Dispose();

            Assert.NotNull(first);
            // The replies handled while the dialog was open must not have opened a second dialog.
            Assert.Empty(others);
        }
    }
}
