/*
 * Holds a mode 7 request whose IsReverse byte is the only per-request setting. The check bytes,
 * mode 0x07, count of one and servo ID all come from field initializers, since the constructor is
 * empty.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    [PacketSerializable(false)]
    public class Mode07Request
    {
        [PacketField(0)]
        public byte IsReverse;
        [PacketField(0)]
        public byte CheckSum;
        [PacketField(0)]
        public byte IDCheck1 = 0x3B;

        [PacketField(0)]
        public byte IDCheck2 = 0x2C;

        [PacketField(0)]
        public byte Mode = 0x07;

        [PacketField(0)]
        public byte ServoCount = 0x01;//数量

        //数量X

        [PacketField(0)]
        public byte ServoID = 0xFF; //广播ID为0x00


        public Mode07Request()
        {

        }

    }
}
