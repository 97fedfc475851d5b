/*
 * Mode04Request packet: mode 4, count and servo id, then CheckSum and two fixed trailing bytes,
 * placed last by their orders near long.MaxValue.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    [PacketSerializable(false)]
    public class Mode04Request
    {
        [PacketField(Order = 1)]
        public byte Mode = 4;

        [PacketField(Order = 2)]
        public byte ServoCount = 1;

        [PacketField(Order = 3)]
        public byte ServoID = 255;

        [PacketField(Order = long.MaxValue - 4)]
        public byte CheckSum;

        [PacketField(Order = long.MaxValue - 3)]
        public byte IDCheck1 = 0x3B;

        [PacketField(Order = long.MaxValue - 2)]
        public byte IDCheck2 = 0x2C;
    }
}
