/*
 * Receives a mode 4 reply from one servo: its ID, upper and lower angle limits, and current and
 * temperature thresholds, each stored as a signed short. It also holds a checksum and defaults to
 * the 0xC4 0xD3 check bytes.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    [PacketSerializable(false)]
    public class Mode04Response
    {
        [PacketField(0)]
        public byte ServoID;
        [PacketField(0)]
        public short DegreeMax;
        [PacketField(0)]
        public short DegreeMin;
        [PacketField(0)]
        public short CurrentLimitThreshold;
        [PacketField(0)]
        public short CurrentProtectionThreshold;
        [PacketField(0)]
        public short TemperatureProtectionThreshold;
        [PacketField(0)]
        public byte CheckSum;

        [PacketField(0)]
        public byte IDCheck1 = 0xC4;

        [PacketField(0)]
        public byte IDCheck2 = 0xD3;



        public Mode04Response()
        {

        }

    }

}
