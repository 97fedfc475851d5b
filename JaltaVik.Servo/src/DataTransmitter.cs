/*
 * Builds servo request packets and hands each one out as a byte array through the DataSent event;
 * a subscriber must forward the bytes to the port. Each command method fills a request object and
 * passes it to PacketConvert. PacketConvert serialises the request, writes the length field and
 * adds the checksum before raising DataSent. SyncCommand picks one of two request layouts by body
 * size, then takes the same path. SetNewConnectionMode alone sends without going through
 * PacketConvert.
 */
using System;
using BrightJade;
using BrightJade.Serial;
using JaltaVik.Servo.Internal.Protocol;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.Servo
{
    /// <summary>
    /// Packet transmitter used for generating servo packets and transmit
    /// via serial, etc.
    /// </summary>
    public class DataTransmitter : IDataTransmitter
    {
        #region Events
        /// <summary>
        /// Occurs when the packet is ready to be transmitted via serial, etc.
        /// </summary>
        public event EventHandler<SerialDataEventArgs> DataSent;

        /// <summary>
        /// Raises the DataSent event.
        /// </summary>
        /// <param name="e">A SerialDataEventArgs that contains the event data.</param>
        protected virtual void OnDataSent(SerialDataEventArgs e)
        {
            // With no subscriber the finished packet bytes are simply dropped.
            if (this.DataSent != null)
            {
                this.DataSent(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the DataTransmitter class.
        /// </summary>
        public DataTransmitter()
        {
        }

        public void BeginAsync()
        {
            // No request fields are set here; the packet is sent as BeginAsyncRequest builds it.
            PacketConvert(new BeginAsyncRequest());
        }

        public void EndAsync(bool cancel = false)
        {
            // The flag goes on the wire as one byte: 1 when cancel is true, otherwise 0.
            PacketConvert(new EndAsyncRequest { Cancel = (byte)(cancel ? 1 : 0) });
        }

        public void Monitor(byte id)
        {
            PacketConvert(new MonitorRequest { ID = id });
        }

        public void MoveOnAngleMode(byte id, short angle, ushort interval, ushort power = 0)
        {
            // Power defaults to 0 when the caller leaves it out.
            PacketConvert(new MoveOnAngleModeRequest { ID = id, Angle = angle, Interval = interval, Power = power });
        }

        public void MoveOnAngleModeExByInterval(byte id, short angle, ushort interval, ushort accInterval, ushort decInterval, ushort power = 0)
        {
            PacketConvert(new MoveOnAngleModeExByIntervalRequest
            {
                ID = id, Angle = angle, Interval = interval,
                AccInterval = accInterval, DecInterval = decInterval, Power = power
            });
        }

        public void MoveOnAngleModeExByVelocity(byte id, short angle, ushort targetVelocity, ushort accInterval, ushort decInterval, ushort power = 0)
        {
            PacketConvert(new MoveOnAngleModeExByVelocityRequest
            {
                ID = id, Angle = angle, TargetVelocity = targetVelocity,
                AccInterval = accInterval, DecInterval = decInterval, Power = power
            });
        }

        public void MoveOnDampingMode(byte id, ushort power = 0)
        {
            PacketConvert(new MoveOnDampingModeRequest { ID = id, Power = power });
        }

        public void MoveOnMultiTurnAngleMode(byte id, int angle, uint interval, ushort power = 0)
        {
            // Multi-turn moves take an int angle and a uint interval, wider than the short and
            // ushort used for single-turn moves.
            PacketConvert(new MoveOnMultiTurnAngleModeRequest { ID = id, Angle = angle, Interval = interval, Power = power });
        }

        public void MoveOnMultiTurnAngleModeExByInterval(byte id, int angle, uint interval, ushort accInterval, ushort decInterval, ushort power = 0)
        {
            PacketConvert(new MoveOnMultiTurnAngleModeExByIntervalRequest
            {
                ID = id, Angle = angle, Interval = interval,
                AccInterval = accInterval, DecInterval = decInterval, Power = power
            });
        }

        public void MoveOnMultiTurnAngleModeExByVelocity(byte id, int angle, ushort targetVelocity, ushort accInterval, ushort decInterval, ushort power = 0)
        {
            PacketConvert(new MoveOnMultiTurnAngleModeExByVelocityRequest
            {
                ID = id, Angle = angle, TargetVelocity = targetVelocity,
                AccInterval = accInterval, DecInterval = decInterval, Power = power
            });
        }

        public void MoveOnWheelMode(byte id, byte method, ushort speed, ushort value)
        {
            PacketConvert(new MoveOnWheelModeRequest { ID = id, Method = method, Speed = speed, Value = value });
        }

        /// <summary>
        ///  Ping命令
        /// </summary>
        public void Ping(byte id)
        {
            // Like every method here, it returns once DataSent handlers finish, without waiting
            // for any reply.
            PacketConvert(new PingRequest { ID = id });
        }

        public void ReadAngle(byte id)
        {
            PacketConvert(new ReadAngleRequest { ID = id });
        }

        public void ReadBatchData(byte id)
        {
            PacketConvert(new ReadBatchDataRequest { ID = id });
        }

        /// <summary>
        /// ReadData命令
        /// </summary>
        /// <param name="id">目标舵机ID号</param>
        /// <param name="dataID">数据DataId</param>
        public void ReadData(byte id, byte dataID)
        {
            // A ReadData reply is decoded by DataReceiver according to its DataID.
            PacketConvert(new ReadDataRequest { ID = id, DataID = dataID });
        }

        public void ReadMultiTurnAngle(byte id)
        {
            PacketConvert(new ReadMultiTurnAngleRequest { ID = id });
        }

        public void ReadProtectBatchData(byte id)
        {
            PacketConvert(new ReadProtectBatchDataRequest { ID = id });
        }

        public void ResetMultiTurnAngle(byte id)
        {
            PacketConvert(new ResetMultiTurnAngleRequest { ID = id });
        }

        public void ResetUserData(byte id)
        {
            PacketConvert(new ResetUserDataRequest { ID = id });
        }

        /// <summary>
        /// The board's transmission-mode packet carries its own 16-bit length, preset by the
        /// packet, so only the checksum is filled in.
        /// </summary>
        public void SetNewConnectionMode()
        {
            // Going through PacketConvert would overwrite byte 3, and for a long packet bytes 4
            // and 5, with a computed length.
            byte[] packetBytes = PacketConverterEx.GetBytes(new TransmissionModeSettingRequest(), false);
            packetBytes.AppendCheckSum();
            OnDataSent(new SerialDataEventArgs(packetBytes));
        }

        public void SetOriginPoint(byte id, bool isReset = false)
        {
            // The reset flag travels as one byte, 1 or 0.
            PacketConvert(new SetOriginPointRequest { ID = id, Reset = (byte)(isReset ? 1 : 0) });
        }

        public void StopOnControlMode(byte id, byte method = 0x10, ushort power = 0)
        {
            PacketConvert(new StopOnControlModeRequest { ID = id, Method = method, Power = power });
        }

        /// <summary>
        /// The body size tested is three bytes plus length bytes for each of count entries. Length
        /// 10 and count 30 give 3 + 300 = 303, which is over 255, so the extended form is sent.
        /// Length 4 and count 10 give 43, so the plain form is sent.
        /// </summary>
        public void SyncCommand(byte commandID, int length, int count, byte[] data)
        {
            // A body over 255 bytes needs the header with the extended length.
            if (3 + length * count > 255)
            {
                // Length and Count are each stored as one byte, so values above 255 keep only
                // their low eight bits.
                PacketConvert(new SyncCommandRequestEx { ID = commandID, Length = (byte)length, Count = (byte)count, Data = data });
            }
            else
            {
                PacketConvert(new SyncCommandRequest { ID = commandID, Length = (byte)length, Count = (byte)count, Data = data });
            }
        }

        public void SyncCommand(ISyncCommandInfo info)
        {
            // The info object supplies the packet ID, the per-entry length, the entry count and
            // the data bytes.
            SyncCommand(info.PacketID, info.PacketContentLength, info.Count, info.GetBytes());
        }

        public void TurnOnBoardPower()
        {
            PacketConvert(new BoardPowerControlRequest());
        }

        public void WriteBatchData(byte id, UserData data)
        {
            PacketConvert(new WriteBatchDataRequest { ID = id, Data = data });
        }

        public void WriteData(byte id, byte dataID, byte[] data)
        {
            PacketConvert(new WriteDataRequest { ID = id, DataID = dataID, Data = data });
        }

        public void WriteProtectBatchData(byte id, ProtectedData data)
        {
            PacketConvert(new WriteProtectBatchDataRequest { ID = id, Data = data });
        }

        /// <summary>
        /// Converts the packet to bytes, sets its length and checksum and sends it.
        /// </summary>
        /// <param name="packet">The packet.</param>
        private void PacketConvert(object packet)
        {
            // Serialises the request; the length arithmetic below treats five of its bytes as
            // framing.
            byte[] packetBytes = PacketConverterEx.GetBytes(packet, false);

            // 对于字长过长的包 需要额外的处理
            if (packetBytes.Length - 5 > 255 && packetBytes.Length - 7 > 255)
            {
                // DataLength_EXT
                byte[] LengthWide = BitConverter.GetBytes((ushort)(packetBytes.Length - 7));
                // 第四个字节是255
                packetBytes[3] = 255;
                // 第5，6个字节是DataLength_EXT(16bit)
                packetBytes[4] = LengthWide[0];
                packetBytes[5] = LengthWide[1];
            }
            else
            {
                // The length byte holds the body length: the packet less 5 framing bytes.
                packetBytes[3] = (byte)(packetBytes.Length - 5);
            }

            // The checksum step runs after the length fields are final, so it sees the bytes that
            // are actually sent.
            packetBytes.AppendCheckSum();
            // The same array is handed to subscribers as the finished packet.
            OnDataSent(new SerialDataEventArgs(packetBytes));
        }
    }
}
