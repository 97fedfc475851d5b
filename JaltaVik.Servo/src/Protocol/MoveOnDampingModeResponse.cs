using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 以阻尼模式控制舵机的转动
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class MoveOnDampingModeResponse : ResponseHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 控制命令是否设置成功
        /// </summary>
        [PacketField(Order = 0)]
        public byte Result;        //设置命令是否成功, 0表示成功, 1表示失败
        /// <summary>
        /// Packet number 9, the same as MoveOnDampingModeRequest's. Change both together.
        /// </summary>
        public MoveOnDampingModeResponse()
            : base(9)
        {
        }
    }
}
