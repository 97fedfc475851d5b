/*
 * These tests open projects in a ServoManagerView wired to the simulator's RobotBoard, act through
 * the view's methods, private fields read with Field, and dialogs answered by Answer, then check
 * the frames the board received in _sent or the project saved back to XML. MacroXml is the shared
 * project; BoardView writes it to a unique file and opens it, and Select puts an object into a
 * named list's selection so the view's "selected" commands act on it. Executed extracts the first
 * step angle of each executed action from _sent, so ordering tests compare angle sequences.
 * PluginView instead builds the plug-in in a host and restores its data files through the returned
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using BrightJade.Xml;
using JaltaVik.Robot;
using JaltaVik.SerialManager;
using JaltaVik.ServoManager;
using PluginCore;
using PluginCore.Helpers;
using PluginCore.Managers;
using ServoSimulator;
using Xunit;
using static JaltaVik.Tests.Ui;
using PluginMain = JaltaVik.ServoManager.PluginMain;

namespace JaltaVik.Tests
{
    /// <summary>JaltaVik.ServoManager: macros and their commands, joystick tables, the PS2 button editor and the servo gauge, on the simulator's robot board.</summary>
    public partial class ServoManagerTests
    {
        /// <summary>
        /// Two servos, three actions and six macros: "self" calls itself, "empty" has no commands,
        /// "zero" takes no time, "calls empty" calls "empty", and "slow" has a 300 ms delay between
        /// two actions.
        /// </summary>
        private const string MacroXml =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<Project ID=""77"" Version=""1"" LockScreen=""false"" IsAngleUnitDegree=""true"">
  <Servos>
    <Servo Stream=""1"" Order=""1"" X=""10"" Y=""10"" Caption=""hip"" Adjust=""0"" Skin=""0"" />
    <Servo Stream=""1"" Order=""2"" X=""180"" Y=""10"" Caption=""knee"" Adjust=""0"" Skin=""0"" />
  </Servos>
  <Actions>
    <Action ID=""101"" Caption=""wave""><Steps><Step Stream=""1"" Order=""1"" Degree=""20"" Interval=""100"" /><Step Stream=""1"" Order=""2"" Degree=""-10"" Interval=""100"" /></Steps></Action>
    <Action ID=""102"" Caption=""nod""><Steps><Step Stream=""1"" Order=""1"" Degree=""-30"" Interval=""100"" /><Step Stream=""1"" Order=""2"" Degree=""40"" Interval=""100"" /></Steps></Action>
    <Action ID=""103"" Caption=""snap""><Steps><Step Stream=""1"" Order=""1"" Degree=""5"" Interval=""0"" /><Step Stream=""1"" Order=""2"" Degree=""5"" Interval=""0"" /></Steps></Action>
  </Actions>
  <Marcos>
    <Marco ID=""202"" Caption=""inner"" Reserved=""0""><Commands><Command ID=""102"" Type=""Action"" Ratio=""100"" Loop=""1"" /></Commands></Marco>
    <Marco ID=""203"" Caption=""self"" Reserved=""0""><Commands><Command ID=""101"" Type=""Action"" Ratio=""100"" Loop=""1"" /><Command ID=""203"" Type=""Macro"" Ratio=""100"" Loop=""1"" /><Command ID=""102"" Type=""Action"" Ratio=""100"" Loop=""1"" /></Commands></Marco>
    <Marco ID=""204"" Caption=""empty"" Reserved=""0""><Commands /></Marco>
    <Marco ID=""205"" Caption=""zero"" Reserved=""0""><Commands><Command ID=""0"" Type=""Delay"" Ratio=""100"" Loop=""1"" /><Command ID=""103"" Type=""Action"" Ratio=""100"" Loop=""1"" /></Commands></Marco>
    <Marco ID=""206"" Caption=""calls empty"" Reserved=""0""><Commands><Command ID=""204"" Type=""Macro"" Ratio=""100"" Loop=""1"" /><Command ID=""102"" Type=""Action"" Ratio=""100"" Loop=""1"" /></Commands></Marco>
    <Marco ID=""207"" Caption=""slow"" Reserved=""0""><Commands><Command ID=""101"" Type=""Action"" Ratio=""100"" Loop=""1"" /><Command ID=""300"" Type=""Delay"" Ratio=""100"" Loop=""1"" /><Command ID=""102"" Type=""Action"" Ratio=""100"" Loop=""1"" /></Commands></Marco>
  </Marcos>
</Project>";

        /// <summary>A view on the board (servos 0x11, 0x12) with the project opened.</summary>
        private ServoManagerView BoardView(string xml, ServoManagerView view = null)
        {
            // Created once per test, unless a test set its own board first, as the gauge test does
            // with a controlled clock.
            _board = _board ?? new RobotBoard(new byte[] { 0x11, 0x12 });
            // A new file name each call, so several projects in one test never overwrite each
            // other.
            string file = Path.Combine(_dir, Guid.NewGuid().ToString("N") + ".svproj");
            File.WriteAllText(file, xml);
            view = View(view);
            // The port is opened before the project is loaded.
            view.PortOpen();
            view.OpenProject(file);
            Pump(view);
            return view;
        }

        private static T Select<T>(ServoManagerView view, string list, Func<T, bool> which)
        {
            ObjectListView listView = Field<ObjectListView>(view, list);
            // Mono's list keeps no selection before its handle exists (a page not shown yet).
            IntPtr handle = listView.Handle;
            // Single throws unless exactly one object in the list matches.
            T item = listView.Objects.Cast<T>().Single(which);
            listView.SelectedObject = item;
            return item;
        }

        /// <summary>The first step angle of each action the board was told to execute.</summary>
        private short[] Executed()
        {
            // Bytes 10 and 11 are read little-endian as a signed angle; 0xE2, 0xFF gives 0xFFE2 =
            // -30.
            return _sent.Where(f => Number(f) == 20050).Select(f => (short)(f[10] | f[11] << 8)).ToArray();
        }

        private void RunToEnd(ServoManagerView view, ServoMacro macro)
        {
            view.RunMacro(macro);
            // A run is over when the Run button is enabled again; the assert then gives a clear
            // message if Pump stopped waiting first.
            Pump(view, () => Field<ToolStripButton>(view, "_btnRunMacro").Enabled);
            Assert.True(Field<ToolStripButton>(view, "_btnRunMacro").Enabled, "the macro run has not ended");
        }

        [Fact]
        public void Macro_OfActionDelayAndSubMacroCommands_RunsInOrderAndEnds()
        {
            // The macros section is cut out so the project has none, and this test builds its own.
            ServoManagerView view = BoardView(MacroXml.Substring(0, MacroXml.IndexOf("  <Marcos>")) + "</Project>");
            view.AddMacro();
            // A newly added macro is the only one without commands.
            ServoMacro inner = Select<ServoMacro>(view, "_macroListView", m => m.Count == 0);
            using (Answer(DialogResult.OK, f => Find<ObjectListView>(f).SelectedObject = Find<ObjectListView>(f).Objects.Cast<ICommand>().Single(a => a.Caption == "nod")))
                view.AddActionCommand();
            view.AddMacro();
            ServoMacro main = Select<ServoMacro>(view, "_macroListView", m => m.Count == 0);
            using (Answer(DialogResult.OK, f => Find<ObjectListView>(f).SelectedObject = Find<ObjectListView>(f).Objects.Cast<ICommand>().Single(a => a.Caption == "wave")))
                view.AddActionCommand();
            // The delay command's interval is set to 200.
            using (Answer(DialogResult.OK, f => Find<NumericUpDown>(f).Value = 200))
                view.AddIntervalCommand(ServoCommandType.Delay);
            // The sub-macro command names "inner", and the numeric value 2 gives its loop count.
            using (Answer(DialogResult.OK, f => { Find<ObjectListView>(f).SelectedObject = inner; Find<NumericUpDown>(f).Value = 2; }))
                Field<ToolStripMenuItem>(view, "_mnuAddMacroCommand").PerformClick();

            // Frames sent while setting up are dropped so Executed sees only this run.
            _sent.Clear();
            DateTime start = DateTime.Now;
            RunToEnd(view, main);

            // wave, 200 ms delay, nod twice (the sub-macro's loops), each action 100 ms.
            Assert.Equal(new short[] { 20, -30, -30 }, Executed());
            // 100 + 200 + 100 + 100 = 500 ms of steps and delay; the lower bound of 480 leaves
            // room for timer slack.
            Assert.InRange((DateTime.Now - start).TotalMilliseconds, 480, 5000);
        }

        [Fact]
        public void Macro_PausedResumesWhereItStood_StoppedStartsAgain()
        {
            ServoManagerView view = BoardView(MacroXml);
            ServoMacro slow = Select<ServoMacro>(view, "_macroListView", m => m.Caption == "slow");
            _sent.Clear();
            view.RunSelectedMacro();
            // Waits until "wave" has executed, so the pause lands inside the 300 ms delay.
            Pump(view, () => Executed().Length == 1);
            Field<ToolStripButton>(view, "_btnPauseMacro").PerformClick();
            // Waits 700 ms, longer than the delay's rest, to show the paused run does not
            // continue.
            DateTime later = DateTime.Now.AddMilliseconds(700);
            Pump(view, () => DateTime.Now > later);
            Assert.Equal(new short[] { 20 }, Executed());

            // Resumed: the delay's rest and nod, not wave again.
            RunToEnd(view, slow);
            // Only "nod" was added after resuming.
            Assert.Equal(new short[] { 20, -30 }, Executed());

            // Paused, stopped, then another macro is run: that one, from its start.
            view.RunSelectedMacro();
            // The third angle is "wave" again: the stopped run is started from its beginning.
            Pump(view, () => Executed().Length == 3);
            Field<ToolStripButton>(view, "_btnPauseMacro").PerformClick();
            Field<ToolStripButton>(view, "_btnStopMacro").PerformClick();
            _sent.Clear();
            RunToEnd(view, Select<ServoMacro>(view, "_macroListView", m => m.Caption == "inner"));
            // Only "inner"'s single action ran after the stop, not the rest of "slow".
            Assert.Equal(new short[] { -30 }, Executed());
        }

        [Theory]
        [InlineData("self", -30)]           // calls itself
        [InlineData("zero", 5)]             // a delay and an action of 0 ms
        [InlineData("calls empty", -30)]    // a sub-macro without commands
        public void Macro_ThatCallsItselfOrTakesNoTime_StillRunsToItsEnd(string caption, short last)
        {
            ServoManagerView view = BoardView(MacroXml);
            _sent.Clear();
            RunToEnd(view, Select<ServoMacro>(view, "_macroListView", m => m.Caption == caption));
            // Each macro must still reach its final action, whose angle is the last executed.
            Assert.Equal(last, Executed().Last());
        }

        [Fact]
        public void Commands_MovedUpAndDown_KeepTheirNewOrder()
        {
            ServoManagerView view = BoardView(MacroXml);
            Select<ServoMacro>(view, "_macroListView", m => m.Caption == "slow");
            Select<ICommand>(view, "_commandListView", c => c.CommandType == ServoCommandType.Delay);
            // "slow" starts as wave, delay, nod; up makes delay, wave, nod, the first down
            // restores it, and the second gives wave, nod, delay.
            view.AscendSelectedCommand();
            view.DescendSelectedCommand();
            view.DescendSelectedCommand();

            // Saved and reloaded so the stored order is checked, not only the one on screen.
            ServoMacro slow = XmlFile.Load<ServoProject>(Save(view, "m.svproj")).Marcos.Single(m => m.Caption == "slow");
            Assert.Equal(new[] { "Action 101", "Action 102", "Delay 300" }, slow.XmlCommands.Select(c => c.CommandType + " " + c.ID).ToArray());
            // The list's captions must show the same new order.
            Assert.Equal(new[] { "wave", "nod", "Delay 300 ms" },
                Field<ObjectListView>(view, "_commandListView").Objects.Cast<ICommand>().Select(c => c.Caption).ToArray());
        }

        [Fact]
        public void RemovedActionAndMacro_LeaveNoCommandsBehind()
        {
            ServoManagerView view = BoardView(MacroXml);
            Select<ServoMacro>(view, "_macroListView", m => m.Caption == "slow");
            Select<ServoAction>(view, "_actionListView", a => a.Caption == "wave");
            using (Answer(DialogResult.OK))
                view.RemoveSelectedAction();
            Assert.DoesNotContain("wave", Field<ObjectListView>(view, "_commandListView").Objects.Cast<ICommand>().Select(c => c.Caption));

            Select<ServoMacro>(view, "_macroListView", m => m.Caption == "empty");
            // Removing "empty" also removes the command in "calls empty" that called it.
            using (Answer(DialogResult.OK))
                view.RemoveSelectedMacros();

            ServoMacro[] macros = XmlFile.Load<ServoProject>(Save(view, "r.svproj")).Marcos;
            Assert.Equal(new[] { "Action 102" }, macros.Single(m => m.Caption == "calls empty").XmlCommands.Select(c => c.CommandType + " " + c.ID).ToArray());
            Assert.Equal(new[] { "Delay 300", "Action 102" }, macros.Single(m => m.Caption == "slow").XmlCommands.Select(c => c.CommandType + " " + c.ID).ToArray());
        }

        [Fact]
        public void OpenProject_WithACommandOfAMissingAction_DropsIt()
        {
            // Adds a command for action 999, which the project does not have, before "inner"'s
            // command for 102.
            ServoManagerView view = BoardView(MacroXml.Replace("<Command ID=\"102\" Type=\"Action\" Ratio=\"100\" Loop=\"1\" /></Commands></Marco>\n    <Marco ID=\"203\"",
                "<Command ID=\"999\" Type=\"Action\" Ratio=\"100\" Loop=\"1\" /><Command ID=\"102\" Type=\"Action\" Ratio=\"100\" Loop=\"1\" /></Commands></Marco>\n    <Marco ID=\"203\""));

            ServoMacro inner = XmlFile.Load<ServoProject>(Save(view, "x.svproj")).Marcos.Single(m => m.Caption == "inner");
            // Only the command of an existing action survives loading.
            Assert.Equal(new[] { 102 }, inner.XmlCommands.Select(c => c.ID).ToArray());
        }

        [Fact]
        public void JoystickTable_ButtonsAndTheirMacros_AreDownloadedAndReadBack()
        {
            ServoManagerView view = BoardView(MacroXml);
            JoystickTempleteLib lib = new JoystickTempleteLib();
            // The default template gives the new table its buttons.
            lib.LoadDefaultTemplete();
            view.UpdateJoystickTempleteLib(lib);
            view.AddJoystickTable();
            JoystickTable table = Select<JoystickTable>(view, "_joystickTableListView", t => true);
            // "Select" and "Start" are removed, then "Start" is added again, which puts it last.
            foreach (string caption in new[] { "Select", "Start" })
            {
                Select<ButtonMacroMapping>(view, "_buttonListView", b => b.ButtonCaption == caption);
                Field<ToolStripButton>(view, "_btnRemovePS2Button").PerformClick();
            }
            using (Answer(DialogResult.OK, f => ((CheckBox)f.Controls.Find("_chkStart", true).Single()).Checked = true))
                Field<ToolStripButton>(view, "_btnAddPS2Button").PerformClick();
            // Press, long press and up of ↑ mapped in the cell editor.
            ObjectListView buttons = Field<ObjectListView>(view, "_buttonListView");
            Assert.Equal(table.Buttons, buttons.Objects.Cast<ButtonMacroMapping>());
            foreach (var edit in new[] { Tuple.Create("_btnEditButtonPressMacro", "inner"), Tuple.Create("_btnEditButtonLongPressMacro", "slow"), Tuple.Create("_btnEditButtonUpMacro", "zero") })
            {
                buttons.SelectedObject = null;
                Select<ButtonMacroMapping>(view, "_buttonListView", b => b.ButtonCaption == "↑");
                // The edit button opens a combo box in the cell; the chosen macro caption is
                // committed through the private FinishCellEdit.
                Field<ToolStripButton>(view, edit.Item1).PerformClick();
                Find<ComboBox>(buttons).SelectedItem = edit.Item2;
                typeof(ObjectListView).GetMethod("FinishCellEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(buttons, new object[] { true });
            }
            using (Answer(DialogResult.OK))
            {
                // The confirmation dialog is accepted, and Pump lets the download to the board
                // finish.
                view.ExportToBoard();
                Pump(view);
            }

            // A separate view reads the tables back from the board, so only data sent to the board
            // is compared.
            ServoManagerView other = View();
            using (Answer(DialogResult.OK))
            {
                other.ImportFromBoard();
                Pump(other);
            }
            ButtonMacroMapping[] readBack = XmlFile.Load<ServoProject>(Save(other, "j.svproj")).JoystickTables.Single().Buttons;
            // 15 buttons after one removal and one addition.
            Assert.Equal(15, readBack.Length);
            Assert.Equal("Start", readBack.Last().ButtonCaption);
            ButtonMacroMapping up = readBack.Single(b => b.ButtonCaption == "↑");
            // The macro IDs of "inner", "slow" and "zero" in MacroXml.
            Assert.Equal(new[] { 202, 207, 205 }, new[] { up.ButtonPressMacro, up.ButtonLongPressMacro, up.ButtonUpMacro });
        }

        [Fact]
        public void Download_WithAReservedMacroOfNoCommandsOrCallingItself_ReachesTheBoard()
        {
            // Each command with Loop="3" in ProjectXml gets a following command calling macro 201.
            ServoManagerView view = BoardView(ProjectXml.Replace(@"Loop=""3"" />", @"Loop=""3"" /><Command ID=""201"" Type=""Macro"" Ratio=""100"" Loop=""1"" />"));
            view.AddMacro();
            // The newly added macro has no commands and is marked reserved.
            Select<ServoMacro>(view, "_macroListView", m => m.Commands == null).IsReserved = true;
            Select<JoystickTable>(view, "_joystickTableListView", t => true);
            using (Answer(DialogResult.OK))
            {
                view.ExportToBoard();
                Pump(view);
            }
            // The new macro with the project's two, then the project ID that ends the download.
            Assert.Equal(3, _sent.Count(f => Number(f) == 30070));
            // At least one frame with number 30120 must also have been sent.
            Assert.Contains(_sent, f => Number(f) == 30120);
        }

        /// <summary>The plug-in in a host with the default template library, and the view it opens for NULL0 (wired to the board like View()); its data files are put back afterwards.</summary>
        private ServoManagerView PluginView(out PluginMain plugin, out System.Action restore)
        {
            string folder = Path.Combine(PathHelper.DataDir, "ServoManager");
            Directory.CreateDirectory(folder);
            string[] files = { Path.Combine(folder, "JoystickTempleteLib.xml"), Path.Combine(folder, "Settings.fsdb") };
            // Saved before anything runs so restore can put each file back or delete it.
            byte[][] saved = files.Select(f => File.Exists(f) ? File.ReadAllBytes(f) : null).ToArray();
            // Deleting the library makes the plug-in use its default template library.
            File.Delete(files[0]);      // the default template library
            Host.MainForm host = new Host.MainForm();
            PluginBase.MainForm = host;
            PluginMain main = plugin = new PluginMain();
            plugin.Initialize();
            // Handled directly rather than dispatched, so only this plug-in receives the
            // ClientInvoke for NULL0 at 115200 baud.
            plugin.HandleEvent(host, new DataEvent(EventType.Command, "SerialEvent.ClientInvoke",
                new SerialClientInvokeData("2FCD0028-D063-46E1-BEB5-0306F7A24480", "NULL0", "", "NULL0", true, 115200, new List<int> { 115200 })), HandlingPriority.Normal);
            Application.DoEvents();
            // The document the plug-in opened for NULL0, read from its private manager field.
            SerialClientDocument<ServoManagerView> document = Field<SerialClientManager<ServoManagerView>>(plugin, "_servoListViewManager").GetDocument("NULL0");
            ServoManagerView view = document.Client;
            _views.Add(view);
            restore = () =>
            {
                // Removed first so the closing windows produce no events for this plug-in.
                EventManager.RemoveEventHandler(main);
                // Closing the document tells the serial manager's client count that NULL0 has no open service.
                document.Window.Dispose();
                host.Dispose();
                // Each data file is put back as saved, or deleted if none existed before.
                for (int i = 0; i < files.Length; i++)
                {
                    if (saved[i] != null)
                        File.WriteAllBytes(files[i], saved[i]);
                    else
                        File.Delete(files[i]);
                }
            };
            return view;
        }

        [Fact]
        public void PS2ButtonEditor_SavedLibrary_IsWhatANewTableGets()
        {
            ServoManagerView view = PluginView(out PluginMain plugin, out System.Action restore);
            try
            {
                using (Answer(DialogResult.OK, f =>
                {
                    ObjectListView list = (ObjectListView)f.Controls.Find("_buttonListView", true).Single();
                    // SingleOrDefault leaves nothing selected if "Select" is absent.
                    list.SelectedObject = list.Objects.Cast<ButtonBrief>().SingleOrDefault(b => b.ButtonCaption == "Select");
                    ((Button)f.Controls.Find("_btnRemoveButton", true).Single()).PerformClick();
                }))
                    plugin.ShowPS2ButtonEditor(null, EventArgs.Empty);

                // A table added after saving takes its buttons from the saved library.
                view.AddJoystickTable();
                JoystickTable table = Field<ObjectListView>(view, "_joystickTableListView").Objects.Cast<JoystickTable>().Single();
                JoystickTemplete saved = XmlFile.Load<JoystickTempleteLib>(Path.Combine(PathHelper.DataDir, "ServoManager", "JoystickTempleteLib.xml")).Templetes.Single();
                // 15 buttons remain, in the saved order and without "Select".
                Assert.Equal(15, table.Buttons.Length);
                Assert.Equal(saved.Buttons.Select(b => b.ButtonCaption), table.Buttons.Select(b => b.ButtonCaption));
                Assert.DoesNotContain("Select", table.Buttons.Select(b => b.ButtonCaption));
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void Gauge_ShowsTheAngleOfTheSelectedServo()
        {
            double now = 0;
            // The board's clock reads now, so the test decides how much time has passed.
            _board = new RobotBoard(new byte[] { 0x11, 0x12 }) { Clock = () => now };
            ServoManagerView view = PluginView(out PluginMain plugin, out System.Action restore);
            try
            {
                // The plug-in's own view gets the project, so the gauge belongs to the plug-in's
                // ServoWindow.
                BoardView(MacroXml, view);
                view.RunAction(Select<ServoAction>(view, "_actionListView", a => a.Caption == "wave"));
                // The clock moves 1000 ms on, past wave's 100 ms steps, before the scan reads the
                // angles.
                now = 1000;
                view.ScanServos();
                Pump(view);

                AGauge gauge = Field<AGauge>(Field<ServoWindow>(plugin, "_servoWindow"), "_servoGauge");
                Select<JaltaVik.Robot.Servo>(view, "_servoListView", s => s.ID == 0x12);
                // Wave's Order 2 step is -10 and its Order 1 step is 20, shown here for 0x12 and
                // 0x11.
                Assert.Equal(-10f, gauge.Value);
                Select<JaltaVik.Robot.Servo>(view, "_servoListView", s => s.ID == 0x11);
                Assert.Equal(20f, gauge.Value);
            }
            finally
            {
                restore();
            }
        }
    }
}
