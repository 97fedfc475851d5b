/*
 * Protected request asking for the protected parameter block of the servo given by ID, sent with
 * the ReadProtectedBatch flag.
 */
using BrightJade;

namespace JaltaVik.Servo.Internal.Protocol
{
    [PacketSerializable(false)]
    public class ReadProtectBatchDataRequest : ProtectedRequestHeader
    {
        [PacketField]
        public byte ID;

        public ReadProtectBatchDataRequest() : 
            base((byte)PacketFlagTx.ReadProtectedBatch) { }
    }
}
