using System;
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 在给定的时间内(单位毫秒), 完成舵机的角度转动, 并且采用梯形控制方式。
    /// 第一段为加速阶段, 第二段为匀速阶段, 第三段为减速阶段。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class MoveOnMultiTurnAngleModeExByIntervalRequest : RequestHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 控制的角度（-2147483648 至+2147483648
        /// </summary>
        [PacketField(Order = 0)]
        public Int32 Angle;
        /// <summary>
        /// 舵机转动的时间( ≤60000)
        /// </summary>
        [PacketField(Order = 0)]
        public UInt32 Interval;

        /// <summary>
        /// 加速的时间
        /// </summary>
        [PacketField(Order = 0)]
        public UInt16 AccInterval;

        /// <summary>
        /// 减速的时间
        /// </summary>
        [PacketField(Order = 0)]
        public UInt16 DecInterval;

        /// <summary>
        /// 控制舵机的功率 (最大1000)
        /// </summary>
        [PacketField(Order = 0)]
        public ushort Power;
        /// <summary>
        /// Here Angle and Interval take four bytes each, where the single-turn form uses two, so
        /// the body is 15 bytes. The steady phase is Interval minus AccInterval minus DecInterval.
        /// </summary>
        public MoveOnMultiTurnAngleModeExByIntervalRequest() : base(14)
        {
        }
        
    }
}
