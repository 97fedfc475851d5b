/*
 * Request with packet number 23 carrying a servo ID and the Reset byte. SetOriginPointResponse
 * answers with the same packet number and a Result byte.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 设置舵机的原点。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class SetOriginPointRequest : RequestHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 设置是否释放原点
        /// 若将该位设置为非0，则表示当前的角度即作为舵机的原点。
        /// </summary>
        [PacketField(Order = 0)]
        public byte Reset;
        public SetOriginPointRequest()
            : base(23)
        {
        }

    }
}
