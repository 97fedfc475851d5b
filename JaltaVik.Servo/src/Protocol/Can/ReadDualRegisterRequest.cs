using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// 两个地址都触发响应帧
    /// [0] 0xAA
    /// [1] 0xC4
    /// [2] CanID低8位
    /// [3] CanID高8位
    /// [4] 舵机ID
    /// [5] 地址A 
    /// [6] 地址B 
    /// [7] 命令 0x52
    /// [8] 校验和，所有字节都要计算（不包含帧头和帧尾） 
    /// [9] 0x55
    ///     读取双字节寄存器请求帧
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadDualRegisterRequest : Frame
    {
        [PacketField(0)]
        public byte ID;
        [PacketField(0)]
        public byte AddressA;
        [PacketField(0)]
        public byte AddressB;
        [PacketField(0)]
        public byte Command = 0x52;

        /// <summary>
        /// 每一个报文的总长度
        /// </summary>
        public ReadDualRegisterRequest()
        {
            // Length 4 counts the body bytes ID, AddressA, AddressB and Command, which gives
            // FormatByte 0xC4.
            base.Length = 4;
        }
    }
}
