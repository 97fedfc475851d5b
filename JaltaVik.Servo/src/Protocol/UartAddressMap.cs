namespace JaltaVik.Servo.Protocol {
    /// <summary>
    /// 数据地址的映射表。
    /// </summary>
    public static class UartAddressMap{
        /// <summary>
        /// 舵机电压值
        /// </summary>
        public const byte ServoVoltage = 0x1;
        /// <summary>
        /// 舵机电流
        /// </summary>
        public const byte ServoCurrent = 0x2;
        /// <summary>
        /// 舵机功率
        /// </summary>
        public const byte ServoPower = 0x3;
        /// <summary>
        /// 舵机温度
        /// </summary>
        public const byte ServoTemperature = 0x4;
        /// <summary>
        /// 舵机状态
        /// </summary>
        public const byte ServoStatus = 0x5;
        /// <summary>
        /// 舵机型号
        /// </summary>
        public const byte ServoModel = 0x6;
        /// <summary>
        /// 固件版本号
        /// </summary>
        public const byte FirmwareVersion = 0x7;
        /// <summary>
        /// 舵机序列号低位（MCU的烧写ID）
        /// </summary>
        public const byte ServoSerial_L = 0x8;
        /// <summary>
        /// 控制位响应控制
        /// </summary>
        public const byte ControlResponse = 0x21;
        /// <summary>
        /// 舵机ID
        /// </summary>
        public const byte ServoId = 0x22;
        /// <summary>
        /// 预留
        /// </summary>
        public const byte Reserved23 = 0x23;
        /// <summary>
        /// 波特率控制
        /// </summary>
        public const byte BaudRate = 0x24;
        /// <summary>
        /// 堵转保护使能
        /// </summary>
        public const byte StallProtectionEnable = 0x25;
        /// <summary>
        /// 堵转时间限制
        /// </summary>
        public const byte StallPowerLimit = 0x26;
        /// <summary>
        /// 低压阈值
        /// </summary>
        public const byte LowVoltageLimit = 0x27;
        /// <summary>
        /// 高压阈值
        /// </summary>
        public const byte HighVoltageLimit = 0x28;
        /// <summary>
        /// 温度阈值
        /// </summary>
        public const byte TemperatureLimit = 0x29;
        /// <summary>
        /// 功率限幅
        /// </summary>
        public const byte PowerLimit = 0x2A;
        /// <summary>
        /// 电流限幅
        /// </summary>
        public const byte CurrentLimit = 0x2B;
        /// <summary>
        /// 加速度
        /// </summary>
        public const byte Acceleration = 0x2C;
        /// <summary>
        /// 功率中断回滞阈值
        /// </summary>
        public const byte PowerLimitHysteresis = 0x2D;
        /// <summary>
        /// 上电锁位
        /// </summary>
        public const byte PowerOnLockSwitch = 0x2E;
        /// <summary>
        /// 滚轮阻尼使能
        /// </summary>
        public const byte WheelModeBrakeSwitch = 0x2F;
        /// <summary>
        /// 角度限位开关
        /// </summary>
        public const byte AngleLimitSwitch = 0x30;
        /// <summary>
        /// 上电软启
        /// </summary>
        public const byte PowerOnSoftStartSwitch = 0x31;
        /// <summary>
        /// 上电软启时间
        /// </summary>
        public const byte PowerOnSoftStartTime = 0x32;            
        /// <summary>
        /// 实际限位角度高8位
        /// </summary>
        public const byte AngleUpperLimit = 0x33;
        /// <summary>
        /// 实际限位角度低8位
        /// </summary>
        public const byte AngleLowerLimit = 0x34;
        /// <summary>
        /// 用户舵机偏置，加上偏置后为舵机当前实际角度值
        /// </summary>
        public const byte CenterOffset = 0x35;
    }
}
