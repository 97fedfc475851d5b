using System;
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 在一定的时间间隔内, 使舵机以角度为控制模式在达到角度位置。
    /// 一般用来控制多个舵机的同步运动。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class MoveOnMultiTurnAngleModeRequest : RequestHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 控制角度
        /// 0.01° ( -2147483648至 +2147483648 )
        /// </summary>
        [PacketField(Order = 0)]
        public Int32 Angle;
        /// <summary>
        /// 控制时间 ms ( 0 至+60000 )
        /// </summary>
        [PacketField(Order = 0)]
        public UInt32 Interval;
        /// <summary>
        /// 控制功率 ( 0 至 +1000）
        /// </summary>
        [PacketField(Order = 0)]
        public ushort Power;
        /// <summary>
        /// The body is 11 bytes: ID, a four-byte Angle, a four-byte Interval, and Power. Angle
        /// counts 0.01° steps, so 36000 is one full turn and -72000 is two turns the other way.
        /// </summary>
        public MoveOnMultiTurnAngleModeRequest() : base(13)
        {
        }
        
    }
}
