/*
 * Reply to packet number 5, the same number ReadBatchDataRequest uses. The body is the servo ID,
 * then a UserData block handled as a custom type. Order 1 keeps ID ahead of Data.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 读取批量数据的响应包
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadBatchDataResponse : ResponseHeader
    {
        /// <summary>
        /// ID, 域为0表示广播
        /// </summary>
        [PacketField(Order = 0x01)]
        public byte ID;
        /// <summary>
        /// 请求读取的数据
        /// </summary>
        [PacketField(Order = 0x02, IsCustomType = true)]
        public UserData Data;
        public ReadBatchDataResponse()
            : base(5)
        {
        }
    }
}
