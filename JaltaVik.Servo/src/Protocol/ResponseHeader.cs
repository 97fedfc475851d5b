/*
 * Common wrapper for serial responses. Check code 0x1C05 goes first, then packet number and
 * length, then subclass fields at order 0, and Checksum last.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 所有响应包的头部
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ResponseHeader
    {
        [PacketField(-2147483647)]
        public byte PacketNumber;
        [PacketField(-2147483646)]
        public byte PacketLength;
        [PacketField(2147483647)]
        public byte Checksum;

        /// <summary>
        /// Each subclass passes the packet number of the request it answers.
        /// </summary>
        public ResponseHeader(byte packetNumber = 0)
        {
            this.PacketNumber = packetNumber;
        }
        [PacketField(-2147483648)]
        public ushort CheckCode = 0x1C05;
    }
}
