using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// 写单字节寄存器 收不到反馈响应帧
    /// [0] 0xAA
    /// [1] 0xC6
    /// [2] CanID低8位 
    /// [3] CanID高8位
    /// [4] 舵机ID
    /// [5] 地址A
    /// [6] 数据 低位
    /// [7] 数据 高位
    /// [8] 命令 0x77
    /// [9] 校验和，所有字节都要计算（不包含帧头和帧尾）
    /// [10] 0x55
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class WriteSingleRegisterRequest : Frame
    {
        [PacketField(0)]
        public byte ID;
        [PacketField(0)]
        public byte Address;
        /// <summary>
        /// This needs exactly two bytes, low byte first per the layout above, so 300 is {0x2C,
        /// 0x01}.
        /// </summary>
        [PacketField(0, Count = 2)]
        public byte[] Value;

        [PacketField(0)]
        public byte Command = 0x77;

        public WriteSingleRegisterRequest() 
        {
            base.Length = 5; // 数据帧长度为5
        }
    }
}
