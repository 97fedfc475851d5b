using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 在给定的时间内(单位毫秒), 完成舵机的角度转动, 并且采用梯形控制方式。
    /// 第一段为加速阶段, 第二段为匀速阶段, 第三段为减速阶段。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class MoveOnAngleModeExByIntervalRequest : RequestHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 控制的角度
        /// </summary>
        [PacketField(Order = 0)]
        public short Angle;
        /// <summary>
        /// 舵机转动的时间。
        /// </summary>
        [PacketField(Order = 0)]
        public ushort Interval;
        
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
        /// <summary>
        /// The body is 11 big-endian bytes: ID, Angle, Interval, AccInterval, DecInterval, Power.
        /// With Interval 1000, AccInterval 200 and DecInterval 300, the steady phase lasts 500 ms.
        /// The two ramps together should not exceed Interval.
        /// </summary>
        public MoveOnAngleModeExByIntervalRequest() : base(11)
        {
        }
        
    }
}
