/*
 * Standalone request, not built on RequestHeader. It has a 32-bit check code, a 16-bit packet
 * number 10010 and length 1, the Mode byte, then Checksum. The order numbers, not declaration
 * order, put Checksum last.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 设置传输模式的请求包
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class TransmissionModeSettingRequest
    {
        [PacketField(5)]
        public byte Checksum;
        [PacketField(1)]
        public int CheckCode = 0x1D054C13;
        [PacketField(2)]
        public ushort PacketNumber = 10010;
        [PacketField(3)]
        public ushort PacketLength = 1;
        /// <summary>
        /// 传输模式
        /// </summary>
        [PacketField(4)]
        public byte Mode = 0xAA;
        public TransmissionModeSettingRequest()
        {
        }
    }
}
