/*
 * Holds a mode 12 (0x0C) request whose PositionUnitType byte is the only per-request value. The
 * check bytes, count of one and servo ID keep the defaults from their field initializers, since
 * the constructor is empty.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    [PacketSerializable(false)]
    public class Mode12Request
    {
        [PacketField(0)]
        public byte PositionUnitType;
        [PacketField(0)]
        public byte CheckSum;
        [PacketField(0)]
        public byte IDCheck1 = 0x3B;

        [PacketField(0)]
        public byte IDCheck2 = 0x2C;

        [PacketField(0)]
        public byte Mode = 0x0C;

        [PacketField(0)]
        public byte ServoCount = 0x01;//数量

        //数量X

        [PacketField(0)]
        public byte ServoID = 0xFF; //广播ID为0x00


        public Mode12Request()
        {

        }

    }
}
