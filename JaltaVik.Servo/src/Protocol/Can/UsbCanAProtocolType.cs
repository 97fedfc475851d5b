namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// USB-CAN-A的协议类型
    /// </summary>
    public enum UsbCanAProtocolType : byte
    {
        /// <summary>
        /// 0x01表示DLC只能为0
        /// </summary>
        DlcZero = 0x01,

        /// <summary>
        /// 0x02表示帧的长度可变
        /// </summary>
        Variable = 0x02
    }
}
