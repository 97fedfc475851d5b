/*
 * Reply to a protected batch write, giving the servo ID and a single Result byte. The decoder
 * builds it from WriteProtectedBatch frames under the response header.
 */
using BrightJade;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.Servo.Internal.Protocol
{
    [PacketSerializable(false)]
    public class WriteProtectBatchDataResponse : ResponseHeader
    {
        [PacketField(1)]
        public byte ID;

        [PacketField(2)]
        public byte Result;

        public WriteProtectBatchDataResponse() : 
            base((byte)PacketFlagRx.WriteProtectedBatch) { }
    }
}
