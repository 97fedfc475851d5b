/*
 * Tests the robot library's packet layer and models. ServoController frames requests and emits
 * them through DataSent, DataParser turns byte streams into one typed event per recognized reply,
 * and the model classes keep keys, captions and order. A new-protocol frame as checked here has
 * four check-code bytes, a little-endian packet number at offset 4, the body length at offset 6,
 * the body, and a last byte holding the byte sum of all before it. Capture and Reply follow that
 * layout, so requests can be checked byte by byte and fed back as board replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrightJade;
using JaltaVik.Robot;
using JaltaVik.Robot.Protocol;
using JaltaVik.Robot.Protocol.New;
using ServoSimulator;
using Xunit;

namespace JaltaVik.Tests
{
    // Inside the namespace, so it wins over System.Action.
    using Action = JaltaVik.Robot.Action;

    /// <summary>JaltaVik.Robot: board protocol, parser, models.</summary>
    public class RobotLibraryTests
    {
        private static List<byte[]> Capture(ServoController controller)
        {
            // Subscribe before any call, so every packet sent afterwards is recorded in order.
            List<byte[]> sent = new List<byte[]>();
            controller.DataSent += (s, e) => sent.Add(e.Data);
            return sent;
        }

        /// <summary>Frames a board reply the way ServoController frames a request.</summary>
        private static byte[] Reply(Header packet)
        {
            // The body length at offsets 6–7 is the total minus 8 header bytes and 1 checksum
            // byte; a 10-byte frame gets length 1.
            byte[] bytes = PacketConverterEx.GetBytes(packet);
            bytes[6] = (byte)(bytes.Length - 9);
            bytes[7] = (byte)((bytes.Length - 9) >> 8);
            // Run after the length bytes are written, since they count toward the sum in the final
            // byte.
            bytes.AppendCheckSum();
            return bytes;
        }

        private static Action SampleAction()
        {
            // Two servo steps of 5 bytes each plus caption "wave"; 0x01020304 shows up clearly at
            // body offset 8 when read back.
            return new Action
            {
                ActionID = 0x01020304,
                StepCount = 2,
                ServoList = new[]
                {
                    new ServoBrief { ServoID = 0x11, Degree = -450, Interval = 50 },
                    new ServoBrief { ServoID = 0x12, Degree = 900, Interval = 100 },
                },
                ActionCaption = "wave",
            };
        }

        [Fact]
        public void ServoController_FramesNewProtocolPackets()
        {
            ServoController controller = new ServoController();
            List<byte[]> sent = Capture(controller);

            controller.QueryServo(5);
            int size = controller.AddAction(SampleAction());

            // CheckCode 0x1D054C13, number 20020, length 1, servo 5, checksum.
            byte[] query = sent[0];
            // The check code and the little-endian values: 0x4E34 is 20020, then length 1 and
            // servo 5.
            Assert.Equal(new byte[] { 0x13, 0x4C, 0x05, 0x1D, 0x34, 0x4E, 0x01, 0x00, 0x05 }, query.Take(9).ToArray());
            Assert.Equal(10, query.Length);
            Assert.Equal((byte)query.Take(9).Sum(b => b), query[9]);

            // Action: id 4 + count 2 + 2 steps of 5 + caption 16 = 32 body bytes.
            byte[] add = sent[1];
            Assert.Equal(size, add.Length);
            // 8 header bytes + 32 body bytes + 1 checksum byte = 41.
            Assert.Equal(41, add.Length);
            Assert.Equal(30030, BitConverter.ToUInt16(add, 4));
            Assert.Equal(32, BitConverter.ToUInt16(add, 6));
            Assert.Equal(0x01020304, BitConverter.ToInt32(add, 8));
            Assert.Equal((byte)add.Take(40).Sum(b => b), add[40]);

            // Sizing without sending.
            Assert.Equal(41, controller.AddAction(SampleAction(), false));
            Assert.Equal(2, sent.Count);
        }

        [Fact]
        public void DataParser_RaisesTheMatchingResponseEvents()
        {
            ServoController controller = new ServoController();
            List<byte[]> sent = Capture(controller);
            controller.AddAction(SampleAction());
            // The board answers a query with the action as it was stored: the same body under 30021.
            byte[] stored = sent[0];
            // The packet number's low and high bytes are rewritten, then the checksum is redone,
            // since changing bytes breaks the old sum.
            stored[4] = 30021 & 0xFF;
            stored[5] = 30021 >> 8;
            stored.AppendCheckSum();
            byte[] ack = Reply(new AddActionResponse { Result = 1 });

            DataParser parser = new DataParser();
            List<object> events = new List<object>();
            parser.QueryActionResponsed += (s, e) => events.Add(e.Data);
            parser.AddActionResponsed += (s, e) => events.Add(e.Data);
            // Both frames in one buffer: two events in stream order, the query reply first.
            parser.AppendData(stored.Concat(ack).ToArray());

            Assert.Equal(2, events.Count);
            Action action = ((QueryActionResponse)events[0]).Action;
            Assert.Equal(0x01020304, action.ActionID);
            Assert.Equal("wave", action.ActionCaption);
            Assert.Equal(new short[] { -450, 900 }, action.ServoList.Select(s => s.Degree).ToArray());
            Assert.Equal(1, ((AddActionResponse)events[1]).Result);
        }

        [Fact]
        public void DataParser_ReadsOldProtocolServoReport()
        {
            // 0xFA 0xAF, servo 0x21, degree 300, current 12, temperature 1900, timer 7, checksum.
            byte[] report = { 0xFA, 0xAF, 0x21, 0x2C, 0x01, 0x0C, 0x00, 0x6C, 0x07, 0x07, 0x00, 0x00 };
            Mode01Response response = null;
            DataParser parser = new DataParser();
            parser.Mode01Responsed += (s, e) => response = e.Data;

            // Values are little-endian pairs: 0x2C,0x01 = 300 and 0x6C,0x07 = 1900.
            parser.AppendData(report);

            Assert.NotNull(response);
            Assert.Equal(0x21, response.ServoID);
            Assert.Equal(300, response.Degree);
            Assert.Equal(12, response.CurrentADC);
            Assert.Equal(1900, response.TemperatureADC);
            Assert.Equal(7, response.Timer);
        }

        [Fact]
        public void DataParser_JoinsSplitFrameAndSkipsUnknownCommand()
        {
            // PacketNumber 12345 replaces the add-action number, giving a frame the parser must
            // skip without raising AddActionResponsed.
            byte[] unknown = Reply(new AddActionResponse { PacketNumber = 12345, Result = 9 });
            byte[] list = Reply(new QueryServoListResponse { ServoCount = 3, ServoIDList = new byte[] { 0x11, 0x12, 0x21 } });
            byte[] stream = unknown.Concat(list).ToArray();

            DataParser parser = new DataParser();
            List<QueryServoListResponse> lists = new List<QueryServoListResponse>();
            int others = 0;
            parser.QueryServoListResponsed += (s, e) => lists.Add(e.Data);
            parser.AddActionResponsed += (s, e) => others++;

            // The cut falls 7 bytes into the second frame, inside its header, so the parser has to
            // keep the partial frame until the rest arrives.
            parser.AppendData(stream.Take(unknown.Length + 7).ToArray());
            Assert.Empty(lists);
            parser.AppendData(stream.Skip(unknown.Length + 7).ToArray());

            Assert.Equal(0, others);
            Assert.Single(lists);
            Assert.Equal(new byte[] { 0x11, 0x12, 0x21 }, lists[0].ServoIDList);
        }

        [Fact]
        public void DataParser_StepsOverOldProtocolFrames()
        {
            // A Mode04 request and a Mode04 reply, which the parser does not decode, before each reply.
            byte[] old = { 0x3B, 0x2C, 0x04, 0x01, 0x11, 0xA5, 0xC4, 0xD3, 0x04, 0x11, 0x00, 0x00, 0x00, 0x00 };
            RobotBoard board = new RobotBoard(new byte[0]);
            ServoController controller = new ServoController();
            DataParser parser = new DataParser();
            int projectID = 0;
            parser.QueryProjectIDResponsed += (s, e) => projectID = e.Data.ProjectID;
            // Each request goes through the simulated board, and its reply is fed to the parser
            // behind old-protocol bytes it has to step over.
            controller.DataSent += (s, e) => parser.AppendData(old.Concat(board.Receive(e.Data)).ToArray());

            // Order matters: set the mode, write 77, then query; the query reply reports the value
            // written.
            controller.TransmissionModeSetting(true);
            controller.WriteProjectID(77);
            controller.QueryProjectID();

            Assert.Equal(77, projectID);
        }

        [Fact]
        public void JoystickTable_New_TakesAndDropsButtons()
        {
            JoystickTable table = new JoystickTable();
            // ButtonID is a uint, so the PS2Buttons value is cast.
            ButtonMacroMapping button = new ButtonMacroMapping { ButtonID = (uint)PS2Buttons.Circle };

            table.AddButton(button);
            Assert.True(table.ButtonExist(PS2Buttons.Circle));
            Assert.Equal(1, table.ButtonCount);
            table.RemoveButton(button);
            Assert.Equal(0, table.ButtonCount);
        }

        [Fact]
        public void MacroController_RaisedDepthLimit_HoldsForTheInnerMacros()
        {
            // a calls b, b calls c, c calls d, and d holds the only action: with a limit of 2 it runs at depth 3.
            ServoAction action = new ServoAction { Caption = "wave", Steps = new ServoStep[0] };
            // Each MacroOf wraps the previous item, so a → b → c → d, with the action three levels
            // below a.
            ServoMacro d = MacroOf(action), c = MacroOf(d), b = MacroOf(c), a = MacroOf(b);
            List<ServoAction> sent = new List<ServoAction>();
            bool ended = false;
            MacroController controller = new MacroController { MaxMacroDepth = 2 };
            // Only non-null actions are recorded, so sent holds exactly the actions actually sent.
            controller.ActionSent += (s, e) => { if (e.Action != null) sent.Add(e.Action); };
            controller.MacroEnd += (s, e) => ended = true;

            // All four macros are loaded with a as the entry; the checks right after Start expect
            // the run to end within that call.
            controller.Load(new[] { a, b, c, d }, a);
            controller.Start();

            Assert.True(ended);
            Assert.Equal(new[] { action }, sent);
        }

        private static ServoMacro MacroOf(ICommand command)
        {
            // A one-command macro whose command is wrapped in a CommandAdapter.
            return new ServoMacro { Commands = new ICommand[] { new CommandAdapter { Command = command } } };
        }

        [Fact]
        public void ActionModel_GivesUniqueKeysAndAutoCaptions()
        {
            ActionModel model = new ActionModel();
            ServoAction first = new ServoAction();
            ServoAction loaded = new ServoAction { Caption = "#A0007" };
            ServoAction clash = new ServoAction();
            model.Add(first);
            model.Add(loaded);
            // Copying first's key makes a duplicate, which Add has to replace with a fresh key.
            clash.ID.Key = first.ID.Key;
            model.Add(clash);

            Assert.NotEqual(0, first.ID.Key);
            Assert.Equal(3, model.Objects.Select(a => a.ID.Key).Distinct().Count());
            Assert.Equal("#A0001", first.Caption);
            // The auto caption is one past the highest number in use, and the loaded "#A0007" sets
            // that highest number, so 8.
            Assert.Equal("#A0008", clash.Caption);
            Assert.True(model.Exist(new ModelKey(loaded.ID.Key)));

            Assert.True(model.ReorderAutoCaption());
            // Renumbering goes in list order, from 1 upward.
            Assert.Equal(new[] { "#A0001", "#A0002", "#A0003" }, model.Objects.Select(a => a.Caption).ToArray());
        }

        [Fact]
        public void CommandModel_MovesCommandsUpAndDown()
        {
            CommandModel model = new CommandModel();
            CommandAdapter[] commands = Enumerable.Range(1, 3)
                .Select(i => new CommandAdapter { Command = new ServoDelay(i * 100) }).ToArray();
            model.AddRange(commands);
            CommandAdapter a = commands[0], b = commands[1], c = commands[2];

            Assert.Equal(new ICommand[] { a, b, c }, model.SortedObjects);
            Assert.True(model.IsTop(a.ID));
            Assert.True(model.IsBottom(c.ID));

            // Ascend moves a command one place up and Descend one place down: a,b,c → a,c,b →
            // c,a,b.
            model.Ascend(c.ID);
            Assert.Equal(new ICommand[] { a, c, b }, model.SortedObjects);
            model.Descend(a.ID);
            Assert.Equal(new ICommand[] { c, a, b }, model.SortedObjects);
            model.Ascend(c.ID);   // already at the top
            Assert.True(model.IsTop(c.ID));
            Assert.True(model.IsBottom(b.ID));

            // A key made from Key alone finds the command whatever its place.
            Assert.True(model.ExistExcludeOrder(new ModelKey(a.ID.Key)));
            // The indexer with that Key-only key returns the very same instance.
            Assert.Same(a, model[new ModelKey(a.ID.Key)]);
        }
    }
}
