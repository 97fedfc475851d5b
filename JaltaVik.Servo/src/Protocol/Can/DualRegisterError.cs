using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// 检测到指令解析错误
    /// [0] 0xAA
    /// [1] 0xC6
    /// [2] CanID低8位
    /// [3] CanID高8位
    /// [4] 舵机ID
    /// [5] 地址A
    /// [6] 地址B
    /// [7] 错误标志 0x01-检测到指令错误
    /// [8] 校验和，所有字节都要计算（不包含帧头和帧尾）
    /// [9] 0x55
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class DualRegisterError : Frame
    {
        [PacketField(Order = 0)]
        public byte ID;

        [PacketField(Order = 0)]
        public byte AddressA;

        [PacketField(Order = 0)]
        public byte AddressB;

        [PacketField(Order = 0)]
        public byte Flag;

        /// <summary>
        /// No Length is set here, so FormatByte stays 0xC0 unless it is read from a frame. The body
        /// is ID, AddressA, AddressB, Flag.
        /// </summary>
        public DualRegisterError() : base() { }
    }
}
