/*
 * Request with packet number 16 that asks the servo with the given ID for its multi-turn angle.
 * ReadMultiTurnAngleResponse uses the same number.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 读取多圈角度。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadMultiTurnAngleRequest : RequestHeader
    {
        /// <summary>
        /// ID, ID=0为广播
        /// </summary>
        [PacketField(0)]
        public byte ID;
        public ReadMultiTurnAngleRequest()
            : base(16)
        {
        }
    }
}
