// Stands in for the servos on the wire: a bus of simulated UART servos. It takes the bytes a
// program writes to the bus, decodes the requests with the servo library's own packet classes
// (JaltaVik.Servo) and returns the servos' replies, framed as the servos send them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BrightJade;
using JaltaVik.Servo.Protocol;
using Internal = JaltaVik.Servo.Internal.Protocol;

namespace ServoSimulator
{
    public class ServoBus
    {
        private const ushort ServoRequestHeader = 0x4C12;
        private const ushort ProtectedRequestHeader = 0x4D13;
        private const int MinFrameLength = 5;

        private readonly ByteBuffer _buffer = new ByteBuffer();
        private readonly Dictionary<byte, SimServo> _servos = new Dictionary<byte, SimServo>();
        private readonly Stopwatch _watch = Stopwatch.StartNew();

        /// <param name="ids">The servos' IDs.</param>
        /// <param name="baudIndex">Their baud index (1-8: 9600 ... 1000000).</param>
        public ServoBus(IEnumerable<byte> ids, byte baudIndex)
        {
            foreach (byte id in ids)
            {
                _servos[id] = new SimServo(id, baudIndex);
            }
            Clock = () => _watch.Elapsed.TotalMilliseconds;
        }

        /// <summary>The time in ms that motion follows.</summary>
        public Func<double> Clock { get; set; }

        public IDictionary<byte, SimServo> Servos
        {
            get { return _servos; }
        }

        /// <summary>
        /// Takes bytes written to the bus, in any chunks, and returns the replies to every request
        /// completed by them (empty if none). A frame with a wrong checksum is dropped.
        /// </summary>
        public byte[] Receive(byte[] data)
        {
            _buffer.WriteBytes(data);
            List<byte> replies = new List<byte>();
            while (_buffer.BytesAvailable >= MinFrameLength)
            {
                ushort header = _buffer.ReadUShort(false);
                _buffer.ReadByte();
                byte length = _buffer.ReadByte();
                _buffer.Previous(4);
                if (header != ServoRequestHeader && header != ProtectedRequestHeader)
                {
                    _buffer.Next(1);
                    continue;
                }
                if (_buffer.BytesAvailable < length + MinFrameLength)
                {
                    break;
                }
                byte[] frame = _buffer.ReadBytes(length + MinFrameLength);
                if (frame.Take(frame.Length - 1).Sum(b => b) % 256 != frame[frame.Length - 1])
                {
                    continue;
                }
                object reply = null;
                switch (header)
                {
                    case ServoRequestHeader:
                        reply = HandleServo(frame);
                        break;
                    case ProtectedRequestHeader:
                        reply = HandleProtected(frame);
                        break;
                    // The robot board and the bootloader add their headers here.
                }
                if (reply != null)
                {
                    replies.AddRange(Frame(reply));
                }
            }
            _buffer.CompactUnread();
            return replies.ToArray();
        }

        /// <summary>A servo request (0x4C12): body starts with the servo's ID.</summary>
        private object HandleServo(byte[] frame)
        {
            byte id = frame[4];
            SimServo servo;
            if (!_servos.TryGetValue(id, out servo))
            {
                return null;
            }
            ByteBuffer buffer = new ByteBuffer(frame, true);
            double now = Clock();
            // Control commands report 0 on success and are answered only if the servo is set to.
            byte done = 0;
            bool isControlAnswered = servo.User.IsResponse != 0;
            switch ((PacketFlagTx)frame[2])
            {
                case PacketFlagTx.Ping:
                    return new PingResponse { ID = id };

                case PacketFlagTx.ReadData:
                    {
                        ReadDataRequest r = Get<ReadDataRequest>(buffer);
                        byte[] value = servo.ReadData(r.DataID, now);
                        return value == null ? null : new ReadDataResponse { ID = id, DataID = r.DataID, Data = value };
                    }
                case PacketFlagTx.ReadBatchData:
                    return new ReadBatchDataResponse { ID = id, Data = servo.User };

                case PacketFlagTx.WriteBatchData:
                    return new WriteBatchDataResponse { ID = id, Result = SetUserData(servo, Get<WriteBatchDataRequest>(buffer).Data) };

                case PacketFlagTx.ReadAngle:
                    return new ReadAngleResponse { ID = id, Angle = (short)Math.Round(SimServo.Fold(servo.Position(now))) };

                case PacketFlagTx.ReadMultiTurnAngle:
                    {
                        double angle = Math.Round(servo.Position(now));
                        return new ReadMultiTurnAngleResponse { ID = id, Angle = (int)angle, Turns = (short)(angle / 3600) };
                    }
                case PacketFlagTx.ResetMultiTurnAngle:
                    servo.ResetMultiTurn(now);
                    return new ResetMultiTurnAngleResponse { ID = id, Result = 1 };

                case PacketFlagTx.SetOriginPoint:
                    servo.SetOrigin(now, Get<SetOriginPointRequest>(buffer).Reset != 0);
                    return new SetOriginPointResponse { ID = id, Result = 1 };

                case PacketFlagTx.MoveOnAngleMode:
                    {
                        MoveOnAngleModeRequest r = Get<MoveOnAngleModeRequest>(buffer);
                        servo.MoveTo(now, r.Angle, r.Interval, true);
                        return isControlAnswered ? new MoveOnAngleModeResponse { ID = id, Result = done } : null;
                    }
                case PacketFlagTx.MoveOnAngleModeExByInterval:
                    {
                        MoveOnAngleModeExByIntervalRequest r = Get<MoveOnAngleModeExByIntervalRequest>(buffer);
                        servo.MoveTo(now, r.Angle, r.Interval, true);
                        return isControlAnswered ? new MoveOnAngleModeExByIntervalResponse { ID = id, Result = done } : null;
                    }
                case PacketFlagTx.MoveOnAngleModeExByVelocity:
                    {
                        MoveOnAngleModeExByVelocityRequest r = Get<MoveOnAngleModeExByVelocityRequest>(buffer);
                        servo.MoveAt(now, r.Angle, r.TargetVelocity, true);
                        return isControlAnswered ? new MoveOnAngleModeExByVelocityResponse { ID = id, Result = done } : null;
                    }
                case PacketFlagTx.MoveOnMultiTurnAngleMode:
                    {
                        MoveOnMultiTurnAngleModeRequest r = Get<MoveOnMultiTurnAngleModeRequest>(buffer);
                        servo.MoveTo(now, r.Angle, r.Interval, false);
                        return isControlAnswered ? new MoveOnMultiTurnAngleModeResponse { ID = id, Result = done } : null;
                    }
                case PacketFlagTx.MoveOnMultiTurnAngleModeExByInterval:
                    {
                        MoveOnMultiTurnAngleModeExByIntervalRequest r = Get<MoveOnMultiTurnAngleModeExByIntervalRequest>(buffer);
                        servo.MoveTo(now, r.Angle, r.Interval, false);
                        return isControlAnswered ? new MoveOnMultiTurnAngleModeExByIntervalResponse { ID = id, Result = done } : null;
                    }
                case PacketFlagTx.MoveOnMultiTurnAngleModeExByVelocity:
                    {
                        MoveOnMultiTurnAngleModeExByVelocityRequest r = Get<MoveOnMultiTurnAngleModeExByVelocityRequest>(buffer);
                        servo.MoveAt(now, r.Angle, r.TargetVelocity, false);
                        return isControlAnswered ? new MoveOnMultiTurnAngleModeExByVelocityResponse { ID = id, Result = done } : null;
                    }
                case PacketFlagTx.MoveOnWheelMode:
                    {
                        MoveOnWheelModeRequest r = Get<MoveOnWheelModeRequest>(buffer);
                        servo.Wheel(now, r.Method, r.Speed, r.Value);
                        return isControlAnswered ? new MoveOnWheelModeResponse { ID = id, Result = done } : null;
                    }
                case PacketFlagTx.MoveOnDampingMode:
                    // A damped shaft is held where it is.
                    servo.Stop(now);
                    return isControlAnswered ? new MoveOnDampingModeResponse { ID = id, Result = done } : null;

                case PacketFlagTx.StopOnControlMode:
                    servo.Stop(now);
                    return isControlAnswered ? new StopOnControlModeResponse { ID = id, Result = done } : null;
            }
            return Bootloader.Handle(servo, frame);
        }

        /// <summary>A protected-parameter request (0x4D13); the replies use the usual response header.</summary>
        private object HandleProtected(byte[] frame)
        {
            byte id = frame[4];
            SimServo servo;
            if (!_servos.TryGetValue(id, out servo))
            {
                return null;
            }
            ByteBuffer buffer = new ByteBuffer(frame, true);
            switch ((Internal.PacketFlagTx)frame[2])
            {
                case Internal.PacketFlagTx.ReadProtectedBatch:
                    return new Internal.ReadProtectBatchDataResponse
                    {
                        PacketNumber = (byte)Internal.PacketFlagRx.ReadProtectedBatch, ID = id, Data = servo.Protected
                    };
                case Internal.PacketFlagTx.WriteProtectedBatch:
                    servo.Protected = Get<Internal.WriteProtectBatchDataRequest>(buffer).Data;
                    return new Internal.WriteProtectBatchDataResponse { ID = id, Result = 1 };
            }
            return null;
        }

        /// <summary>
        /// Takes new user data; a new ID moves the servo to it. Refused (0) if the data is missing
        /// or another servo has the ID; 1 otherwise.
        /// </summary>
        private byte SetUserData(SimServo servo, UserData data)
        {
            byte id = servo.User.ID;
            if (data == null || (data.ID != id && _servos.ContainsKey(data.ID)))
            {
                return 0;
            }
            servo.User = data;
            _servos.Remove(id);
            _servos[data.ID] = servo;
            return 1;
        }

        private static T Get<T>(ByteBuffer buffer) where T : new()
        {
            return PacketConverterEx.GetObject<T>(buffer, false);
        }

        /// <summary>A reply as the servo sends it: length byte patched, checksum appended.</summary>
        private static byte[] Frame(object reply)
        {
            byte[] bytes = PacketConverterEx.GetBytes(reply, false);
            bytes[3] = (byte)(bytes.Length - MinFrameLength);
            bytes.AppendCheckSum();
            return bytes;
        }
    }
}
