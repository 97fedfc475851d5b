using System;
using System.Text;
using BrightJade;
using BrightJade.Serial;
using JaltaVik.FirmwareOTA.Protocol;

namespace JaltaVik.FirmwareOTA
{
    /// <summary>
    /// Packet transmitter used for generating packets and transmit
    /// via serial, etc.
    /// </summary>
    public class DataTransmitter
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

        /// <summary>
        ///  Ping命令
        /// </summary>
        public void Ping(byte id)
        {
            PingRequest hsr = new PingRequest { ID = id };
            PacketConvert(hsr);
        }

        /// <summary>
        /// ReadData命令
        /// </summary>
        /// <param name="id">目标舵机ID号</param>
        /// <param name="dataID">数据DataId</param>
        public void ReadData(byte id, byte dataID)
        { 
            ReadDataRequest rdr = new ReadDataRequest()
            {
                ID = id,
                DataID = dataID
            };
            PacketConvert(rdr);
        }

        /// <summary>
        /// ResetSoftware命令
        /// </summary>
        /// <param name="id">目标舵机ID号</param>
        public void ResetSoftware(byte id)
        {
            ResetSoftwareRequest rsr = new ResetSoftwareRequest
            {
                ID = id,
            };
            PacketConvert(rsr);
        }

        /// <summary>
        ///  SendBinaryImage命令
        /// </summary>
        /// <param name="id">目标舵机ID号</param>
        /// <param name="address">3Bytes的地址</param>
        /// <param name="data">待发送的数据</param>
        public void SendBinaryImage(byte id, uint address, byte[] data)
        {
            // 将3Bytes的地址转换成数组
            byte[] bAddress = ToFlashAddressBytes(address);

            // 生成发送数据
            SendBinaryImageRequest sbir = new SendBinaryImageRequest()
            { 
                ID = id,
                FlashAddress = bAddress,
                ImageData = data
            };
            
            // 将数据包转换成字节数组并发送
            PacketConvert(sbir);
        }


        /// <summary>
        ///  GetFirmwareInfo命令
        /// </summary>
        /// <param name="id">目标舵机ID号</param>
        public void GetFirmwareInfo(byte id)
        {
            GetFirmwareInfoRequest gfir = new GetFirmwareInfoRequest()
            {
                ID = id,
            };
            PacketConvert(gfir);
        }

        /// <summary>
        /// 将32bit的整形地址转换成3Bytes的地址
        /// </summary>
        /// <param name="address">地址</param>
        /// <returns>3Bytes的地址</returns>
        private byte[] ToFlashAddressBytes(UInt32 address)
        {

            // Only the low three bytes are kept, least significant first; any bits above bit 23
            // are dropped, so 0x012345 becomes 45 23 01.
            byte[] result = new byte[3]
                { (byte)(address & 0xFF),
                  (byte)((address >> 8) & 0xFF),
                  (byte)((address >> 16) & 0xFF)
                };
            return result;
        }

        /// <summary>
        /// Converts the packet to bytes, sets its length and checksum and sends it.
        /// </summary>
        /// <param name="packet">The packet.</param>
        private void PacketConvert(object packet)
        {
            // The length and checksum fields are filled in only after serialising, because they
            // depend on the final byte count.
            byte[] packetBytes = PacketConverterEx.GetBytes(packet,false);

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
                // The normal form stores the packet length less 5 framing bytes; a 12-byte packet
                // stores 7.
                packetBytes[3] = (byte)(packetBytes.Length - 5);
            }

            // The checksum is appended last so it covers the length bytes written above.
            packetBytes.AppendCheckSum();
            OnDataSent(new SerialDataEventArgs(packetBytes));
        }
    }
}
