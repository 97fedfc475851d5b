using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 在一定的时间间隔内, 使单圈舵机以角度 (-32767至+32767) 为控制模式在达到角度位置。
    /// 一般用来控制多个舵机的同步运动。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class MoveOnAngleModeRequest : RequestHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 控制角度 0.01° ( -32767至+32767 )
        /// </summary>
        [PacketField(Order = 0)]
        public short Angle;
        /// <summary>
        /// 控制时间 ms ( 0 至+10000 )
        /// </summary>
        [PacketField(Order = 0)]
        public ushort Interval;
        /// <summary>
        /// 控制功率 ( 0 至 +1000）
        /// </summary>
        [PacketField(Order = 0)]
        public ushort Power;
        /// <summary>
        /// The body is 7 bytes: ID, Angle, Interval, Power. Angle counts 0.01° steps, so 4500 asks
        /// for 45.00°. Packet number 8 matches MoveOnAngleModeResponse.
        /// </summary>
        public MoveOnAngleModeRequest() : base(8)
        {
        }
    }
}
