/*
 * Request made of the header alone, carrying the BeginAsync flag.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    [PacketSerializable(false)]
    public class BeginAsyncRequest : RequestHeader
    {
        public BeginAsyncRequest() : base((byte)PacketFlagTx.BeginAsync) { }
    }
}
