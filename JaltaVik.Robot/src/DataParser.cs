/*
 * Turns byte chunks received from the robot controller into typed response objects and raises one
 * event for each decoded frame. AppendData keeps unread bytes in _dataBuffer across calls and
 * scans them one byte at a time for one of four two-byte headers. The header then picks the
 * handling. 0xAFFA frames become Mode01Response. 0x4C13 frames carry a command code and a body
 * length that select one of the new-protocol response types. 0x2C3B and 0xD3C4 headers are stepped
 * over. Each On... method only forwards to its event, so handlers run synchronously inside
 * AppendData, and an incomplete frame waits in the buffer for a later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrightJade;
using JaltaVik.Robot.Protocol;
using JaltaVik.Robot.Protocol.New;

namespace JaltaVik.Robot
{
    #region 数据解析中心
    /// <summary>
    /// 数据解析中心
    /// 从数据流中解析出实际的包
    /// </summary>
    public class DataParser
    {
        #region 事件
        #region 旧协议响应

        /// <summary>
        /// Mode01Responsed is raised from AppendData once for each complete 0xAFFA frame, before
        /// the loop looks for the next frame.
        /// </summary>
        public event EventHandler<DataEventArgs<Mode01Response>> Mode01Responsed;
        public event EventHandler<DataEventArgs<Mode04Response>> Mode04Responsed;
        public event EventHandler<DataEventArgs<Mode09Response>> Mode09Responsed;
        public event EventHandler<DataEventArgs<Mode11Response>> Mode11Responsed;
        #endregion

        #region 新协议响应
        /// <summary>
        /// Each new-protocol event belongs to one decimal command code of a complete 0x4C13 frame
        /// and fires right after that frame's response object is built.
        /// </summary>
        public event EventHandler<DataEventArgs<TransmissionModeSettingResponse>> TransmissionModeSettingResponsed;

        public event EventHandler<DataEventArgs<ClearAllDataResponse>> ClearAllDataResponsed;

        public event EventHandler<DataEventArgs<QueryMemorySizeResponse>> QueryMemorySizeResponsed;

        public event EventHandler<DataEventArgs<QueryActionListResponse>> QueryActionListResponsed;

        public event EventHandler<DataEventArgs<QueryActionResponse>> QueryActionResponsed;

        public event EventHandler<DataEventArgs<AddActionResponse>> AddActionResponsed;

        public event EventHandler<DataEventArgs<DeleteActionResponse>> DeleteActionResponsed;

        public event EventHandler<DataEventArgs<QueryMacroListResponse>> QueryMacroListResponsed;


        public event EventHandler<DataEventArgs<QueryMacroResponse>> QueryMacroResponsed;

        public event EventHandler<DataEventArgs<AddMacroResponse>> AddMacroResponsed;

        public event EventHandler<DataEventArgs<DeleteMacroResponse>> DeleteMacroResponsed;


        public event EventHandler<DataEventArgs<ExecuteMacroResponse>> ExecuteMacroResponsed;

        public event EventHandler<DataEventArgs<QueryJoystickTableListResponse>> QueryJoystickTableListResponsed;

        public event EventHandler<DataEventArgs<QueryJoystickTableResponse>> QueryJoystickTableResponsed;

        public event EventHandler<DataEventArgs<AddJoystickTableResponse>> AddJoystickTableResponsed;

        public event EventHandler<DataEventArgs<DeleteJoystickTableResponse>> DeleteJoystickTableResponsed;


        public event EventHandler<DataEventArgs<SetActiveJoystickTableResponse>> SetActiveJoystickTableResponsed;

        public event EventHandler<DataEventArgs<QueryActiveJoystickTableResponse>> QueryActiveJoystickTableResponsed;

        public event EventHandler<DataEventArgs<QueryServoParameterResponse>> QueryServoParameterResponsed;

        public event EventHandler<DataEventArgs<AddServoParameterResponse>> AddServoParameterResponsed;

        public event EventHandler<DataEventArgs<WriteProjectIDResponse>> WriteProjectIDResponsed;

        public event EventHandler<DataEventArgs<QueryProjectIDResponse>> QueryProjectIDResponsed;

        public event EventHandler<DataEventArgs<QueryServoListResponse>> QueryServoListResponsed;

        public event EventHandler<DataEventArgs<QueryServoResponse>> QueryServoResponsed;

        public event EventHandler<DataEventArgs<SetServoParameterResponse>> SetServoParameterResponsed;

        public event EventHandler<DataEventArgs<SetAngleUnitResponse>> SetAngleUnitResponsed;
        #endregion
        #endregion

        #region 事件触发函数
        #region 旧协议
        /// <summary>
        /// Each On... method uses this parser as the sender; being protected virtual, a subclass
        /// can act on a response before the event or in place of it.
        /// </summary>
        protected virtual void OnMode01Responsed(DataEventArgs<Mode01Response> e)
        {
            // The field is null while no handler is attached, and invoking a null delegate would
            // throw NullReferenceException, so the check keeps a frame with no subscriber from
            // breaking the parse loop.
            if (Mode01Responsed != null)
            {
                Mode01Responsed(this, e);
            }
        }
        protected virtual void OnMode04Responsed(DataEventArgs<Mode04Response> e)
        {
            if (Mode04Responsed != null)
            {
                Mode04Responsed(this, e);
            }
        }

        protected virtual void OnMode09Responsed(DataEventArgs<Mode09Response> e)
        {
            if (Mode09Responsed != null)
            {
                Mode09Responsed(this, e);
            }
        }

        protected virtual void OnMode11Responsed(DataEventArgs<Mode11Response> e)
        {
            if (Mode11Responsed != null)
            {
                Mode11Responsed(this, e);
            }
        }
        #endregion
        #region 新协议
        /// <summary>
        /// Called only for command 10011, after _isNewProtocol has already been updated for that
        /// reply.
        /// </summary>
        protected virtual void OnTransmissionModeSettingResponsed(DataEventArgs<TransmissionModeSettingResponse> e)
        {
            if (TransmissionModeSettingResponsed != null)
            {
                TransmissionModeSettingResponsed(this, e);
            }
        }

        protected virtual void OnClearAllDataResponsed(DataEventArgs<ClearAllDataResponse> e)
        {
            if (ClearAllDataResponsed != null)
            {
                ClearAllDataResponsed(this, e);
            }
        }

        protected virtual void OnQueryMemorySizeResponsed(DataEventArgs<QueryMemorySizeResponse> e)
        {
            if (QueryMemorySizeResponsed != null)
            {
                QueryMemorySizeResponsed(this, e);
            }
        }

        protected virtual void OnQueryServoListResponsed(DataEventArgs<QueryServoListResponse> e)
        {
            if (QueryServoListResponsed != null)
            {
                QueryServoListResponsed(this, e);
            }
        }

        protected virtual void OnQueryServoResponsed(DataEventArgs<QueryServoResponse> e)
        {
            if (QueryServoResponsed != null)
            {
                QueryServoResponsed(this, e);
            }
        }

        protected virtual void OnSetServoParameterResponsed(DataEventArgs<SetServoParameterResponse> e)
        {
            if (SetServoParameterResponsed != null)
            {
                SetServoParameterResponsed(this, e);
            }
        }

        protected virtual void OnQueryActionListResponsed(DataEventArgs<QueryActionListResponse> e)
        {
            if (QueryActionListResponsed != null)
            {
                QueryActionListResponsed(this, e);
            }
        }

        protected virtual void OnQueryActionResponsed(DataEventArgs<QueryActionResponse> e)
        {
            if (QueryActionResponsed != null)
            {
                QueryActionResponsed(this, e);
            }
        }

        protected virtual void OnAddActionResponsed(DataEventArgs<AddActionResponse> e)
        {
            if (AddActionResponsed != null)
            {
                AddActionResponsed(this, e);
            }
        }

        protected virtual void OnDeleteActionResponsed(DataEventArgs<DeleteActionResponse> e)
        {
            if (DeleteActionResponsed != null)
            {
                DeleteActionResponsed(this, e);
            }
        }

        protected virtual void OnQueryMacroListResponsed(DataEventArgs<QueryMacroListResponse> e)
        {
            if (QueryMacroListResponsed != null)
            {
                QueryMacroListResponsed(this, e);
            }
        }

        protected virtual void OnQueryMacroResponsed(DataEventArgs<QueryMacroResponse> e)
        {
            if (QueryMacroResponsed != null)
            {
                QueryMacroResponsed(this, e);
            }
        }

        protected virtual void OnAddMacroResponsed(DataEventArgs<AddMacroResponse> e)
        {
            if (AddMacroResponsed != null)
            {
                AddMacroResponsed(this, e);
            }
        }

        protected virtual void OnDeleteMacroResponsed(DataEventArgs<DeleteMacroResponse> e)
        {
            if (DeleteMacroResponsed != null)
            {
                DeleteMacroResponsed(this, e);
            }
        }

        protected virtual void OnExecuteMacroResponsed(DataEventArgs<ExecuteMacroResponse> e)
        {
            if (ExecuteMacroResponsed != null)
            {
                ExecuteMacroResponsed(this, e);
            }
        }

        protected virtual void OnQueryJoystickTableListResponsed(DataEventArgs<QueryJoystickTableListResponse> e)
        {
            if (QueryJoystickTableListResponsed != null)
            {
                QueryJoystickTableListResponsed(this, e);
            }
        }

        protected virtual void OnQueryJoystickTableResponsed(DataEventArgs<QueryJoystickTableResponse> e)
        {
            if (QueryJoystickTableResponsed != null)
            {
                QueryJoystickTableResponsed(this, e);
            }
        }

        protected virtual void OnAddJoystickTableResponsed(DataEventArgs<AddJoystickTableResponse> e)
        {
            if (AddJoystickTableResponsed != null)
            {
                AddJoystickTableResponsed(this, e);
            }
        }

        protected virtual void OnDeleteJoystickTableResponsed(DataEventArgs<DeleteJoystickTableResponse> e)
        {
            if (DeleteJoystickTableResponsed != null)
            {
                DeleteJoystickTableResponsed(this, e);
            }
        }

        protected virtual void OnSetActiveJoystickTableResponsed(DataEventArgs<SetActiveJoystickTableResponse> e)
        {
            if (SetActiveJoystickTableResponsed != null)
            {
                SetActiveJoystickTableResponsed(this, e);
            }
        }

        protected virtual void OnQueryActiveJoystickTableResponsed(DataEventArgs<QueryActiveJoystickTableResponse> e)
        {
            if (QueryActiveJoystickTableResponsed != null)
            {
                QueryActiveJoystickTableResponsed(this, e);
            }
        }

        protected virtual void OnQueryServoParameterResponsed(DataEventArgs<QueryServoParameterResponse> e)
        {
            if (QueryServoParameterResponsed != null)
            {
                QueryServoParameterResponsed(this, e);
            }
        }

        protected virtual void OnAddServoParameterResponsed(DataEventArgs<AddServoParameterResponse> e)
        {
            if (AddServoParameterResponsed != null)
            {
                AddServoParameterResponsed(this, e);
            }
        }

        protected virtual void OnWriteProjectIDResponsed(DataEventArgs<WriteProjectIDResponse> e)
        {
            if (WriteProjectIDResponsed != null)
            {
                WriteProjectIDResponsed(this, e);
            }
        }

        protected virtual void OnQueryProjectIDResponsed(DataEventArgs<QueryProjectIDResponse> e)
        {
            if (QueryProjectIDResponsed != null)
            {
                QueryProjectIDResponsed(this, e);
            }
        }

        protected virtual void OnSetAngleUnitResponsed(DataEventArgs<SetAngleUnitResponse> e)
        {
            if (SetAngleUnitResponsed != null)
            {
                SetAngleUnitResponsed(this, e);
            }
        }
        #endregion
        #endregion

        #region 公共属性
        /// <summary>
        /// 最小响应包长度
        /// 长度的尺寸
        /// </summary>
        int _minPacketLength = 6;
        #endregion

        #region 辅助属性
        /// <summary>
        /// 保存不同内置模式下的响应长度
        /// </summary>
        int[] _responseLength = new int[13] { 
                0,
                12,
                0,
                0,
                14,
                0,
                0,
                0,
                0,
                10,
                0,
                6,
                0 
        };

        /// <summary>
        /// 包头列表
        /// </summary>
        List<ushort> _headerList;

        /// <summary>
        /// Whether this is zero or not decides the value _isNewProtocol takes when a 10011 reply
        /// arrives.
        /// </summary>
        byte _requestProtocolMode;

        /// <summary>
        /// Rewritten on every 10011 reply: true when _requestProtocolMode is non-zero, false
        /// otherwise.
        /// </summary>
        bool _isNewProtocol;

        /// <summary>
        /// Carries unread bytes from one AppendData call to the next, so a header or body split
        /// across chunks is parsed once the rest arrives; null before the first call.
        /// </summary>
        ByteBuffer _dataBuffer;
        #endregion

        #region 构造函数
        /// <summary>
        /// Registers the only values the scan in AppendData accepts as frame starts: 0x2C3B, 0xAFFA
        /// and 0xD3C4 lead old-protocol frames and 0x4C13 new ones. Any other two-byte value is
        /// slid past as noise.
        /// </summary>
        public DataParser()
        {
            _headerList = new List<ushort>();
            _headerList.Add(0x2C3B);
            _headerList.Add(0xAFFA);
            _headerList.Add(0xD3C4);
            _headerList.Add(0x4C13);
        }
        #endregion

        /// <summary>
        /// 解析基本逻辑:
        /// 1 维护一个缓冲区
        /// 2 从缓冲区中找包头
        /// 2.1 如果没找到包头, 那么清空数据流
        /// 2.2 如果包头长度不足, 那么等下次再说
        /// 2.3 如果找到包头, 则清空之前的数据
        /// 3 根据包头判断包体类型
        /// 4 从包尾中分析数据
        /// 非常复杂
        /// </summary>
        /// <param name="data"></param>
        public void AppendData(byte[] data)
        {
            // Once every byte has been consumed, the old buffer is dropped and a new one is built
            // over this chunk alone. Otherwise the buffer is extended by the chunk's length and
            // the chunk is written in, so an unread partial frame and the new bytes can be parsed
            // together.
            if (_dataBuffer == null || _dataBuffer.BytesAvailable == 0)
            {
                _dataBuffer = new ByteBuffer(data, true);
            }
            else
            {
                _dataBuffer.Extend(data.Length);
                _dataBuffer.WriteBytes(data);
            }

            // isContinued is reset to true at the top of each pass and cleared only after a frame
            // is decoded or skipped, so the loop stops on the first pass that makes no progress. A
            // pass never starts with fewer than _minPacketLength (6) unread bytes.
            bool isContinued = false;
            while (!isContinued & _dataBuffer.BytesAvailable >= _minPacketLength)
            {
                isContinued = true;
                ushort header = 0x00;
                byte mode = 0x00;
                #region 处理干扰数据

                // Slides a three-byte window (header plus mode byte) over the buffer. With no
                // header present the scan ends with at most 2 bytes unread. Example: with 10 junk
                // bytes, headers are tried at offsets 0 to 7 and the last 2 bytes stay buffered,
                // so a header cut off at the end of the chunk can still be found after the next
                // call.
                do
                {
                    header = _dataBuffer.ReadUShort();
                    // The mode byte is read with the header, so a header is only recognised once
                    // at least one byte follows it.
                    mode = _dataBuffer.ReadByte();

                    if (_headerList.Contains(header))
                    {
                        // Rewinds both header bytes and the mode byte, so the cases below and the
                        // decoders start at the header's first byte.
                        _dataBuffer.Previous(3);
                        break;
                    }
                    // A miss gives back 2 of the 3 bytes read, a net step of one byte, so a header
                    // is found at any offset, odd or even.
                    _dataBuffer.Previous(2);
                }
                while (_dataBuffer.BytesAvailable > 2);

                #endregion

                // If the scan found nothing, header holds the last value that did not match, no
                // case applies, and the loop ends with isContinued still true.
                switch (header)
                {
                    #region 旧协议
                    case 0x2C3B:
                        // Only mode bytes 0x01 to 0x0C are handled. With any other mode nothing is
                        // consumed, and this call stops with the position on the header.
                        switch (mode)
                        {
                            case 0x01:
                            case 0x02:
                            case 0x03:
                            case 0x04:
                            case 0x05:
                            case 0x06:
                            case 0x07:
                            case 0x08:
                            case 0x09:
                            case 0x0A:
                            case 0x0B:
                            case 0x0C:
                                // Old-protocol mode packets are not decoded: the header is stepped
                                // over, so the scan goes on to the next frame.
                                _dataBuffer.Next(2);
                                // Only the header is skipped, so the next pass scans again from
                                // the mode byte onward.
                                isContinued = false;
                                continue;
                        }
                        break;
                    #region 读单个舵机的指令
                    case 0xAFFA:
                        // The 0xAFFA frame is decoded only once _responseLength[1], 12 bytes
                        // counted from the header, are unread. Example: with 9 bytes available
                        // nothing is read, isContinued stays true, and the loop waits for the next
                        // chunk.
                        if (_dataBuffer.BytesAvailable >= _responseLength[1])
                        {
                            // The position is at the header's first byte when GetObject is called,
                            // so the response type is given the frame from its start.
                            Mode01Response response = _dataBuffer.GetObject<Mode01Response>();
                            OnMode01Responsed(new DataEventArgs<Mode01Response>(response));
                            isContinued = false;
                        }
                        break;
                    #endregion
                    case 0xD3C4:
                        // Mode04/09/11 replies are not decoded either; step over the header.
                        _dataBuffer.Next(2);
                        // As in the 0x2C3B case, the following pass resumes scanning right after
                        // the two header bytes.
                        isContinued = false;
                        break;
                    #endregion

                    #region 新协议
                    case 0x4C13:
                        // The four bytes from the header start, read as one int, must equal
                        // 0x1D054C13, so the two-byte header alone is not enough. Because of &&,
                        // BytesAvailable is tested only after a match, and at least 4 more bytes
                        // are then required for the command and length fields.
                        if (_dataBuffer.ReadInt() == 0x1D054C13 && _dataBuffer.BytesAvailable >= 4)
                        {
                            // command selects the response type. length is the body size,
                            // excluding the 8 bytes of magic, command and length and the one
                            // trailing checksum byte.
                            ushort command = _dataBuffer.ReadUShort();
                            ushort length = _dataBuffer.ReadUShort();
                            // The body plus its checksum byte must be unread. Example: length 20
                            // needs 21 bytes here, or 29 counted from the header.
                            if (_dataBuffer.BytesAvailable >= length + 1)
                            {
                                // Steps back over the magic, command and length, so each decoder
                                // reads the frame from its first byte.
                                _dataBuffer.Previous(8);
                                switch (command)
                                {
                                    #region 写入数据
                                    #region 控制板通信
                                    // Codes are decimal and compared against the ushort read
                                    // above. Each known code builds one response type and then
                                    // raises its matching event.
                                    case 10011:
                                        TransmissionModeSettingResponse transmissionModeSettingResponse = _dataBuffer.GetObject<TransmissionModeSettingResponse>();
                                        // This is the only place _isNewProtocol changes, and the
                                        // change happens before subscribers are notified.
                                        _isNewProtocol = _requestProtocolMode != 0;
                                        OnTransmissionModeSettingResponsed(new DataEventArgs<TransmissionModeSettingResponse>(transmissionModeSettingResponse));
                                        break;

                                    case 10021:
                                        ClearAllDataResponse clearAllDataResponse = _dataBuffer.GetObject<ClearAllDataResponse>();
                                        OnClearAllDataResponsed(new DataEventArgs<ClearAllDataResponse>(clearAllDataResponse));
                                        break;
                                    case 10031:
                                        QueryMemorySizeResponse queryMemorySizeResponse = _dataBuffer.GetObject<QueryMemorySizeResponse>();
                                        OnQueryMemorySizeResponsed(new DataEventArgs<QueryMemorySizeResponse>(queryMemorySizeResponse));
                                        break;
                                    #endregion

                                    #region 舵机参数
                                    case 20011:
                                        QueryServoListResponse queryServoListResponse = _dataBuffer.GetObject<QueryServoListResponse>();
                                        OnQueryServoListResponsed(new DataEventArgs<QueryServoListResponse>(queryServoListResponse));
                                        break;
                                    case 20021:
                                        QueryServoResponse queryServoResponse = _dataBuffer.GetObject<QueryServoResponse>();
                                        OnQueryServoResponsed(new DataEventArgs<QueryServoResponse>(queryServoResponse));
                                        break;
                                    case 20031:
                                        SetServoParameterResponse setServoParameterResponse = _dataBuffer.GetObject<SetServoParameterResponse>();
                                        OnSetServoParameterResponsed(new DataEventArgs<SetServoParameterResponse>(setServoParameterResponse));
                                        break;
                                    case 20041:
                                        SetAngleUnitResponse setAngleUnitResponse = _dataBuffer.GetObject<SetAngleUnitResponse>();
                                        OnSetAngleUnitResponsed(new DataEventArgs<SetAngleUnitResponse>(setAngleUnitResponse));
                                        break;
                                    #endregion

                                    #region 一级动作资源
                                    case 30011:
                                        QueryActionListResponse queryActionListResponse = _dataBuffer.GetObject<QueryActionListResponse>();
                                        OnQueryActionListResponsed(new DataEventArgs<QueryActionListResponse>(queryActionListResponse));
                                        break;
                                    case 30021:
                                        QueryActionResponse queryActionResponse = _dataBuffer.GetObject<QueryActionResponse>();
                                        OnQueryActionResponsed(new DataEventArgs<QueryActionResponse>(queryActionResponse));
                                        break;
                                    case 30031:
                                        AddActionResponse addActionResponse = _dataBuffer.GetObject<AddActionResponse>();
                                        OnAddActionResponsed(new DataEventArgs<AddActionResponse>(addActionResponse));
                                        break;
                                    case 30041:
                                        DeleteActionResponse deleteActionResponse = _dataBuffer.GetObject<DeleteActionResponse>();
                                        OnDeleteActionResponsed(new DataEventArgs<DeleteActionResponse>(deleteActionResponse));
                                        break;

                                    #endregion


                                    #region 二级动作序列
                                    case 30051:
                                        QueryMacroListResponse queryMacroListResponse = _dataBuffer.GetObject<QueryMacroListResponse>();
                                        OnQueryMacroListResponsed(new DataEventArgs<QueryMacroListResponse>(queryMacroListResponse));
                                        break;

                                    case 30061:
                                        QueryMacroResponse queryMacroResponse = _dataBuffer.GetObject<QueryMacroResponse>();
                                        OnQueryMacroResponsed(new DataEventArgs<QueryMacroResponse>(queryMacroResponse));
                                        break;
                                    case 30071:
                                        AddMacroResponse addMacroResponse = _dataBuffer.GetObject<AddMacroResponse>();
                                        OnAddMacroResponsed(new DataEventArgs<AddMacroResponse>(addMacroResponse));
                                        break;
                                    case 30081:
                                        DeleteMacroResponse deleteMacroResponse = _dataBuffer.GetObject<DeleteMacroResponse>();
                                        OnDeleteMacroResponsed(new DataEventArgs<DeleteMacroResponse>(deleteMacroResponse));
                                        break;

                                    case 30091:
                                        ExecuteMacroResponse executeMacroResponse = _dataBuffer.GetObject<ExecuteMacroResponse>();
                                        OnExecuteMacroResponsed(new DataEventArgs<ExecuteMacroResponse>(executeMacroResponse));
                                        break;
                                    #endregion

                                    #region 动作参数
                                    case 30101:
                                        QueryServoParameterResponse queryServoParameterResponse = _dataBuffer.GetObject<QueryServoParameterResponse>();
                                        OnQueryServoParameterResponsed(new DataEventArgs<QueryServoParameterResponse>(queryServoParameterResponse));
                                        break;
                                    case 30111:
                                        AddServoParameterResponse addServoParameterResponse = _dataBuffer.GetObject<AddServoParameterResponse>();
                                        OnAddServoParameterResponsed(new DataEventArgs<AddServoParameterResponse>(addServoParameterResponse));
                                        break;
                                    case 30121:
                                        WriteProjectIDResponse writeProjectIDResponse = _dataBuffer.GetObject<WriteProjectIDResponse>();
                                        OnWriteProjectIDResponsed(new DataEventArgs<WriteProjectIDResponse>(writeProjectIDResponse));
                                        break;
                                    case 30131:
                                        QueryProjectIDResponse queryProjectIDResponse = _dataBuffer.GetObject<QueryProjectIDResponse>();
                                        OnQueryProjectIDResponsed(new DataEventArgs<QueryProjectIDResponse>(queryProjectIDResponse));
                                        break;
                                    #endregion

                                    #region 表格数据通信
                                    case 40011:
                                        QueryJoystickTableListResponse queryJoystickTableListResponse = _dataBuffer.GetObject<QueryJoystickTableListResponse>();
                                        OnQueryJoystickTableListResponsed(new DataEventArgs<QueryJoystickTableListResponse>(queryJoystickTableListResponse));
                                        break;

                                    case 40021:
                                        QueryJoystickTableResponse queryJoystickTableResponse = _dataBuffer.GetObject<QueryJoystickTableResponse>();
                                        OnQueryJoystickTableResponsed(new DataEventArgs<QueryJoystickTableResponse>(queryJoystickTableResponse));
                                        break;
                                    case 40031:
                                        AddJoystickTableResponse addJoystickTableResponse = _dataBuffer.GetObject<AddJoystickTableResponse>();
                                        OnAddJoystickTableResponsed(new DataEventArgs<AddJoystickTableResponse>(addJoystickTableResponse));
                                        break;
                                    case 40041:
                                        DeleteJoystickTableResponse deleteJoystickTableResponse = _dataBuffer.GetObject<DeleteJoystickTableResponse>();
                                        OnDeleteJoystickTableResponsed(new DataEventArgs<DeleteJoystickTableResponse>(deleteJoystickTableResponse));
                                        break;


                                    case 40051:
                                        SetActiveJoystickTableResponse setActiveJoystickTableResponse = _dataBuffer.GetObject<SetActiveJoystickTableResponse>();
                                        OnSetActiveJoystickTableResponsed(new DataEventArgs<SetActiveJoystickTableResponse>(setActiveJoystickTableResponse));
                                        break;
                                    case 40061:
                                        QueryActiveJoystickTableResponse queryActiveJoystickTableResponse = _dataBuffer.GetObject<QueryActiveJoystickTableResponse>();
                                        OnQueryActiveJoystickTableResponsed(new DataEventArgs<QueryActiveJoystickTableResponse>(queryActiveJoystickTableResponse));
                                        break;


                                    #endregion
                                    #endregion
                                    default:
                                        // Unknown command: skip its whole frame (8 header bytes,
                                        // body, checksum). Known responses read their own checksum.
                                        _dataBuffer.Next(length + 9);
                                        break;
                                }
                                // Reached for every command, known or unknown, so the loop goes on
                                // to the next frame in the buffer.
                                isContinued = false;
                            }
                            else
                            {
                                // The body is still incomplete, so the 8 bytes just read are
                                // rewound to the header. The call ends with isContinued true, and
                                // the next AppendData retries the whole frame.
                                _dataBuffer.Previous(8);
                            }
                        }
                        else
                        {
                            // Either the magic did not match or fewer than 4 bytes followed it.
                            // The ReadInt is undone so the position is back on the header, and the
                            // loop ends for this call.
                            _dataBuffer.Previous(4);
                        }
                        break;
                    #endregion
                }

            }
        }
    }
    #endregion
}
