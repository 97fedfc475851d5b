/*
 * Reply to a protected batch read, carrying the servo ID followed by the full ProtectedData block,
 * which is serialized as a nested custom type.
 */
using BrightJade;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.Servo.Internal.Protocol
{
    [PacketSerializable(false)]
    public class ReadProtectBatchDataResponse : ResponseHeader
    {
        [PacketField(1)]
        public byte ID;

        [PacketField(2, IsCustomType = true)]
        public ProtectedData Data;

        public ReadProtectBatchDataResponse() : 
            base((byte)PacketFlagTx.ReadProtectedBatch) { }
    }
}
