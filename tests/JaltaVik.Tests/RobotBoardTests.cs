using System;
using System.Collections.Generic;
using System.Linq;
using BrightJade;
using JaltaVik.Robot;
using JaltaVik.Robot.Protocol.New;
using ServoSimulator;
using Xunit;

namespace JaltaVik.Tests
{
    using Action = JaltaVik.Robot.Action;

    /// <summary>006's ServoController and DataParser talking to the robot board of the simulator.</summary>
    public class RobotBoardTests
    {
        private readonly ServoController _controller = new ServoController();
        private readonly DataParser _parser = new DataParser();
        private readonly List<object> _replies = new List<object>();

        public RobotBoardTests()
        {
            RobotBoard board = new RobotBoard(new byte[] { 0x11, 0x12 });
            _controller.DataSent += (s, e) => _parser.AppendData(board.Receive(e.Data));
            _parser.QueryActionResponsed += (s, e) => _replies.Add(e.Data.Action);
            _parser.QueryMacroResponsed += (s, e) => _replies.Add(e.Data.Macro);
            _parser.QueryJoystickTableResponsed += (s, e) => _replies.Add(e.Data.Table);
            _parser.QueryServoParameterResponsed += (s, e) => _replies.AddRange(e.Data.ParameterList);
            _parser.QueryProjectIDResponsed += (s, e) => _replies.Add(e.Data.ProjectID);
            _controller.TransmissionModeSetting(true);
        }

        private static byte[] Bytes(object packet)
        {
            return PacketConverterEx.GetBytes(packet);
        }

        private static JoystickTable Table()
        {
            return new JoystickTable
            {
                TableID = 301, TableCaption = "ps2", ButtonCount = 1,
                Buttons = new[] { new ButtonMacroMapping(PS2Buttons.Up, "up") { ButtonPressMacro = 201 } },
            };
        }

        [Fact]
        public void DownloadThenReadBack_GivesTheSameData()
        {
            Action action = new Action
            {
                ActionID = 101, StepCount = 2, ActionCaption = "wave",
                ServoList = new[] { new ServoBrief { ServoID = 0x11, Degree = 45, Interval = 50 }, new ServoBrief { ServoID = 0x12, Degree = -20, Interval = 30 } },
            };
            Macro macro = new Macro
            {
                MacroID = 201, CommandCount = 2, MacroCaption = "go",
                CommandList = new[] { new CommandBrief { CommandID = 101, TotalInterval = 500 }, new CommandBrief { CommandID = 300, Type = 1, TotalInterval = 300, Ratio = 50, Loop = 2 } },
            };
            ServoParameter[] parameters = { new ServoParameter { ServoID = 0x11, ServoCaption = "arm", AdjustedDegree = 3 } };
            _controller.ClearAllData();
            _controller.AddAction(action);
            _controller.AddMacro(macro);
            _controller.AddJoystickTable(Table());
            _controller.AddServoParameter(parameters);
            _controller.WriteProjectID(4242);

            _controller.QueryAction(101);
            _controller.QueryMacro(201);
            _controller.QueryJoystickTable(301);
            _controller.QueryServoParameter();
            _controller.QueryProjectID();

            Assert.Equal(5, _replies.Count);
            Assert.Equal(Bytes(action), Bytes(_replies[0]));
            Assert.Equal(Bytes(macro), Bytes(_replies[1]));
            Assert.Equal(Bytes(Table()), Bytes(_replies[2]));
            Assert.Equal(Bytes(parameters[0]), Bytes(_replies[3]));
            Assert.Equal(4242, _replies[4]);
        }

        [Fact]
        public void JoystickTable_AddedButtonIsDownloaded()
        {
            JoystickTable table = Table();
            table.AddButton(new ButtonMacroMapping(PS2Buttons.L1, "L1") { ButtonUpMacro = 201 });

            _controller.AddJoystickTable(table);
            _controller.QueryJoystickTable(301);

            JoystickTable stored = Assert.IsType<JoystickTable>(Assert.Single(_replies));
            Assert.Equal(new[] { "up", "L1" }, stored.Buttons.Select(b => b.ButtonCaption).ToArray());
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
            controller.DataSent += (s, e) => parser.AppendData(old.Concat(board.Receive(e.Data)).ToArray());

            controller.TransmissionModeSetting(true);
            controller.WriteProjectID(77);
            controller.QueryProjectID();

            Assert.Equal(77, projectID);
        }
    }
}
