/*
 * Lays out the Mode03Request packet. Fields serialize in PacketField Order: mode byte 3, count,
 * servo id, then five short degree and threshold values. CheckSum and the two fixed trailing bytes
 * use orders near long.MaxValue, so they come after every other field.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    [PacketSerializable(false)]
    public class Mode03Request
    {
        [PacketField(Order = 1)]
        public byte Mode = 3;

        [PacketField(Order = 2)]
        public byte ServoCount = 1;

        [PacketField(Order = 3)]
        public byte ServoID = 255;

        [PacketField(Order = 4)]
        public short DegreeMax;

        [PacketField(Order = 5)]
        public short DegreeMin;

        [PacketField(Order = 6)]
        public short CurrentLimitThreshold;

        [PacketField(Order = 7)]
        public short CurrentProtectionThreshold;

        [PacketField(Order = 8)]
        public short TemperatureProtectionThreshold;

        [PacketField(Order = long.MaxValue - 4)]
        public byte CheckSum;

        [PacketField(Order = long.MaxValue - 3)]
        public byte IDCheck1 = 0x3B;

        [PacketField(Order = long.MaxValue - 2)]
        public byte IDCheck2 = 0x2C;
    }
}
