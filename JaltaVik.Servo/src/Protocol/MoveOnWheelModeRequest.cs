using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 使单圈舵机以角度或者速度为控制模式转动。
    /// 转速模式下 (单位是 °/s(度/秒) ), 舵机可以在每次角度切换之前加入0.5ms减速时间以进一步提高稳定性, 但并非必要。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class MoveOnWheelModeRequest : RequestHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 设置操作类型，0x01表示角度模式，0x02表示转速模式
        /// </summary>
        [PacketField(Order = 0)]
        public byte Method;
        /// <summary>
        /// 控制功率 (0至+1000)
        /// 0x8000~0xffff (-32768~-1) 正转
        /// 0x0000~0x7fff (0~32767) 反转
        /// </summary>
        [PacketField(Order = 0)]
        public ushort Speed;
        /// <summary>
        /// 控制功率 (0 至 +1000）
        /// </summary>
        [PacketField(Order = 0)]
        public ushort Value;
        /// <summary>
        /// The body is 6 bytes: ID, Method, Speed, Value. A negative Speed is sent as its two's
        /// complement, so -300 becomes (ushort)(short)-300 = 0xFED4.
        /// </summary>
        public MoveOnWheelModeRequest() : base(7)
        {
        }
    }
}
