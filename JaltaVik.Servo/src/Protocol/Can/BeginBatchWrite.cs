/*
 * Builds the frame that opens a batch write: the servo ID, then command byte 0x51, with body
 * length 2.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    [PacketSerializable(isToLittleEndian: false)]
    public class BeginBatchWrite : Frame
    {
        [PacketField(Order = 0)]
        public byte ID;

        [PacketField(Order = 0)]
        public byte Command = 0x51;

        public BeginBatchWrite()
        {
            base.Length = 2;
        }
    }
}
