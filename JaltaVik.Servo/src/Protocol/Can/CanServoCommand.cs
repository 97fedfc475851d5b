namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// 舵机CAN数据串口的指令定义。
    /// </summary>
    public static class CanServoCommand
    {
        
        /// <summary>
        /// 读取单个寄存器请求
        /// </summary>
        public const byte ReadSingleRegisterRequest = 0x72;

        /// <summary>
        /// 读取双寄存器请求
        /// </summary>
        public const byte ReadDualRegisterRequest = 0x52;

        /// <summary>
        /// 读取单寄存器响应
        /// </summary>
        public const byte ReadSingleRegisterResponse = 0x76;

        /// <summary>
        /// 读取双寄存器相应
        /// </summary>
        public const byte ReadDualRegisterResponse = 0x56;

        /// <summary>
        /// 写单个寄存器请求
        /// </summary>
        public const byte WriteSingleRegisterRequest = 0x77;

        /// <summary>
        /// 写双寄存器请求
        /// </summary>
        public const byte WriteDualRegisterRequest = 0x57;

        /// <summary>
        /// 写单个寄存器且回显
        /// </summary>
        public const byte WriteSingleRegisterWithEcho = 0x78;

        /// <summary>
        /// 写双寄存器且回显
        /// </summary>
        public const byte WriteDualRegisterWithEcho = 0x58;

        /// <summary>
        /// 开始批量写入
        /// </summary>
        public const byte BeginBatchWrite = 0x51;

        /// <summary>
        /// 结束批量写入
        /// </summary>
        public const byte EndBatchWrite = 0x71;
    }
}
