/*
 * Request carrying the Monitor flag and the ID of the servo to query.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    [PacketSerializable(false)] 
    public class MonitorRequest : RequestHeader
    {
        [PacketField]
        public byte ID;

        public MonitorRequest() : base((byte)PacketFlagTx.Monitor) { }
    }
}
