using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 重置舵机数据的响应包
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ResetUserDataResponse : ResponseHeader
    {
        /// <summary>
        /// ID, 域为0表示广播
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 重置数据是否成功
        /// </summary>
        [PacketField(0)]
        public byte Result;
        /// <summary>
        /// Packet number 2, the same as ResetUserDataRequest's.
        /// </summary>
        public ResetUserDataResponse():base(2)
        {
        }
    }
}
