using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 以大端序写入舵机数据。
    ///
    /// 用户数据有所有的数据被定义。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class WriteBatchDataRequest : RequestHeader
    {
        /// <summary>
        /// ID, ID为舵机的ID, 域为0为广播, 广播时所有舵机均不会回应。
        /// </summary>
        [PacketField(Order = 1)]
        public byte ID;
        /// <summary>
        /// 请求写入舵机的数据
        /// </summary>
        [PacketField(Order = 2, IsCustomType=true)]
        public UserData Data;
        /// <summary>
        /// Orders 1 and 2 keep ID ahead of Data. Packet number 6 matches WriteBatchDataResponse.
        /// </summary>
        public WriteBatchDataRequest()
            : base(6)
        {
        }
    }
}
