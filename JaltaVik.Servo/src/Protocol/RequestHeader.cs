/*
 * Common wrapper for serial requests. Check code 0x4C12 goes first, then packet number and length,
 * then subclass fields at order 0, and Checksum last.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 所有请求包的头部
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class RequestHeader
    {
        [PacketField(-2147483647)]
        public byte PacketNumber;
        [PacketField(-2147483646)]
        public byte PacketLength;
        [PacketField(2147483647)]
        public byte Checksum;

        /// <summary>
        /// Each subclass passes its packet number here.
        /// </summary>
        public RequestHeader(byte packetNumber = 0)
        {
            this.PacketNumber = packetNumber;
        }
        [PacketField(-2147483648)]
        public ushort CheckCode = 0x4C12;
    }
}
