namespace JaltaVik.Servo.Protocol.Can {
    /// <summary>
    /// 数据地址的映射表。
    /// </summary>
    public static class CanBusAddressMap {
        /// <summary>
        /// 保留地址
        /// </summary>
        public const byte Reserved = 0;
        /// <summary>
        /// 舵机型号
        /// </summary>
        public const byte ServoModel = 1;
        /// <summary>
        /// 固件版本号
        /// </summary>
        public const byte FirmwareVersion = 2;
        /// <summary>
        /// 舵机序列号低位（MCU的烧写ID）
        /// </summary>
        public const byte ServoSerial_L = 3;
        /// <summary>
        /// 舵机序列号高位
        /// </summary>
        public const byte ServoSerial_H = 4;

        /// <summary>
        /// 电压检测值
        /// </summary>
        public const byte ServoVoltage = 0x10;
        /// <summary>
        /// 电流
        /// </summary>
        public const byte ServoCurrent = 0x11;
        /// <summary>
        /// 功率
        /// </summary>
        public const byte ServoPower = 0x12;
        /// <summary>
        ///  温度
        /// </summary>
        public const byte ServoTemperature = 0x13;
        /// <summary>
        /// 状态
        /// </summary>
        public const byte ServoStatus = 0x14;

        /// <summary>
        ///  角度低8位
        /// </summary>
        public const byte MultiTurnAngle_L = 0x15;
        /// <summary>
        /// 角度高八位
        /// </summary>
        public const byte MultiTurnAngle_H = 0x16;
        /// <summary>
        ///  圈数
        /// </summary>
        public const byte TurnCount = 0x17;
        /// <summary>
        ///  单圈角度
        /// </summary>
        public const byte SingleTurnAngle = 0x18;

        /// <summary>
        /// 阻尼模式下功率.
        /// </summary>
        public const byte DampingModePower = 0x28;

        /// <summary>
        /// 执行时间低8位
        /// </summary>
        public const byte TargetAngleTime_L = 0x50;
        /// <summary>
        /// 执行时间高8位
        /// </summary>
        public const byte TargetAngleTime_H = 0x51;
        //ROM区域操作
        /// <summary>
        /// 模式切换
        /// </summary>
        public const byte AngleModeSwitchFlag = 0x52;
        /// <summary>
        /// 单圈角度控制角度低8位
        /// </summary>
        public const byte TargetAngle_L = 0x53;
        /// <summary>
        /// 单圈角度控制角度高8位
        /// </summary>
        public const byte TargetAngle_H = 0x54;
        /// <summary>
        /// 执行单圈角度控制的功率
        /// </summary>
        public const byte AngleModeExecutePower = 0x55;
        /// <summary>
        /// 启动阶段加速时间
        /// </summary>
        public const byte AccelerationTimeOnStart = 0x56;
        /// <summary>
        /// 接近目标时候减速时间
        /// </summary>
        public const byte DecelerationTimeNearTarget = 0x57;
        /// <summary>
        /// 接近目标角度时的最大转速
        /// </summary>
        public const byte MaxSpeedToTargetAngle = 0x58;
        /// <summary>
        /// 执行角度控制动作相关的参数
        /// </summary>
        public const byte ExecuteAngleMotion = 0x59;

        /// <summary>
        /// 清除用户数据
        /// </summary>
        public const byte UserDataResetFlag = 0x78;
        /// <summary>
        /// 清除多圈角度
        /// </summary>
        public const byte ResetMultiTurnAngleFlag = 0x79;
        /// <summary>
        /// 设置零点
        /// </summary>
        public const byte OriginSetupFlag = 0x7A;
        /// <summary>
        /// 控制位停转
        /// </summary>
        public const byte ControlModeStopFlag = 0x7B;

        /// <summary>
        /// 相应控制模式
        /// </summary>
        public const byte ControlResponse = 128;            //0x80
        /// <summary>
        /// ID
        /// </summary>
        public const byte ServoId = 129;
        /// <summary>
        /// 波特率设置
        /// </summary>
        public const byte BaudRate = 130;
        /// <summary>
        /// 堵转保护使能
        /// </summary>
        public const byte StallProtectionEnable = 131;
        /// <summary>
        /// 堵转时间限制
        /// </summary>
        public const byte StallPowerLimit = 0x84;
        /// <summary>
        /// 最低电压
        /// </summary>
        public const byte LowVoltageLimit = 0x85;
        /// <summary>
        /// 最高电压
        /// </summary>
        public const byte HighVoltageLimit = 0x86;
        /// <summary>
        /// 最高温度
        /// </summary>
        public const byte TemperatureLimit = 0x87;
        /// <summary>
        /// 功率限幅
        /// </summary>
        public const byte PowerLimit = 0x88;
        /// <summary>
        /// 最大电流
        /// </summary>
        public const byte CurrentLimit = 0x89;
        /// <summary>
        /// 加速度
        /// </summary>
        public const byte Acceleration = 0x8A;
        /// <summary>
        /// 功率保护开关的回滞阈值
        /// </summary>
        public const byte PowerLimitHysteresis = 0x8B;
        /// <summary>
        /// 上电时的行为
        /// </summary>
        public const byte PowerOnLockSwitch = 0x8C;
        /// <summary>
        /// 滚轮模式刹车开关
        /// </summary>
        public const byte WheelModeBrakeSwitch = 0x8D;
        /// <summary>
        /// 角度限位开关
        /// </summary>
        public const byte AngleLimitSwitch = 0x8E;
        /// <summary>
        /// 上电软启动开关
        /// </summary>
        public const byte PowerOnSoftStartSwitch = 0x8F;
        /// <summary>
        /// 上电软启动的时间.
        /// </summary>
        public const byte PowerOnSoftStartTime = 0x90;
        /// <summary>
        /// 实际限位角度高8位.
        /// </summary>
        public const byte AngleUpperLimit = 0x91;
        /// <summary>
        /// 实际限位角度低8位.
        /// </summary>
        public const byte AngleLowerLimit = 0x92;
        /// <summary>
        /// 用户设定的舵机中心点偏差值.
        /// </summary>
        public const byte CenterOffset = 0x93;

        // 标定数据
        /// <summary>
        /// 阻尼模式比例系数
        /// </summary>
        public const byte Kp = 200;
        /// <summary>
        /// 位置模式微分系数
        /// </summary>
        public const byte Kd = 201;
        /// <summary>
        /// 位置模式积分系数
        /// </summary>
        public const byte Ki = 202;
        /// <summary>
        /// PWM偏置值，传动间隙补偿作用
        /// </summary>
        public const byte PwmBias = 203;
        /// <summary>
        /// 锁位置功率，锁定模式下比例系数
        /// </summary>
        public const byte HoldKp = 204;
        /// <summary>
        /// 锁位置功率
        /// </summary>
        public const byte HoldKd = 205;
        /// <summary>
        /// 锁位置PWM偏置值
        /// </summary>
        public const byte HoldPwmBias = 206;
        /// <summary>
        /// 满角度值，标定值
        /// </summary>
        public const byte FullDeg = 207;
        /// <summary>
        /// PWM限幅
        /// </summary>
        public const byte PwmLimit = 208;
        /// <summary>
        /// 负角度方向对调
        /// </summary>
        public const byte NegativeDirectionMap = 209;
        /// <summary>
        /// PWM频率
        /// </summary>
        public const byte PwmFreq = 210;
        /// <summary>
        /// 死区位置，位置环脉宽范围
        /// </summary>
        public const byte DeadBand = 211;
        /// <summary>
        /// 对调M1，M2电机方向匹配
        /// </summary>
        public const byte MotorDirMap = 212;
        /// <summary>
        /// 硬件版本号
        /// </summary>
        public const byte VersionInfo = 213;

        /// <summary>
        /// 重启指令
        /// </summary>
        public const byte SystemReset = 0xFE;
        /// <summary>
        /// 启动保护模式
        /// </summary>
        public const byte ProtectionUnlock = 0xFF;
       
    }
}
