using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 读取舵机转动的角度 (单圈, 取值为范围 -32767 ~ 32767)
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadAngleResponse : ResponseHeader
    {
        /// <summary>
        /// ID, 域为0表示广播
        /// </summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>
        /// 角度( 0.01° )( -32767至+32767 )
        /// </summary>
        [PacketField(0)]
        public short Angle;
        /// <summary>
        /// Packet number 10, the same as ReadAngleRequest's. Angle counts 0.01° steps, so 9000
        /// reads as 90.00°.
        /// </summary>
        public ReadAngleResponse()
            : base(10)
        {
        }
    }
}
