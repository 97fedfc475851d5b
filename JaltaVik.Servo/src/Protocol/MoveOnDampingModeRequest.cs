using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 使单圈舵机以给定的功率为控制模式转动。
    /// 每转动10度需要加入0.5ms延时进行角度刷新。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class MoveOnDampingModeRequest : RequestHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 控制功率 (0至+1000)
        /// 0x8000~0xffff (-32768~-1) 正转
        /// 0x0000~0x7fff (0~32767) 反转
        /// </summary>
        [PacketField(Order = 0)]
        public ushort Power;
        /// <summary>
        /// To send a negative power, cast it through short: (ushort)(short)-500 is 0xFE0C.
        /// </summary>
        public MoveOnDampingModeRequest() : base(9)
        {
        }
    }
}
