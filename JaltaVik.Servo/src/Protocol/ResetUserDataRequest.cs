using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 重置舵机数据。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ResetUserDataRequest : RequestHeader
    {
        /// <summary>
        /// ID, ID为舵机的ID, 域为0为广播, 广播时所有舵机均不会回应。
        /// </summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>
        /// Packet number 2, the same as ResetUserDataResponse's. Change both together.
        /// </summary>
        public ResetUserDataRequest()
            : base(2)
        {
        }
    }
}
