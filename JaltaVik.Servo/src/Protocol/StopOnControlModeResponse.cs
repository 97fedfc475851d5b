using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 锁定舵机在当前控制模式, 防止突然改变未知的转动状态
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class StopOnControlModeResponse : ResponseHeader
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
        /// Packet number 24, the same as StopOnControlModeRequest's. Change both together.
        /// </summary>
        public StopOnControlModeResponse()
            : base(24)
        {
        }
    }
}
