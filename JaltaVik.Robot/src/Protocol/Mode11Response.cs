/*
 * Receives a mode 11 reply carrying a servo's ID and one raw AD reading as a signed short. It uses
 * the 0xC4 0xD3 check bytes, like Mode04Response and Mode09Response.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    [PacketSerializable(false)]
    public class Mode11Response
    {
        [PacketField(0)]
        public byte ServoID;
        [PacketField(0)]
        public short ADRaw;
        [PacketField(0)]
        public byte CheckSum;
        [PacketField(0)]
        public byte IDCheck1 = 0xC4;

        [PacketField(0)]
        public byte IDCheck2 = 0xD3;


        public Mode11Response()
        {

        }

    }

}
