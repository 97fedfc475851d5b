using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// 写单字节寄存器
    /// [0] 0xAA
    /// [1] 0xC3
    /// [2] CanID低8位 0x01
    /// [3] CanID高8位 0x03
    /// [4] 舵机ID
    /// [5] 地址A
    /// [6] 数据 低位
    /// [7] 数据 高位
    /// [8] 命令 0x78
    /// [9] 校验和，所有字节都要计算（不包含帧头和帧尾）
    /// [10] 0x55
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class WriteSingleRegisterWithEcho : Frame
    {
        [PacketField(0)]
        public byte ID;
        [PacketField(0)]
        public byte Address;

        [PacketField(0, Count = 2)]
        public byte[] Value;

        /// <summary>
        /// Command 0x78 is all that sets this apart from WriteSingleRegisterRequest (0x77). The
        /// five-byte body is the same, so FormatByte is 0xC5.
        /// </summary>
        [PacketField(0)]
        public byte Command = 0x78;

        #region 构造器
        public WriteSingleRegisterWithEcho() 
        {
            base.Length = 5; // 数据帧长度为5
        }
        #endregion
    }
}
