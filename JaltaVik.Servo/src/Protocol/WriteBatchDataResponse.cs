using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 以大端序写入舵机数据的响应包
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class WriteBatchDataResponse : ResponseHeader
    {
        /// <summary>
        /// ID, 域为0表示广播
        /// </summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>
        /// 设置数据是否成功
        /// </summary>
        [PacketField(0)]
        public byte Result;
        /// <summary>
        /// Packet number 6, the same as WriteBatchDataRequest's. Change both together.
        /// </summary>
        public WriteBatchDataResponse()
            : base(6)
        {
        }
    }
}
