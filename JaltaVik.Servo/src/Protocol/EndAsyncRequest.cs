/*
 * Request carrying the EndAsync flag and a single Cancel byte, which is zero unless set.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    [PacketSerializable(false)]
    public class EndAsyncRequest : RequestHeader
    {
        [PacketField]
        public byte Cancel;

        public EndAsyncRequest() : base((byte)PacketFlagTx.EndAsync) { }
    }
}
