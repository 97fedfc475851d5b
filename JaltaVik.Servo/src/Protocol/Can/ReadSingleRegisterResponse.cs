using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// 读取单字节数据
    /// [0] 0xAA
    /// [1] 0xC5
    /// [2] CanID低8位
    /// [3] CanID高8位
    /// [4] 舵机ID
    /// [5] 0x20——读取0x20号寄存器 0x2A——读取0x2A号寄存器
    /// [6] 对应数据的低8位
    /// [7] 对应数据的高8位
    /// [8] 校验和 对应数据的高8位
    /// [9] 0x55
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadSingleRegisterResponse : Frame
    {
        [PacketField(0)]
        public byte ID;
        [PacketField(0)]
        public byte Address;
        /// <summary>
        /// These are two raw bytes, low byte first per the layout above, so {0x10, 0x00} is 16.
        /// </summary>
        [PacketField(0,Count=2)]
        public byte[] Value;
        [PacketField(0)]
        public byte Command = 0x76;
        /// <summary>
        /// No Length is set here. The five-byte body of ID, Address, Value and Command matches
        /// format byte 0xC5.
        /// </summary>
        public ReadSingleRegisterResponse() 
        {
            
        }
    }
}
