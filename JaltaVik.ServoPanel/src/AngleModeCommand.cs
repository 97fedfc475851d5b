/*
 * Public fields, no validation; every field starts at zero unless set.
 */
namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// 角度模式舵机命令
    /// </summary>
    class AngleModeCommand
    {

        public byte ControlMode;
        /// <summary>
        /// Signed, so angles may be negative.
        /// </summary>
        public short Angle;
        public ushort Interval;
        public ushort AccInterval = 0;
        public ushort DecInterval = 0;
        public ushort TargetVelocity = 0;
        public ushort Power = 0;
    }
}
