/*
 * Holds a mode 9 request with no data of its own: only a checksum, check bytes, mode 0x09, a count
 * of one and a target servo ID. Mode09Response declares the reply fields.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    [PacketSerializable(false)]
    public class Mode09Request
    {
        [PacketField(0)]
        public byte CheckSum;
        [PacketField(0)]
        public byte IDCheck1 = 0x3B;

        [PacketField(0)]
        public byte IDCheck2 = 0x2C;

        [PacketField(0)]
        public byte Mode = 0x09;

        [PacketField(0)]
        public byte ServoCount = 0x01;//数量

        //数量X

        [PacketField(0)]
        public byte ServoID = 0xFF; //广播ID为0x00


        public Mode09Request()
        {

        }

    }
}
