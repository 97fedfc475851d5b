namespace JaltaVik.Servo.Protocol {
    /// <summary>
    /// 可写的受保护数据表，该数据一旦写入很难修改，请谨慎操作
    /// </summary>
    public static class UartProtectedAddressMap {
        /// <summary>
        /// 阻尼模式比例系数
        /// </summary>
        public const byte Kp = 1;
        /// <summary>
        /// 位置模式微分系数
        /// </summary>
        public const byte Kd = 2;
        /// <summary>
        /// 位置模式积分系数
        /// </summary>
        public const byte Ki = 3;
        /// <summary>
        /// PWM偏置值，传动间隙补偿作用
        /// </summary>
        public const byte PwmBias = 4;
        /// <summary>
        /// 锁位置功率，锁定模式下比例系数
        /// </summary>
        public const byte HoldKp = 5;
        /// <summary>
        /// 锁位置功率
        /// </summary>
        public const byte HoldKd = 6;
        /// <summary>
        /// 锁位置PWM偏置值
        /// </summary>
        public const byte HoldPwmBias = 7;
        /// <summary>
        /// 满角度值，标定值
        /// </summary>
        public const byte FullDeg = 8;
        /// <summary>
        /// 保留
        /// </summary>
        public const byte Reserved = 9;
        /// <summary>
        /// PWM限幅
        /// </summary>
        public const byte PwmLimit = 10;
        /// <summary>
        /// 负角度方向对调
        /// </summary>
        public const byte NegativeDirectionMap = 11;
        /// <summary>
        /// PWM频率
        /// </summary>
        public const byte PwmFreq = 12;
        /// <summary>
        /// 死区位置，位置环脉宽范围
        /// </summary>
        public const byte DeadBand = 13;
        /// <summary>
        /// 对调M1，M2电机方向匹配
        /// </summary>
        public const byte MotorDirMap = 14;
        /// <summary>
        /// 硬件版本号
        /// </summary>
        public const byte VersionInfo = 15;
    }
}
