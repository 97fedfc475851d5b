using System.Text;
using BrightJade;
namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// USB-CAN-A 用于设置波特率等参数的数据包
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class UsbCanAConfigPacket
    {
        /// <summary>
        ///  [0]: 0xAA
        ///  [1]: 0x55
        /// </summary>
        [PacketField(0)]
        public byte Header0 = 0xAA;    // 帧头0xAA
        /// <summary>
        /// The two header bytes are fixed and lie outside the range DoChecksum sums.
        /// </summary>
        [PacketField(0)]
        public byte Header1 = 0x55;    // 帧头0x55

        /// <summary>
        /// [4]: 协议类型, 0x01表示DLC只能为0, 0x02表示帧的长度可变
        /// </summary>
        [PacketField(0)]
        public UsbCanAProtocolType ProtocolType = UsbCanAProtocolType.Variable;

        /// <summary>
        /// [5]: 波特率(位定时器0)CAN-BUS的波特率
        /// </summary>
        [PacketField(0)]
        public UsbCanABaudCode BaudCode = UsbCanABaudCode.Kbps500K;

        /// <summary>
        ///  [8-11]：滤波ID（小端序），4个字节，注意是ID号，没有整合其他信息
        /// </summary>
        [PacketField(0)]
        public uint FilterId;       // 滤波ID
        /// <summary>
        /// [12-15]：屏蔽ID（小端序），4个字节，注意是ID号，没有整合其他信息
        /// </summary>
        [PacketField(0)]
        public uint MaskId;

        /// <summary>
        /// [16]: CAN模式, 0x00表示正常模式, 0x01表示只听模式, 0x02表示自发自收(环回模式)
        /// </summary>
        [PacketField(0)]
        public CanMode Mode;

        /// <summary>
        /// 禁止自动重传 
        /// </summary>
        [PacketField(0)]
        public bool DisableAutoRetransmit;  // 1表示禁止自动重传，0表示自动重传 

        
        #region 保留的四个字节
        /// <summary>
        /// [18]: 总线错误中断. 0表示不允许, 1表示允许
        /// </summary>
        [PacketField(0)]
        public byte Reserved15;

        /// <summary>
        /// 接收中断. 0表示不允许，1表示允许发生接收中断
        /// </summary>
        [PacketField(0)]
        public byte Reserved16;  // 接收中断

        /// <summary>
        /// 发送中断. 0表示不允许，1表示允许发生发送中断 
        /// </summary>
        [PacketField(0)]
        public byte Reserved17;  // 发送中断

        /// <summary>
        /// [19]: 错误中断. 0表示不允许 1表示允许发生错误中断
        /// </summary>
        [PacketField(0)]
        public byte Reserved18;  // 错误中断
         #endregion

        /// <summary>
        /// [20]: CAN帧类型: 0x01表示扩展帧(EFF), 0x00表示标准帧(SFF)
        /// </summary>
        [PacketField(0)]
        public CanFrameType FrameType = CanFrameType.Standard;
        /// <summary>
        /// [22]: checksum （帧头以外的所有字节，包括帧尾）
        /// </summary>
        [PacketField(0)]
        public byte Checksum;

        #region 构造器
        public UsbCanAConfigPacket() { }
        #endregion

        /// <summary>
        /// Call this after every other field is final. It serializes the packet and sums bytes 2 to
        /// 18. That skips the 0xAA 0x55 header and the Checksum byte, so the old checksum never
        /// feeds into the new one.
        /// </summary>
        public void DoChecksum()
        {
            byte[] contentBuffer = PacketConverterEx.GetBytes(this, false);
            this.Checksum = CalcChecksumLow8(contentBuffer, 2, 18);
        }

        /// <summary>
        /// Both ends are inclusive, and the buffer must be longer than toIndexInclusive. Seventeen
        /// bytes sum to at most 4335, so int cannot overflow.
        /// </summary>
        private static byte CalcChecksumLow8(byte[] buffer, 
            int fromIndexInclusive, int toIndexInclusive)
        {
            int sum = 0;
            for (int i = fromIndexInclusive; i <= toIndexInclusive; i++)
            {
                sum += buffer[i];
            }
            // Only the low 8 bits are kept: a sum of 0x1A3 gives 0xA3.
            return (byte)(sum & 0xff);
        }
    }
}
