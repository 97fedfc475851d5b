/*
 * Request with packet number 24 that holds the servo with the given ID in its current control
 * mode, using the given Power.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 锁定舵机在当前控制模式, 防止突然改变未知的转动状态
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class StopOnControlModeRequest : RequestHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 锁死舵机电机的功率
        /// </summary>
        [PacketField(Order = 0)]
        public ushort Power;
        /// <summary>
        /// Method defaults to 0x10 and is sent after Power.
        /// </summary>
        [PacketField(Order = 0)]
        public byte Method = 0x10;
        public StopOnControlModeRequest()
            : base(24)
        {
        }
    }
}
