using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 写入舵机数据的响应包
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class WriteDataResponse : ResponseHeader
    {
        /// <summary>
        /// ID, 域为0表示广播
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 数据类型ID
        /// </summary>
        [PacketField(0)]
        public byte DataID;
        /// <summary>
        /// 设置数据是否成功
        /// </summary>
        [PacketField(0)]
        public byte Result;
        /// <summary>
        /// Packet number 4, the same as WriteDataRequest's. The body is ID, DataID and Result, one
        /// byte each.
        /// </summary>
        public WriteDataResponse()
            : base(4)
        {
        }
    }
}
