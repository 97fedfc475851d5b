using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 批量读取舵机数据。
    ///
    /// 所有的数据大类型被定义被定义。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadBatchDataRequest : RequestHeader
    {
        /// <summary>
        /// ID, ID为舵机的ID, 域为0为广播, 广播时所有舵机均不会回应。
        /// </summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>
        /// Packet number 5. The request body is only the ID, and the reply brings back a whole
        /// UserData block.
        /// </summary>
        public ReadBatchDataRequest()
            : base(5)
        {
        }

    }
}
