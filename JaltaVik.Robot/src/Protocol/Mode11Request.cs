/*
 * Holds a mode 11 (0x0B) request with no payload beyond a checksum, check bytes, a count of one
 * and a servo ID. The raw AD reading comes back in Mode11Response.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    [PacketSerializable(false)]
    public class Mode11Request
    {
        [PacketField(0)]
        public byte CheckSum;
        [PacketField(0)]
        public byte IDCheck1 = 0x3B;

        [PacketField(0)]
        public byte IDCheck2 = 0x2C;

        [PacketField(0)]
        public byte Mode = 0x0B;

        [PacketField(0)]
        public byte ServoCount = 0x01;//数量

        //数量X

        [PacketField(0)]
        public byte ServoID = 0xFF; //广播ID为0x00


        public Mode11Request()
        {

        }

    }
}
