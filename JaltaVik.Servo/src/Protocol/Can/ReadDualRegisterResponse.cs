using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// 读取双字节数据
    /// [0] 0xAA
    /// [1] 0xC8
    /// [2] CanID低8位
    /// [3] CanID高8位
    /// [4] 舵机ID
    /// [5] 0x00——读取0号寄存器 0x20——读取0x20号寄存器 0x2A——读取0x2A号寄存器リ
    /// [6] 对应数据的低8位
    /// [7] 对应数据的高8位
    /// [8] 0x00——读取0号寄存器 0x20——读取0x20号寄存器 0x2A——读取0x2A号寄存器リ
    /// [9] 对应数据的低8位
    /// [10] 对应数据的高8位
    /// [11] 校验和 对应数据的高8位
    /// [12] 0x55
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadDualRegisterResponse : Frame
    {
        [PacketField(0)]
        public byte ID;
        [PacketField(0)]
        public byte AddressA;
        /// <summary>
        /// These are two raw bytes, low byte first per the layout above, so {0x34, 0x12} is 0x1234.
        /// </summary>
        [PacketField(0,Count=2)]
        public byte[] ValueA;

        [PacketField(0)]
        public byte AddressB;
        [PacketField(0,Count=2)]
        public byte[] ValueB;
        [PacketField(0)]
        public byte Command = 0x56;
        /// <summary>
        /// No Length is set here. The body is ID, AddressA, ValueA, AddressB, ValueB, Command, 8
        /// bytes, which matches format byte 0xC8.
        /// </summary>
        public ReadDualRegisterResponse() 
        {
        }
    }
}
