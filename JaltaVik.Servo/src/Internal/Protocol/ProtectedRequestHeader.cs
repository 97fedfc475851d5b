/*
 * Common header for protected request packets. Its CheckCode defaults to the 0x4D13 value the
 * decoder sends to its protected-request branch.
 */
using BrightJade;

namespace JaltaVik.Servo.Internal.Protocol
{
    [PacketSerializable(false)]
    public class ProtectedRequestHeader
    {
        [PacketField(int.MinValue + 1)]
        public byte PacketNumber;

        [PacketField(int.MinValue + 2)]
        public byte PacketLength;

        [PacketField(int.MaxValue)]
        public byte Checksum;

        [PacketField(int.MinValue)]
        public ushort CheckCode = 0x4D13;

        /// <summary>
        /// Subclasses pass their PacketFlagTx value; without one, the number is
        /// PacketFlagRx.Undefined.
        /// </summary>
        public ProtectedRequestHeader(byte packetNumber = (byte)PacketFlagRx.Undefined)
        {
            PacketNumber = packetNumber;
        }
    }
}
