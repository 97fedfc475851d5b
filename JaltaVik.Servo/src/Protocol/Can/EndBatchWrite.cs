using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// [0] 0xAA
    /// [1] 0xC2
    /// [2] CanID低8位
    /// [3] CanID高8位
    /// [4] 舵机ID
    /// [5] 第一个数据包的CMD=0x71
    /// [6] 校验和，所有字节都要计算（不包含帧头和帧尾） 
    /// [7] 0x55
    /// 执行 BeginBatchWrite 之后, 舵机得到的响应
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class EndBatchWrite : Frame
    {
        [PacketField(Order = 0)]
        public byte ID;
        [PacketField(Order = 0)]
        public byte Command = 0x71;

        public EndBatchWrite()
        {
            // Length 2 counts ID and Command, which makes FormatByte 0xC2. Command 0x71 tells this
            // apart from BeginBatchWrite's 0x51.
            base.Length = 2;
        }
    }
}
