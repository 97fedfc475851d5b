using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// Ping舵机, 舵机会返回Ping的响应包。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class PingRequest : RequestHeader
    {
        /// <summary>
        /// ID, ID为舵机的ID, 域为0为广播, 广播时所有舵机均不会回应。
        /// </summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>
        /// Packet number 1, the same as PingResponse's. Change both together.
        /// </summary>
        public PingRequest()
            : base(1)
        {
        }
    }
}
