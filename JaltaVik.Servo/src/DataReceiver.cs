/*
 * Turns serial bytes that arrive in arbitrary chunks into typed servo reply objects. AppendData
 * adds each chunk to a ByteBuffer kept across calls and then scans it. The scan looks for the
 * two-byte header, waits until the whole frame announced by the length byte is present, converts
 * the frame by its command byte and raises the event for that reply type. Bytes of a frame that is
 * still incomplete stay in the buffer for the next call. Chunks must therefore be appended in
 * arrival order, and because the buffer has no locking, calls must not overlap.
 */
using System;
using BrightJade;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.Servo
{
    /// <summary>
    /// Packet Receiver: finds the servo replies (header 0x1C05) in the received bytes and raises
    /// one event per reply.
    /// </summary>
    public class DataReceiver : IDataReceiver
    {
        /// <summary>
        /// Compared with the value ReadUShort(false) gives for the first two bytes of each
        /// candidate frame.
        /// </summary>
        private ushort _headerCode = 0x1c05;
        /// <summary>
        /// The smallest frame has an empty body: two header bytes, a command byte, a length byte
        /// and one closing byte. With fewer bytes available the scan stops and waits.
        /// </summary>
        private int _minPacketLength = 5;

        // Packet data buffer.
        private ByteBuffer _dataBuffer;

        /// <summary>
        /// One event per reply type. Handlers run synchronously inside AppendData, on whatever
        /// thread calls it, before the scan moves on to the next frame.
        /// </summary>
        public event EventHandler<DataEventArgs<MonitorResponse>> MonitorResponsed;
        /// <summary>
        /// Carries MoveOnAngleModeExByInterval replies; the switch below raises it for that command
        /// code.
        /// </summary>
        public event EventHandler<DataEventArgs<MoveOnAngleModeExByIntervalResponse>> MoveOnAngleModeExByTimeResponsed;
        public event EventHandler<DataEventArgs<MoveOnAngleModeExByVelocityResponse>> MoveOnAngleModeExByVelocityResponsed;
        public event EventHandler<DataEventArgs<MoveOnAngleModeResponse>> MoveOnAngleModeResponsed;
        public event EventHandler<DataEventArgs<MoveOnDampingModeResponse>> MoveOnDampingModeResponsed;
        /// <summary>
        /// Carries MoveOnMultiTurnAngleModeExByInterval replies and is raised for that command
        /// code.
        /// </summary>
        public event EventHandler<DataEventArgs<MoveOnMultiTurnAngleModeExByIntervalResponse>> MoveOnMultiTurnAngleModeExByTimeResponsed;
        public event EventHandler<DataEventArgs<MoveOnMultiTurnAngleModeExByVelocityResponse>> MoveOnMultiTurnAngleModeExByVelocityResponsed;
        public event EventHandler<DataEventArgs<MoveOnMultiTurnAngleModeResponse>> MoveOnMultiTurnAngleModeResponsed;
        public event EventHandler<DataEventArgs<MoveOnWheelModeResponse>> MoveOnWheelModeResponsed;
        public event EventHandler<DataEventArgs<PingResponse>> PingResponsed;
        public event EventHandler<DataEventArgs<ReadAngleResponse>> ReadAngleResponsed;
        public event EventHandler<DataEventArgs<ReadBatchDataResponse>> ReadBatchDataResponsed;
        public event EventHandler<DataEventArgs<ReadDataResponse>> ReadDataResponsed;
        public event EventHandler<DataEventArgs<ReadMultiTurnAngleResponse>> ReadMultiTurnAngleResponsed;
        /// <summary>
        /// This event and WriteProtectBatchDataResponsed carry reply types from the
        /// Internal.Protocol namespace, matched by codes from that namespace's own PacketFlagRx
        /// enum.
        /// </summary>
        public event EventHandler<DataEventArgs<Internal.Protocol.ReadProtectBatchDataResponse>> ReadProtectBatchDataResponsed;
        public event EventHandler<DataEventArgs<ResetMultiTurnAngleResponse>> ResetMultiTurnAngleResponsed;
        public event EventHandler<DataEventArgs<ResetUserDataResponse>> ResetUserDataResponsed;
        public event EventHandler<DataEventArgs<SetOriginPointResponse>> SetOriginPointResponsed;
        public event EventHandler<DataEventArgs<StopOnControlModeResponse>> StopOnControlModeResponsed;
        public event EventHandler<DataEventArgs<WriteBatchDataResponse>> WriteBatchDataResponsed;
        public event EventHandler<DataEventArgs<WriteDataResponse>> WriteDataResponsed;
        public event EventHandler<DataEventArgs<Internal.Protocol.WriteProtectBatchDataResponse>> WriteProtectBatchDataResponsed;

        /// <summary>
        /// Initializes a new instance of the DataReceiver class.
        /// </summary>
        public DataReceiver()
        {
        }

        /// <summary>
        /// Appends the data specified to the packet receiver.
        /// </summary>
        /// <param name="data">Data to be received by the packet receiver.</param>
        public void AppendData(byte[] data)
        {
            // Step 1: Append data to buffer
            if (_dataBuffer == null || _dataBuffer.BytesAvailable == 0)
            {
                // Once every earlier byte has been consumed, the buffer is replaced by one over
                // the new chunk, so spent bytes are not carried along. A partial frame left from
                // the last call keeps BytesAvailable above zero and takes the other branch, where
                // the chunk is added behind it.
                _dataBuffer = new ByteBuffer(data, true);
            }
            else
            {
                // Extend data buffer
                _dataBuffer.Extend(data.Length);
                // Write
                _dataBuffer.WriteBytes(data);
            }

            // Each pass does one of four things: it handles one frame, skips one unknown frame,
            // slides one byte, or leaves the loop on an incomplete frame.
            while (_dataBuffer.BytesAvailable >= _minPacketLength)
            {
                // Reads two bytes as a candidate header. Both branches below move the position
                // back, so a matching header is not lost.
                ushort headerCode = _dataBuffer.ReadUShort(false);
                // 寻找帧头
                if (headerCode == _headerCode)
                {
                    // After a header match, the next two bytes are the command code and the body
                    // length.
                    byte cmdCode = _dataBuffer.ReadByte();
                    byte dataLength = _dataBuffer.ReadByte();
                    // Rewinds over the four bytes just read, so both the converter and the skip in
                    // the default case start at the header.
                    _dataBuffer.Previous(4);
                    // 要求BytesAvailable必须大于数据包的长度
                    if (_dataBuffer.BytesAvailable >= (dataLength + 5))
                    {
                        // The check above counts five framing bytes around the body. A length byte
                        // of 3 needs 8 bytes available; with only 7, the loop breaks and keeps
                        // them for later.
                        switch (cmdCode)
                        {
                            // In the handled cases the buffer position afterwards is wherever
                            // GetObject stopped reading; only the default case skips a frame
                            // explicitly.
                            case (byte)PacketFlagRx.Monitor:
                                Raise(MonitorResponsed, PacketConverterEx.GetObject<MonitorResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.MoveOnAngleModeExByInterval:
                                Raise(MoveOnAngleModeExByTimeResponsed, PacketConverterEx.GetObject<MoveOnAngleModeExByIntervalResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.MoveOnAngleModeExByVelocity:
                                Raise(MoveOnAngleModeExByVelocityResponsed, PacketConverterEx.GetObject<MoveOnAngleModeExByVelocityResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.MoveOnAngleMode:
                                Raise(MoveOnAngleModeResponsed, PacketConverterEx.GetObject<MoveOnAngleModeResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.MoveOnDampingMode:
                                Raise(MoveOnDampingModeResponsed, PacketConverterEx.GetObject<MoveOnDampingModeResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.MoveOnMultiTurnAngleModeExByInterval:
                                Raise(MoveOnMultiTurnAngleModeExByTimeResponsed, PacketConverterEx.GetObject<MoveOnMultiTurnAngleModeExByIntervalResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.MoveOnMultiTurnAngleModeExByVelocity:
                                Raise(MoveOnMultiTurnAngleModeExByVelocityResponsed, PacketConverterEx.GetObject<MoveOnMultiTurnAngleModeExByVelocityResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.MoveOnMultiTurnAngleMode:
                                Raise(MoveOnMultiTurnAngleModeResponsed, PacketConverterEx.GetObject<MoveOnMultiTurnAngleModeResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.MoveOnWheelMode:
                                Raise(MoveOnWheelModeResponsed, PacketConverterEx.GetObject<MoveOnWheelModeResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.Ping:
                                Raise(PingResponsed, PacketConverterEx.GetObject<PingResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.ReadAngle:
                                Raise(ReadAngleResponsed, PacketConverterEx.GetObject<ReadAngleResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.ReadBatchData:
                                Raise(ReadBatchDataResponsed, PacketConverterEx.GetObject<ReadBatchDataResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.ReadData:
                                {
                                    // Decodes the generic reply first, then fills Value from its
                                    // raw Data bytes according to DataID.
                                    ReadDataResponse readDataRsp = PacketConverterEx.GetObject<ReadDataResponse>(_dataBuffer, false);
                                    // Value is boxed as the type of the data read; the panel
                                    // unboxes it with exactly these types. An unlisted DataID
                                    // leaves Value unset.
                                    switch (readDataRsp.DataID)
                                    {
                                        case DataConst.Status:
                                            // Status is a single byte, so Value holds a byte.
                                            readDataRsp.Value = readDataRsp.Data[0];
                                            break;
                                        case DataConst.Voltage:
                                        case DataConst.Current:
                                        case DataConst.Power:
                                        case DataConst.Temperature:
                                        case DataConst.Model:
                                        case DataConst.Version:
                                            // These IDs hold two bytes, read in the machine's byte
                                            // order, giving a ushort. Data shorter than two bytes
                                            // makes BitConverter throw.
                                            readDataRsp.Value = BitConverter.ToUInt16(readDataRsp.Data, 0);
                                            break;
                                        case DataConst.SerialNumber:
                                            // SerialNumber holds four bytes, giving a uint; fewer
                                            // than four makes BitConverter throw.
                                            readDataRsp.Value = BitConverter.ToUInt32(readDataRsp.Data, 0);
                                            break;
                                    }
                                    // Raised only after Value is filled, so handlers see the
                                    // decoded value.
                                    Raise(ReadDataResponsed, readDataRsp);
                                    break;
                                }
                            case (byte)PacketFlagRx.ReadMultiTurnAngle:
                                Raise(ReadMultiTurnAngleResponsed, PacketConverterEx.GetObject<ReadMultiTurnAngleResponse>(_dataBuffer, false));
                                break;
                            // This case and the WriteProtectedBatch case take their codes from the
                            // internal PacketFlagRx enum. C# rejects duplicate case constants, so
                            // these codes cannot equal any public one.
                            case (byte)Internal.Protocol.PacketFlagRx.ReadProtectedBatch:
                                Raise(ReadProtectBatchDataResponsed, PacketConverterEx.GetObject<Internal.Protocol.ReadProtectBatchDataResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.ResetMultiTurnAngle:
                                Raise(ResetMultiTurnAngleResponsed, PacketConverterEx.GetObject<ResetMultiTurnAngleResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.ResetUserData:
                                Raise(ResetUserDataResponsed, PacketConverterEx.GetObject<ResetUserDataResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.SetOriginPoint:
                                Raise(SetOriginPointResponsed, PacketConverterEx.GetObject<SetOriginPointResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.StopOnControlMode:
                                Raise(StopOnControlModeResponsed, PacketConverterEx.GetObject<StopOnControlModeResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.WriteBatchData:
                                Raise(WriteBatchDataResponsed, PacketConverterEx.GetObject<WriteBatchDataResponse>(_dataBuffer, false));
                                break;
                            case (byte)PacketFlagRx.WriteData:
                                Raise(WriteDataResponsed, PacketConverterEx.GetObject<WriteDataResponse>(_dataBuffer, false));
                                break;
                            case (byte)Internal.Protocol.PacketFlagRx.WriteProtectedBatch:
                                Raise(WriteProtectBatchDataResponsed, PacketConverterEx.GetObject<Internal.Protocol.WriteProtectBatchDataResponse>(_dataBuffer, false));
                                break;
                            default:
                                // An unknown command is skipped as a whole frame, so parsing
                                // resumes at the next packet.
                                _dataBuffer.Next(dataLength + 5);
                                break;
                        }
                    }
                    else
                    {
                        // Leaving here keeps an incomplete packet intact until more data arrives.
                        break;
                    }
                }
                else
                {
                    // With no header match the search slides forward one byte.
                    _dataBuffer.Previous(1);
                }
            }
        }

        #region Events
        /// <summary>
        /// Raises the event given with the packet; a reply with no subscriber is dropped.
        /// </summary>
        protected virtual void Raise<T>(EventHandler<DataEventArgs<T>> handler, T packet)
        {
            // handler arrives as a parameter, so the null check and the call see the same delegate
            // even if subscriptions change in between.
            if (handler != null)
            {
                // Each reply gets its own event args object wrapping the converted packet.
                handler(this, new DataEventArgs<T>(packet));
            }
        }
        #endregion
    }
}
