namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// CAN数据帧的内存结果。
    /// </summary>
    public enum CanFrameType : byte{ 
        /// <summary>
        /// The values start at 1, not 0, so a zeroed byte does not match any frame type.
        /// </summary>
        Standard = 0x01,
        /// <summary>
        /// Extended frames carry a longer identifier than standard frames on the CAN bus.
        /// </summary>
        Extended = 0x02,
    }

    /// <summary>
    /// CAN的工作模式.
    /// </summary>
    public enum CanMode : byte {
        /// <summary>
        /// 正常模式
        /// </summary>
        Normal = 0x00,
        /// <summary>
        /// 静默模式
        /// </summary>
        Silent = 0x01,
        /// <summary>
        /// 回环模式
        /// </summary>
        Loopback = 0x02,
        /// <summary>
        /// 静默-回环模式
        /// </summary>
        SilentLoopback = 0x03,
    }

    /// <summary>
    /// 舵机CAN波特率.
    /// </summary>
    public enum CanServoBaud : int
    {
        /// <summary>
        /// 50k波特率
        /// </summary>
        CAN_50KBPS,

        /// <summary>
        ///  100k波特率
        /// </summary>
        CAN_100KBPS,

        /// <summary>
        /// 125k波特率
        /// </summary>
        CAN_125KBPS,

        /// <summary>
        ///  200k波特率
        /// </summary>
        CAN_200KBPS,

        /// <summary>
        ///  250K波特率
        /// </summary>
        CAN_250KBPS,

        /// <summary>
        /// 400K波特率
        /// </summary>
        CAN_400KBPS,

        /// <summary>
        /// 500K波特率
        /// </summary>
        CAN_500KBPS,

        /// <summary>
        /// 750K波特率
        /// </summary>
        CAN_750KBPS,

        /// <summary>
        /// 800K波特率
        /// </summary>
        CAN_800KBPS,

        /// <summary>
        /// 1M波特率
        /// </summary>
        CAN_1MBPS,


    }
}
