using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 读取舵机数据。
    ///
    /// 所有的数据类型被定义。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadDataRequest : RequestHeader
    {
        /// <summary>
        /// ID, ID为舵机的ID
        /// </summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>
        /// DataID为要读取的数据
        /// </summary>
        [PacketField(0)]
        public byte DataID;
        /// <summary>
        /// Packet number 3. The body is ID then DataID, two bytes. The length of the reply's Data
        /// comes from the reply's PacketLength.
        /// </summary>
        public ReadDataRequest()
            : base(3)
        {
        }
    }
}
