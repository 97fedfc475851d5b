/*
 * Request with packet number 17 that asks the servo with the given ID to reset its multi-turn
 * angle.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 重置多圈角度到-32768至+32768的范围内
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ResetMultiTurnAngleRequest : RequestHeader
    {
        /// <summary>
        /// ID, ID=0为广播
        /// </summary>
        [PacketField(0)]
        public byte ID;
        public ResetMultiTurnAngleRequest()
            : base(17)
        {
        }
    }
}
