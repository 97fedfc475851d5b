using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    /// <summary>
    /// Mode 9 reply; returns the three gains set by Mode08Request.
    /// </summary>
    [PacketSerializable(false)]
    public class Mode09Response
    {
        [PacketField(0)]
        public byte ServoID;
        [PacketField(0)]
        public short PValue;
        [PacketField(0)]
        public short IValue;
        [PacketField(0)]
        public short DValue;
        [PacketField(0)]
        public byte CheckSum;
        /// <summary>
        /// Reply marker 0xC4 0xD3, not the request marker.
        /// </summary>
        [PacketField(0)]
        public byte IDCheck1 = 0xC4;

        [PacketField(0)]
        public byte IDCheck2 = 0xD3;

        public Mode09Response()
        {

        }

    }

}
