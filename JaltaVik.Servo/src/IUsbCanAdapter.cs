using JaltaVik.Servo.Protocol.Can;

namespace JaltaVik.Servo {
    /// <summary>
    /// USB转CAN转接板。
    /// </summary>
    public interface IUsbCanAdapter {
        /// <summary>
        /// 设置转接板与舵机通信的CAN波特率。
        /// </summary>
        /// <param name="baudCode">波特率代码</param>
        void SetAdapterToServoBaud(UsbCanABaudCode baudCode);
    }
}
