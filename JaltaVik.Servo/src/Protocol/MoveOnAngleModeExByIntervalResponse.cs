using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 以给定的时间完成舵机的角度控制
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class MoveOnAngleModeExByIntervalResponse : ResponseHeader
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
        /// Packet number 11, the same as MoveOnAngleModeExByIntervalRequest's. Keep the two equal
        /// and change them together.
        /// </summary>
        public MoveOnAngleModeExByIntervalResponse()
            : base(11)
        {
        }
    }
}
