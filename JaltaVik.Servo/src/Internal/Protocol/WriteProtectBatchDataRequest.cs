/*
 * Protected request that writes a whole ProtectedData block to the servo named by ID; the field
 * order values place ID before the block.
 */
using BrightJade;

namespace JaltaVik.Servo.Internal.Protocol
{
    [PacketSerializable(false)]
    public class WriteProtectBatchDataRequest : ProtectedRequestHeader
    {
        [PacketField(1)]
        public byte ID;

        [PacketField(2, IsCustomType = true)]
        public ProtectedData Data;

        public WriteProtectBatchDataRequest() : 
            base((byte)PacketFlagTx.WriteProtectedBatch) { }
    }
}
