/*
 * Reply to packet 17. It carries the servo ID and a one-byte Result reporting the outcome of the
 * multi-turn reset, in the same layout as the other ID-and-Result responses here.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 重置多圈角度到-32768至+32768的范围内
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ResetMultiTurnAngleResponse : ResponseHeader
    {
        /// <summary>
        /// ID, ID=0为广播
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 设置是否成功
        /// </summary>
        [PacketField(0)]
        public byte Result;
        public ResetMultiTurnAngleResponse()
            : base(17)
        {
        }
    }
}
