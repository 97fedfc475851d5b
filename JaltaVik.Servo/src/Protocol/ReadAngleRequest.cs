using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 读取舵机转动的角度 (单圈, 取值为范围 -32767 ~ 32767)
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadAngleRequest : RequestHeader
    {
        /// <summary>
        /// ID, ID为舵机的ID, 域为0为广播, 广播时所有舵机均不会回应。
        /// </summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>
        /// Packet number 10. ReadAngleResponse carries the same number and returns a signed count
        /// of 0.01° steps.
        /// </summary>
        public ReadAngleRequest()
            : base(10)
        {
        }
    }
}
