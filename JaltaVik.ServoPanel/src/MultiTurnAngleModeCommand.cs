namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// 多圈角度模式舵机命令
    /// </summary>
    class MultiTurnAngleModeCommand
    {
        public byte ControlMode;
        /// <summary>
        /// Signed, in 0.1° steps, over many turns.
        /// </summary>
        public int Angle;
        public uint Interval;
        public ushort AccInterval = 0;
        public ushort DecInterval = 0;
        public ushort TargetVelocity = 0;
        public ushort Power = 0;
    }
}
