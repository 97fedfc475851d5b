using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 读取舵机数据的响应包
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadDataResponse : ResponseHeader
    {
        /// <summary>
        /// ID, 域为0表示广播
        /// </summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>
        /// 数据类型ID
        /// </summary>
        [PacketField(0)]
        public byte DataID;
        /// <summary>
        /// 请求读取的数据
        /// </summary>
        [PacketField(Order = 0, CountBy="PacketLength-2")]
        public byte[] Data;
        
        /// <summary>
        /// 可以根据DataID解析出Data所对应的值
        /// </summary>
        public object Value;
        /// <summary>
        /// Packet number 3. Data takes PacketLength − 2 bytes, because ID and DataID are the other
        /// two. A PacketLength of 6 gives 4 data bytes.
        /// </summary>
        public ReadDataResponse() : base(3)
        {
        }
    }
}
