/*
 * Scans received bytes for servo frames, turns each complete frame into a typed request or
 * response object and passes it to AppendDump, then returns the dump text built during the call.
 * Every frame is a two-byte header code, a flag byte, a length byte, packetLength body bytes and a
 * trailing checksum byte, which makes packetLength + 5 bytes in all. The header code chooses among
 * three flag tables, and the flag chooses the class that PacketConverterEx.GetObject builds from
 * the buffer. Bytes that match no header are stepped over one at a time. With isContinued set, the
 * unread tail is compacted and stored in ByteBufferMap under the pipe name.
 */
using JaltaVik.Servo.Protocol;

namespace JaltaVik.Servo
{
    /// <summary>
    /// 舵机报文解码器
    /// </summary>
    public class Decoder : BrightJade.DecoderBase
    {
        /// <summary>
        /// Header code of frames decoded into response classes; besides the PacketFlagRx values,
        /// the two protected batch response flags are also matched under it.
        /// </summary>
        private ushort _headerCodeRx = 0x1C05;
        /// <summary>
        /// Header code of ordinary request frames, which are decoded with the PacketFlagTx table.
        /// </summary>
        private ushort _headerCodeTx = 0x4C12;
        /// <summary>
        /// Header code of protected request frames. It is the same value ProtectedRequestHeader
        /// puts in CheckCode, so requests built from that class are routed to the third branch.
        /// </summary>
        private ushort _headerCodeInternalTx = 0x4D13;
        /// <summary>
        /// Size of a frame with an empty body: two header bytes, the flag, the length and the
        /// checksum. The loop needs at least this many bytes before it peeks at a header, so a
        /// fragment shorter than this at the end of the buffer is left unread.
        /// </summary>
        private int _minPacketLength = 5;

        /// <summary>
        /// 返回按照管道分类的报文结果
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isContinued"></param>
        /// <param name="pipe"></param>
        /// <returns></returns>
        public override string DumpFromData(byte[] data, bool isContinued = false, string pipe = null)
        {
            // The three holders are reassigned on every pass. Each case that builds an object
            // assigns one before its AppendDump, while every default case leaves through continue
            // before reaching it.
            Protocol.RequestHeader request;
            Protocol.ResponseHeader response;
            Internal.Protocol.ProtectedRequestHeader internalProtocol;
            // Cleared first, so the returned text covers only frames decoded in this call, even
            // though DumpContainer outlives the call.
            DumpContainer.Clear();
            // Every read and skip below goes through this buffer. Whenever bytes are skipped
            // without decoding, its Flag counter is moved by the same amount.
            DataBuffer = GetDataBuffer(data, isContinued, pipe);
            // 每帧报文的最少长度
            //    2 bytes       1 byte  1 byte  
            // [帧头] [ID] [LEN]   XX XX XX XX           [CHECKSUM]
            while(DataBuffer.BytesAvailable >= _minPacketLength)
            {
                // 解码数据头
                ushort headerCode = DataBuffer.ReadUShort(false);
                // Flag and length are peeked only to pick a branch and to size the frame. The four
                // bytes are rewound next, so GetObject starts reading at the first header byte.
                byte packetFlag = DataBuffer.ReadByte();
                byte packetLength = DataBuffer.ReadByte();
                // 退回4个字节
                DataBuffer.Previous(4);
                // The length test in each branch uses break outside the switch, so it leaves the
                // while loop: a frame whose header arrived but whose body did not stops the whole
                // scan instead of being skipped. For example, packetLength 3 needs 8 bytes; with 7
                // available, decoding stops there, and if isContinued is set those 7 bytes are
                // kept for the next call.
                if(headerCode == _headerCodeRx)
                {
                    // 确保是完整的帧(Header + Body)
                    if(DataBuffer.BytesAvailable < packetLength + 5) { break; }
                    // Every case passes the whole buffer to GetObject for the class that matches
                    // the flag. A break in these cases only ends the switch, after which the
                    // object goes to AppendDump.
                    switch(packetFlag)
                    {
                        //应答帧
                        case (byte)PacketFlagRx.Ping:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.PingResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.ResetUserData:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.ResetUserDataResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.ReadData:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.ReadDataResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.WriteData:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.WriteDataResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.ReadBatchData:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.ReadBatchDataResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.WriteBatchData:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.WriteBatchDataResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.MoveOnWheelMode:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnWheelModeResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.MoveOnAngleMode:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnAngleModeResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.MoveOnDampingMode:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnDampingModeResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.ReadAngle:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.ReadAngleResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.MoveOnAngleModeExByInterval:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnAngleModeExByIntervalResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.MoveOnAngleModeExByVelocity:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnAngleModeExByVelocityResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.MoveOnMultiTurnAngleMode:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnMultiTurnAngleModeResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.MoveOnMultiTurnAngleModeExByInterval:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnMultiTurnAngleModeExByIntervalResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.MoveOnMultiTurnAngleModeExByVelocity:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnMultiTurnAngleModeExByVelocityResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.ReadMultiTurnAngle:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.ReadMultiTurnAngleResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.ResetMultiTurnAngle:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.ResetMultiTurnAngleResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.Monitor:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.MonitorResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.SetOriginPoint:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.SetOriginPointResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.StopOnControlMode:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.StopOnControlModeResponse>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagRx.DataDump:
                            response = BrightJade.PacketConverterEx.GetObject<Protocol.DataDumpResponse>(DataBuffer, false);
                            break;
                        // Protected batch responses use the shared response header, so their
                        // Internal.Protocol flags are listed in this table beside the public ones.
                        case (byte)Internal.Protocol.PacketFlagRx.ReadProtectedBatch:
                            response = BrightJade.PacketConverterEx.GetObject<Internal.Protocol.ReadProtectBatchDataResponse>(DataBuffer, false);
                            break;
                        case (byte)Internal.Protocol.PacketFlagRx.WriteProtectedBatch:
                            response = BrightJade.PacketConverterEx.GetObject<Internal.Protocol.WriteProtectBatchDataResponse>(DataBuffer, false);
                            break;

                        // For example, a length byte of 6 under an unknown flag skips 11 bytes,
                        // landing just past that frame's checksum.
                        default:
                            // Unknown flag under a known header: skip the whole frame
                            // (packetLength + 5 bytes) and rescan. Flag must always move by
                            // the same count as the read position.
                            DataBuffer.Next(packetLength + 5);
                            DataBuffer.Flag += packetLength + 5;
                            continue;
                    }
                    // pipe is passed as given and may still be null or empty here; the main
                    // default is applied only after the loop.
                    AppendDump(response, pipe);
                }
                else if(headerCode == _headerCodeTx)
                {
                    // Same completeness rule as the response branch: a partial request frame ends
                    // the scan.
                    if(DataBuffer.BytesAvailable < packetLength + 5) { break; }
                    // The request table also accepts BeginAsync, EndAsync, SyncCommand and
                    // BoardPowerControl, flags that have no case in the response table.
                    switch(packetFlag)
                    {
                        //请求帧
                        case (byte)PacketFlagTx.Ping:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.PingRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.ResetUserData:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.ResetUserDataRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.ReadData:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.ReadDataRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.WriteData:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.WriteDataRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.ReadBatchData:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.ReadBatchDataRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.WriteBatchData:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.WriteBatchDataRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.MoveOnWheelMode:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnWheelModeRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.MoveOnAngleMode:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnAngleModeRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.MoveOnDampingMode:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnDampingModeRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.ReadAngle:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.ReadAngleRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.MoveOnAngleModeExByInterval:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnAngleModeExByIntervalRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.MoveOnAngleModeExByVelocity:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnAngleModeExByVelocityRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.MoveOnMultiTurnAngleMode:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnMultiTurnAngleModeRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.MoveOnMultiTurnAngleModeExByInterval:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnMultiTurnAngleModeExByIntervalRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.MoveOnMultiTurnAngleModeExByVelocity:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.MoveOnMultiTurnAngleModeExByVelocityRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.ReadMultiTurnAngle:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.ReadMultiTurnAngleRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.ResetMultiTurnAngle:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.ResetMultiTurnAngleRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.BeginAsync:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.BeginAsyncRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.EndAsync:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.EndAsyncRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.Monitor:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.MonitorRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.SetOriginPoint:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.SetOriginPointRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.StopOnControlMode:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.StopOnControlModeRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.SyncCommand:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.SyncCommandRequest>(DataBuffer, false);
                            break;
                        case (byte)PacketFlagTx.DataDump:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.DataDumpRequest>(DataBuffer, false);
                            break;
                        case (byte)Protocol.PacketFlagTx.BoardPowerControl:
                            request = BrightJade.PacketConverterEx.GetObject<Protocol.BoardPowerControlRequest>(DataBuffer, false);
                            break;

                        default:
                            // Unknown request flag: the frame is dropped using its own length
                            // byte, with Flag kept in step as in the response branch.
                            DataBuffer.Next(packetLength + 5);
                            DataBuffer.Flag += packetLength + 5;
                            continue;
                    }
                    AppendDump(request, pipe);
                }
                else if(headerCode == _headerCodeInternalTx)
                {
                    // Protected request frames obey the same length rule, and only the two
                    // protected batch flags are recognised. Any other flag under this header is
                    // skipped as a whole frame.
                    if(DataBuffer.BytesAvailable < packetLength + 5) { break; }
                    switch(packetFlag)
                    {
                        //请求帧
                        case (byte)Internal.Protocol.PacketFlagTx.ReadProtectedBatch:
                            // Both protected request classes derive from ProtectedRequestHeader,
                            // not RequestHeader, so they need a holder of their own.
                            internalProtocol = BrightJade.PacketConverterEx.GetObject<Internal.Protocol.ReadProtectBatchDataRequest>(DataBuffer, false);
                            break;
                        case (byte)Internal.Protocol.PacketFlagTx.WriteProtectedBatch:
                            internalProtocol = BrightJade.PacketConverterEx.GetObject<Internal.Protocol.WriteProtectBatchDataRequest>(DataBuffer, false);
                            break;

                        default:
                            DataBuffer.Next(packetLength + 5);
                            DataBuffer.Flag += packetLength + 5;
                            continue;
                    }
                    AppendDump(internalProtocol, pipe);
                }
                else
                {
                    // No known header at this position, so the scan moves on by a single byte
                    // rather than a whole frame, because a header may begin at any offset after
                    // stray bytes.
                    DataBuffer.Next(1);
                    DataBuffer.Flag++;
                    continue;
                }
            }
            // 检查管道参数
            if(string.IsNullOrEmpty(pipe))
            {
                // 主管道
                pipe = "main";
            }
            // 更新与同步缓存区
            if(!isContinued)
            {
                // 不连续
                if(ByteBufferMap.ContainsKey(pipe))
                {
                    // Without isContinued, any buffer an earlier continued call stored for this
                    // pipe is reset. Nothing from this call is saved, so a partial frame at the
                    // end of the data is not carried forward.
                    ByteBufferMap[pipe].Reset();
                }
            }
            else
            {
                // 缓存剩余数据
                DataBuffer.CompactUnread();
                // With isContinued, the unread remainder, such as a partial frame, is compacted,
                // and the buffer is stored under the pipe name, which is main when none was given.
                ByteBufferMap[pipe] = DataBuffer;
            }

            // An input with no complete frame returns the text of a freshly cleared DumpContainer.
            return DumpContainer.ToString();
        }
    }
}
