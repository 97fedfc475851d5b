using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// 读取单字节寄存器请求帧
    /// [0] 0xAA
    /// [1] 0xC3
    /// [2] CanID低8位
    /// [3] CanID高8位
    /// [4] 舵机ID
    /// [5] 地址A
    /// [6] 命令 0x72
    /// [7] 校验和，所有字节都要计算（不包含帧头和帧尾）
    /// [8] 0x55
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadSingleRegisterRequest : Frame
    {
        [PacketField(0)]
        public byte ID;
        [PacketField(0)]
        public byte Address;
        [PacketField(0)]
        public byte Command = 0x72;

        public ReadSingleRegisterRequest() 
        {
            // The three body bytes are ID, Address and Command, so FormatByte becomes 0xC3.
            base.Length = 0x03;  // 帧长度为3
        }
    }
}
