using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// Ping舵机, 舵机会返回Ping的响应包。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class PingResponse : ResponseHeader
    {
        /// <summary>
        /// ID, Ping到的舵机的ID
        /// </summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>
        /// Packet number 1, the same as PingRequest's. Change both together.
        /// </summary>
        public PingResponse()
            : base(1)
        {
        }
    }
}
