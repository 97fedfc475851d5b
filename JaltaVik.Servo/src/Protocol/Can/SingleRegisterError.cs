using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// 单字节寄存器指令解析错误状态
    /// [0] 0xAA
    /// [1] 0xBE
    /// [2] CanID低8位
    /// [3] CanID高8位
    /// [4] 舵机ID
    /// [5] 地址A
    /// [6] 错误标志 
    /// [7] 校验和，所有字节都要计算（不包含帧头和帧尾）
    /// [8] 0x55
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class SingleRegisterError : Frame
    {
        [PacketField(0)]
        public byte ID;

        [PacketField(0)]
        public byte Address;

        [PacketField(0)]
        public byte ErrorFlag;

        /// <summary>
        /// The body is ID, Address and ErrorFlag, and no Length is set, so FormatByte stays 0xC0 unless
        /// it is read.
        /// </summary>
        public SingleRegisterError() : base() { }
    }
}
