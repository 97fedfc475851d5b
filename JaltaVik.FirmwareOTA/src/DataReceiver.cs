/*
 * Reassembles response frames from a byte stream that arrives in arbitrary chunks, and raises one
 * typed event for each recognised frame. AppendData adds incoming bytes to a single buffer that is
 * kept between calls. It then scans that buffer for the two-byte header code, reads the command
 * and length bytes, and waits for more data while a frame is incomplete. PacketConverterEx turns
 * each complete frame into a response object, ReadData responses also get a numeric Value decoded
 * from their Data bytes, and the matching On method fires the event. The buffer belongs to the
 * instance, so feeding two streams into one receiver would mix their bytes.
 */
using System;
using BrightJade;
using BrightJade.Serial;
using JaltaVik.FirmwareOTA;
using JaltaVik.FirmwareOTA.Protocol;

namespace JaltaVik.FirmwareOTA
{
    /// <summary>
    /// Packet Receiver
    /// </summary>
    public class DataReceiver
    {
        
        /// <summary>
        /// Compared with the ushort that ReadUShort(false) returns at each scan position.
        /// </summary>
        private ushort _headerCode = 0x1c05;
        /// <summary>
        /// Header (2) plus command (1) plus length (1) plus at least one more byte; below this, a
        /// scan step could not even read the length.
        /// </summary>
        private int _minPacketLength = 5;

        // Packet data buffer.
        private ByteBuffer _dataBuffer;

        /// <summary>
        /// The Ping response 
        /// </summary>
        public event EventHandler<DataEventArgs<PingResponse>> PingResponsed;

        /// <summary>
        /// The ReadData response 
        /// </summary>
        public event EventHandler<DataEventArgs<ReadDataResponse>> ReadDataResponsed; 

        /// <summary>
        /// The GetFirmwareInfo response 
        /// </summary>
        public event EventHandler<DataEventArgs<GetFirmwareInfoResponse>> GetFirmwareInfoResponsed;

        /// <summary>
        /// The SendBinaryImage response 
        /// </summary>
        public event EventHandler<DataEventArgs<SendBinaryImageResponse>> SendBinaryImageResponsed;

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
                // When nothing unread remains, the incoming array replaces the buffer, so bytes
                // already consumed are dropped rather than extended further.
                _dataBuffer = new ByteBuffer(data, true);
            }
            else
            {
                // Extend data buffer   
                _dataBuffer.Extend(data.Length);
                // Write
                _dataBuffer.WriteBytes(data);
            }

            // Each pass either handles a frame, stops for more data, or moves one byte forward, so
            // the loop ends once fewer than five bytes remain.
            while (_dataBuffer.BytesAvailable >= _minPacketLength)
            {
                ushort headerCode = _dataBuffer.ReadUShort(false);
                // 寻找帧头
                if (headerCode == _headerCode)
                {
                    // Reading two bytes of header, then command and length, consumes four bytes,
                    // which Previous(4) undoes.
                    byte cmdCode = _dataBuffer.ReadByte();
                    byte dataLength = _dataBuffer.ReadByte();
                    // Rewinds to the header so the converter parses the whole frame from its first
                    // byte.
                    _dataBuffer.Previous(4);
                    // 要求BytesAvailable必须大于数据包的长度
                    if (_dataBuffer.BytesAvailable >= (dataLength + 5))
                    {
                        // A frame needs dataLength + 5 bytes; for example, dataLength 3 needs 8
                        // bytes available from the header onward.
                        switch (cmdCode)
                        {
                            // Ping response
                            case (byte)AddressOTA.Ping:
                                PingResponse pingResp = PacketConverterEx.GetObject<PingResponse>(_dataBuffer, false);
                                this.OnPingResponsed(new DataEventArgs<PingResponse>(pingResp));
                                break;
                            // ReadData response.
                            case (byte)AddressOTA.ReadData:
                                {
                                    ReadDataResponse readDataRsp = PacketConverterEx.GetObject<ReadDataResponse>(_dataBuffer, false);

                                    switch (readDataRsp.DataID)
	                                {
                                        case (byte)AddressOTA.TransferState:
                                            // TransferState is carried in one byte.
                                            readDataRsp.Value = readDataRsp.Data[0];
                                            break;
                                        case (byte)AddressOTA.PageSize:
                                        case (byte)AddressOTA.BlockSize:
                                        case (byte)AddressOTA.Reserved:
                                        case (byte)AddressOTA.BlockNum:
                                        case (byte)AddressOTA.Status:
                                        case (byte)AddressOTA.ProgramTime:
                                            // These IDs are decoded from the first two Data bytes
                                            // in host byte order; Data must hold at least two
                                            // bytes.
                                            readDataRsp.Value = BitConverter.ToUInt16(readDataRsp.Data, 0);
                                            break;
                                        case (byte)AddressOTA.FlashCapacity:
                                            // FlashCapacity takes the first four Data bytes.
                                            readDataRsp.Value = BitConverter.ToUInt32(readDataRsp.Data, 0);
                                            break;
	                                }                                    

                                    // DataIDs not listed above leave Value unset before the event
                                    // is raised.
                                    this.OnReadDataResponsed(new DataEventArgs<ReadDataResponse>(readDataRsp));
                                    break;
                                }

                            // GetFirmwareInfo response.
                            case (byte)AddressOTA.GetFirmwareInfo:
                                GetFirmwareInfoResponse firmInfoResp = PacketConverterEx.GetObject<GetFirmwareInfoResponse>(_dataBuffer, false);
                                this.OnGetFirmwareInfoResponsed(new DataEventArgs<GetFirmwareInfoResponse>(firmInfoResp));
                                break;

                            // SendBinaryImage response.
                            case (byte)AddressOTA.SendBinaryImage:
                                SendBinaryImageResponse sendBinaryImageResp = PacketConverterEx.GetObject<SendBinaryImageResponse>(_dataBuffer, false);
                                this.OnSendBinaryImageResponsed(new DataEventArgs<SendBinaryImageResponse>(sendBinaryImageResp));
                                break;

                            default:
                                // Unknown command codes move the position forward by dataLength +
                                // 1 bytes from the header, and scanning continues from there.
                                _dataBuffer.Next(dataLength + 1);
                                break;
                        }
                    }
                    
                    else
                    {
                        // An incomplete frame stays unread in the buffer, and the next AppendData
                        // extends the buffer so parsing resumes at the same header.
                        break;
                    }
                }
                else
                {
                    // ReadUShort advanced two bytes, so stepping back one slides the search window
                    // forward by a single byte.
                    _dataBuffer.Previous(1);
                }
            }
        }

        #region Events
        /// <summary>
        /// Raises the PingResponsed event.
        /// </summary>
        /// <param name="e">A DataEventArgs that contains the event data.</param>
        protected virtual void OnPingResponsed(DataEventArgs<PingResponse> e)
        {
            // Handlers run synchronously inside AppendData's loop, so any remaining buffered
            // frames are parsed only after every handler returns.
            if (this.PingResponsed != null)
            {
                this.PingResponsed(this, e);
            }
        }

        /// <summary>
        /// Raises the ReadDataResponsed event.
        /// </summary>
        /// <param name="e">A DataEventArgs that contains the event data.</param>
        protected virtual void OnReadDataResponsed(DataEventArgs<ReadDataResponse> e)
        {
            if (this.ReadDataResponsed != null)
            {
                this.ReadDataResponsed(this, e);
            }
        }

        /// <summary>
        /// Raises the GetFirmwareInfoResponsed event.
        /// </summary>
        /// <param name="e">A DataEventArgs that contains the event data.</param>
        protected virtual void OnGetFirmwareInfoResponsed(DataEventArgs<GetFirmwareInfoResponse> e)
        {
            if (this.GetFirmwareInfoResponsed != null)
            {
                this.GetFirmwareInfoResponsed(this, e);
            }
        }

        /// <summary>
        ///  Raises the SendBinaryImageResponsed event.
        /// </summary>
        /// <param name="e">A DataEventArgs that contains the event data.</param>
        protected virtual void OnSendBinaryImageResponsed(DataEventArgs<SendBinaryImageResponse> e)
        {
            if (this.SendBinaryImageResponsed != null)
            {
                this.SendBinaryImageResponsed(this, e);
            }
        }
        #endregion
    }
}
