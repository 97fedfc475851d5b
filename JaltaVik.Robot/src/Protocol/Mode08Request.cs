using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    /// <summary>
    /// Mode 8 request carrying three short gains; field order is the wire order.
    /// </summary>
    [PacketSerializable(false)]
    public class Mode08Request
    {
        [PacketField(0)]
        public short PValue;
        [PacketField(0)]
        public short IValue;
        [PacketField(0)]
        public short DValue;
        [PacketField(0)]
        public byte CheckSum;
        [PacketField(0)]
        public byte IDCheck1 = 0x3B;

        [PacketField(0)]
        public byte IDCheck2 = 0x2C;

        /// <summary>
        /// Fixed command byte for this request.
        /// </summary>
        [PacketField(0)]
        public byte Mode = 0x08;

        [PacketField(0)]
        public byte ServoCount = 0x01;//数量

        //数量X

        [PacketField(0)]
        public byte ServoID = 0xFF; //广播ID为0x00


        public Mode08Request()
        {

        }

    }
}
