using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// 写双字节寄存器请求帧 收不到反馈响应帧
    /// [0] 0xAA
    /// [1] 0xCC
    /// [2] CanID低8位
    /// [3] CanID高8位
    /// [4] 舵机ID
    /// [5] 地址A 
    /// [6] 地址A数据 低位
    /// [7] 地址A数据 高位
    /// [8] 地址B
    /// [9] 地址B数据
    /// [10] 地址B数据
    /// [11] 命令 0x57
    /// [12] 校验和，所有字节都要计算（不包含帧头和帧尾）
    /// [13] 0x55
    /// 
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class WriteDualRegisterRequest :Frame
    {
        [PacketField(0)]
        public byte ID;
        [PacketField(0)]
        public byte AddressA;

        /// <summary>
        /// This must hold exactly two bytes, low byte first per the layout above, so 0x1234 is
        /// {0x34, 0x12}.
        /// </summary>
        [PacketField(0, Count = 2)]
        public byte[] ValueA;

        [PacketField(0)]
        public byte AddressB;

        [PacketField(0, Count = 2)]
        public byte[] ValueB;

        [PacketField(0)]
        public byte Command = 0x57;
        /// <summary>
        /// 帧长度为8
        /// </summary>
        public WriteDualRegisterRequest()
        {
            // The eight body bytes are ID, AddressA, ValueA (2), AddressB, ValueB (2) and Command,
            // which gives FormatByte 0xC8.
            base.Length = 8;
        }
    }
}
