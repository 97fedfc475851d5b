// Stands in for the robot board on the wire: the controller board that drives a robot's servos
// and stores its actions, macros, joystick tables and servo parameters. It takes the bytes a
// program writes to it, decodes the new-protocol requests (13 4C 05 1D ...) with the robot
// library's own packet classes (JaltaVik.Robot.Protocol.New), answers each with the request number
// + 1 from what it keeps, and sends unrequested Mode01 reports (old protocol) of its released servos.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BrightJade;
using JaltaVik.Robot;
using JaltaVik.Robot.Protocol;
using JaltaVik.Robot.Protocol.New;

namespace ServoSimulator
{
    using Action = JaltaVik.Robot.Action;
    using RobotServo = JaltaVik.Robot.Servo;

    public class RobotBoard
    {
        private const int CheckCode = 0x1D054C13;
        private const int FrameOverhead = 9;            // check code, number, length, checksum
        private const double MaxSpeed = 11.64;          // ADC/ms, about 600°/s at 19.4 ADC/°

        /// <summary>Bytes of storage for actions, macros, tables and servo parameters.</summary>
        public const int MemorySize = 32768;

        private readonly object _lock = new object();
        private readonly ByteBuffer _buffer = new ByteBuffer();
        private readonly SortedDictionary<byte, BoardServo> _servos = new SortedDictionary<byte, BoardServo>();
        private readonly List<Action> _actions = new List<Action>();
        private readonly List<Macro> _macros = new List<Macro>();
        private readonly List<JoystickTable> _tables = new List<JoystickTable>();
        private readonly List<ServoParameter> _parameters = new List<ServoParameter>();
        private readonly Stopwatch _watch = Stopwatch.StartNew();
        private int _projectID;
        /// <summary>0: old protocol, the board answers only the mode setting; 1 (UART), 2 (Bluetooth): new protocol.</summary>
        private byte _mode;

        /// <param name="ids">The IDs of the servos on the board (stream &lt;&lt; 4 | order).</param>
        public RobotBoard(IEnumerable<byte> ids)
        {
            foreach (byte id in ids)
            {
                _servos[id] = new BoardServo { ID = id };
            }
            Clock = () => _watch.Elapsed.TotalMilliseconds;
        }

        /// <summary>The time in ms that motion follows.</summary>
        public Func<double> Clock { get; set; }

        /// <summary>
        /// Takes bytes written to the board, in any chunks, and returns the replies to every
        /// request completed by them (empty if none). A frame with a wrong checksum is dropped.
        /// </summary>
        public byte[] Receive(byte[] data)
        {
            lock (_lock)
            {
                _buffer.WriteBytes(data);
                List<byte> replies = new List<byte>();
                while (_buffer.BytesAvailable >= FrameOverhead)
                {
                    int code = _buffer.ReadInt();
                    _buffer.ReadUShort();
                    ushort length = _buffer.ReadUShort();
                    _buffer.Previous(8);
                    if (code != CheckCode)
                    {
                        _buffer.Next(1);
                        continue;
                    }
                    if (_buffer.BytesAvailable < length + FrameOverhead)
                    {
                        break;
                    }
                    byte[] frame = _buffer.ReadBytes(length + FrameOverhead);
                    if ((byte)frame.Take(frame.Length - 1).Sum(b => b) != frame[frame.Length - 1])
                    {
                        continue;
                    }
                    Header reply = Handle(frame);
                    if (reply != null)
                    {
                        replies.AddRange(Frame(reply));
                    }
                }
                _buffer.CompactUnread();
                return replies.ToArray();
            }
        }

        /// <summary>
        /// The unrequested Mode01 reports (0xFA 0xAF ...) of the servos that are released (neither
        /// started nor holding), as a servo reports its angle while it is turned by hand.
        /// </summary>
        public byte[] Report()
        {
            lock (_lock)
            {
                double now = Clock();
                List<byte> reports = new List<byte>();
                foreach (BoardServo servo in _servos.Values.Where(s => !s.IsStart && !s.IsHoldOn))
                {
                    byte[] bytes = PacketConverterEx.GetBytes(new Mode01Response
                    {
                        ServoID = servo.ID,
                        Degree = servo.Degree(now),
                        CurrentADC = servo.CurrentAdc(now),
                        TemperatureADC = BoardServo.TemperatureAdc,
                        Timer = servo.Timer(now),
                    });
                    bytes.AppendCheckSum();
                    reports.AddRange(bytes);
                }
                return reports.ToArray();
            }
        }

        /// <summary>Answers one whole request frame; null if it gets no reply.</summary>
        private Header Handle(byte[] frame)
        {
            ByteBuffer buffer = new ByteBuffer(frame, true);
            ushort number = BitConverter.ToUInt16(frame, 4);
            double now = Clock();
            if (_mode == 0 && number != 10010)
            {
                return null;
            }
            switch (number)
            {
                case 10010:
                    {
                        byte mode = Get<TransmissionModeSettingRequest>(buffer).Mode;
                        bool isKnown = mode <= 2;
                        if (isKnown)
                        {
                            _mode = mode;
                        }
                        return new TransmissionModeSettingResponse { Result = Result(isKnown) };
                    }
                case 10020:
                    _actions.Clear();
                    _macros.Clear();
                    _tables.Clear();
                    _parameters.Clear();
                    _projectID = 0;
                    return new ClearAllDataResponse { Result = 1 };

                case 10030:
                    return new QueryMemorySizeResponse { Size = MemorySize - Used(), TotalSize = MemorySize };

                case 20010:
                    return new QueryServoListResponse { ServoCount = (byte)_servos.Count, ServoIDList = _servos.Keys.ToArray() };

                case 20020:
                    {
                        RobotServo[] servos = Select(Get<QueryServoRequest>(buffer).ServoID).Select(s => s.ToServo(now)).ToArray();
                        return new QueryServoResponse { ServoCount = (byte)servos.Length, ServoList = servos };
                    }
                case 20030:
                    {
                        SetServoParameterRequest r = Get<SetServoParameterRequest>(buffer);
                        foreach (BoardServo servo in Select(r.ServoID))
                        {
                            // A servo that is no longer driven stays where it is.
                            if (!r.IsServoStart)
                            {
                                servo.Stop(now);
                            }
                            servo.IsStart = r.IsServoStart;
                            servo.IsHoldOn = r.IsServoHoldOn;
                        }
                        return new SetServoParameterResponse { ServoID = r.ServoID, IsServoStart = r.IsServoStart, IsServoHoldOn = r.IsServoHoldOn };
                    }
                case 20040:
                    {
                        SetAngleUnitRequest r = Get<SetAngleUnitRequest>(buffer);
                        foreach (BoardServo servo in Select(r.ServoID))
                        {
                            servo.IsDegree = r.UnitType == 0;
                        }
                        return new SetAngleUnitResponse { ServoID = r.ServoID, UnitType = r.UnitType };
                    }
                case 20050:
                    {
                        // The steps are read as ServoBriefs (same wire form as ServoStep: ID, angle,
                        // interval / 10 ms), since ServoStep would clamp an ADC angle to degrees.
                        buffer.Next(8);
                        byte count = buffer.ReadByte();
                        ServoBrief[] steps = Enumerable.Range(0, count).Select(i => PacketConverterEx.GetObject<ServoBrief>(buffer)).ToArray();
                        foreach (ServoBrief step in steps)
                        {
                            Move(step, now, 100);
                        }
                        return null;
                    }
                case 30010:
                    return new QueryActionListResponse
                    {
                        ActionCount = (short)_actions.Count,
                        ActionList = _actions.Select(a => new ActionBrief { ActionID = a.ActionID, ActionCaption = a.ActionCaption }).ToArray(),
                    };
                case 30020:
                    {
                        int id = Get<QueryActionRequest>(buffer).ActionID;
                        return new QueryActionResponse { Action = _actions.Find(a => a.ActionID == id) ?? new Action { ActionID = id } };
                    }
                case 30030:
                    return new AddActionResponse { Result = Result(Store(_actions, Get<AddActionRequest>(buffer).Action, a => a.ActionID)) };

                case 30050:
                    return new QueryMacroListResponse
                    {
                        MacroCount = (short)_macros.Count,
                        MacroList = _macros.Select(m => new MacroBrief { MacroID = m.MacroID, MacroCaption = m.MacroCaption }).ToArray(),
                    };
                case 30060:
                    {
                        int id = Get<QueryMacroRequest>(buffer).MacroID;
                        return new QueryMacroResponse { Macro = _macros.Find(m => m.MacroID == id) ?? new Macro { MacroID = id } };
                    }
                case 30070:
                    return new AddMacroResponse { Result = Result(Store(_macros, Get<AddMacroRequest>(buffer).Macro, m => m.MacroID)) };

                case 30100:
                    return new QueryServoParameterResponse { ServoCount = (short)_parameters.Count, ParameterList = _parameters.ToArray() };

                case 30110:
                    {
                        AddServoParameterRequest r = Get<AddServoParameterRequest>(buffer);
                        bool isStored = true;
                        foreach (ServoParameter parameter in r.ParameterList)
                        {
                            isStored &= Store(_parameters, parameter, p => p.ServoID);
                        }
                        return new AddServoParameterResponse { Result = Result(isStored) };
                    }
                case 30120:
                    _projectID = Get<WriteProjectIDRequest>(buffer).ProjectID;
                    return new WriteProjectIDResponse { Result = 1 };

                case 30130:
                    return new QueryProjectIDResponse { ProjectID = _projectID };

                case 40010:
                    return new QueryJoystickTableListResponse
                    {
                        TableCount = (short)_tables.Count,
                        TableList = _tables.Select(t => new JoystickTableBrief { TableID = t.TableID, TableCaption = t.TableCaption }).ToArray(),
                    };
                case 40020:
                    {
                        int id = Get<QueryJoystickTableRequest>(buffer).TableID;
                        return new QueryJoystickTableResponse { Table = _tables.Find(t => t.TableID == id) ?? new JoystickTable { TableID = id } };
                    }
                case 40030:
                    {
                        JoystickTable table = Get<AddJoystickTableRequest>(buffer).Table;
                        bool isStored = Store(_tables, table, t => t.TableID);
                        return new AddJoystickTableResponse { Result = Result(isStored) };
                    }
            }
            // 10040 (remaining power) and unknown numbers get no reply.
            return null;
        }

        #region storage
        /// <summary>Bytes the stored data takes, as it goes on the wire.</summary>
        private int Used()
        {
            return _actions.Concat<object>(_macros).Concat(_tables).Concat(_parameters).Sum(o => PacketConverterEx.GetBytes(o).Length);
        }

        /// <summary>Adds the item, or replaces the one with its key; false if it does not fit.</summary>
        private bool Store<T, TKey>(List<T> list, T item, Func<T, TKey> key)
        {
            int index = list.FindIndex(o => key(o).Equals(key(item)));
            int freed = index < 0 ? 0 : PacketConverterEx.GetBytes(list[index]).Length;
            if (Used() - freed + PacketConverterEx.GetBytes(item).Length > MemorySize)
            {
                return false;
            }
            if (index < 0)
            {
                list.Add(item);
            }
            else
            {
                list[index] = item;
            }
            return true;
        }
        #endregion

        #region motion
        private IEnumerable<BoardServo> Select(byte id)
        {
            BoardServo servo;
            return id == 0xFF ? _servos.Values.ToArray()
                : _servos.TryGetValue(id, out servo) ? new[] { servo } : new BoardServo[0];
        }

        /// <summary>One step: the servo turns to the angle (in its unit) within the interval (10 ms
        /// units) scaled by ratio %, and then holds it.</summary>
        private void Move(ServoBrief step, double time, int ratio)
        {
            BoardServo servo;
            if (_servos.TryGetValue(step.ServoID, out servo))
            {
                servo.MoveTo(time, servo.ToAdc(step.Degree), step.Interval * 10.0 * ratio / 100);
                servo.IsStart = true;
                servo.IsHoldOn = true;
            }
        }
        #endregion

        private static T Get<T>(ByteBuffer buffer) where T : new()
        {
            return PacketConverterEx.GetObject<T>(buffer, false);
        }

        private static byte Result(bool isDone)
        {
            return (byte)(isDone ? 1 : 0);
        }

        /// <summary>A reply as the board sends it: length bytes patched, checksum appended.</summary>
        private static byte[] Frame(Header reply)
        {
            byte[] bytes = PacketConverterEx.GetBytes(reply, false);
            int length = bytes.Length - FrameOverhead;
            bytes[6] = (byte)length;
            bytes[7] = (byte)(length >> 8);
            bytes.AppendCheckSum();
            return bytes;
        }

        /// <summary>One servo on the board: its angle moves linearly in ADC counts from _from at
        /// _start to _to at _end, then stays.</summary>
        private class BoardServo
        {
            public const short TemperatureAdc = 1900;   // about room temperature

            private double _from = 2048, _to = 2048, _start, _end;

            public byte ID;
            public bool IsStart;
            public bool IsHoldOn;
            /// <summary>Angles go out and come in as degrees (unit 0) or as ADC counts (unit 1).</summary>
            public bool IsDegree = true;

            public double Adc(double now)
            {
                return now >= _end || _end <= _start ? _to : _from + (_to - _from) * (now - _start) / (_end - _start);
            }

            public bool IsMoving(double now)
            {
                return now < _end && _from != _to;
            }

            /// <summary>Turns to adc within duration ms, no faster than MaxSpeed.</summary>
            public void MoveTo(double now, double adc, double duration)
            {
                _from = Adc(now);
                _to = adc;
                _start = now;
                _end = now + Math.Max(duration, Math.Abs(_to - _from) / MaxSpeed);
            }

            public void Stop(double now)
            {
                _from = _to = Adc(now);
                _start = _end = now;
            }

            /// <summary>The ADC count of 0°: the middle of the ADC range.</summary>
            private static double CenterAdc
            {
                get { return (ServoSpec.MinAngleAdc() + ServoSpec.MaxAngleAdc()) / 2.0; }
            }

            /// <summary>An angle in the servo's unit as ADC counts, within the servo's range.</summary>
            public double ToAdc(short angle)
            {
                double adc = IsDegree ? CenterAdc + angle * ServoSpec.AdcDegRatio() : angle;
                return Math.Max(ServoSpec.MinAngleAdc(), Math.Min(ServoSpec.MaxAngleAdc(), adc));
            }

            /// <summary>The present angle in the servo's unit (degrees: 0° in the middle of the
            /// ADC range, AdcDegRatio counts per degree).</summary>
            public short Degree(double now)
            {
                double adc = Adc(now);
                return (short)Math.Round(IsDegree ? (adc - CenterAdc) / ServoSpec.AdcDegRatio() : adc);
            }

            public short CurrentAdc(double now)
            {
                return (short)(IsMoving(now) ? 300 : IsHoldOn || IsStart ? 40 : 5);
            }

            /// <summary>The pulse value, 0 ~ 2000 over the ADC range.</summary>
            public short Timer(double now)
            {
                double min = ServoSpec.MinAngleAdc(), max = ServoSpec.MaxAngleAdc();
                return (short)Math.Round((Adc(now) - min) * 2000 / (max - min));
            }

            public RobotServo ToServo(double now)
            {
                return new RobotServo(ID, Degree(now), CurrentAdc(now), TemperatureAdc, Timer(now))
                {
                    IsServoStart = IsStart,
                    IsServoHoldOn = IsHoldOn,
                };
            }
        }
    }
}
