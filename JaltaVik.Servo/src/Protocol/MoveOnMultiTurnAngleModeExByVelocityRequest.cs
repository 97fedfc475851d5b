using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 舵机多圈角度模式下以给定的转速运动, 采用梯形控制方式。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class MoveOnMultiTurnAngleModeExByVelocityRequest : RequestHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 控制的角度（-2147483648 至+2147483647）
        /// </summary>
        [PacketField(Order = 0)]
        public int Angle;
        /// <summary>
        /// 期望的转速
        /// </summary>
        [PacketField(Order = 0)]
        public ushort TargetVelocity;
        /// <summary>
        /// 加速的时间
        /// </summary>
        [PacketField(Order = 0)]
        public ushort AccInterval;
        /// <summary>
        /// 减速的时间
        /// </summary>
        [PacketField(Order = 0)]
        public ushort DecInterval;
        /// <summary>
        /// 控制舵机的功率 (最大1000)
        /// </summary>
        [PacketField(Order = 0)]
        public ushort Power;

        public MoveOnMultiTurnAngleModeExByVelocityRequest() : base(15)
        {
        }
    }
}
