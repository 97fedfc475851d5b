using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 以给定的时间完成舵机的多圈角度控制
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class MoveOnMultiTurnAngleModeResponse : ResponseHeader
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
        /// Packet number 13, the same as MoveOnMultiTurnAngleModeRequest's. Change both together.
        /// </summary>
        public MoveOnMultiTurnAngleModeResponse()
            : base(13)
        {
        }
    }
}
