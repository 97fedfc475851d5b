/*
 * Byte codes for a USB-to-CAN adapter: the frame protocol type, and the baud code that
 * IUsbCanAdapter.SetAdapterToServoBaud takes.
 */
namespace JaltaVik.Servo.Protocol.Can {
    /// <summary>
    /// USBCAN转换板的协议类型
    /// </summary>
    public enum UsbCanAProtocolType:byte{
        /// <summary>
        /// 固定20个字节
        /// </summary>
        Fixed20Bytes = 0x02,
        /// <summary>
        /// 不定长。
        /// </summary>
        Variable = 0x12,
    }
    /// <summary>
    /// USBCAN的波特率码
    /// </summary>
    public enum UsbCanABaudCode : byte {
        Bps1M = 0x01,
        Kbps800K = 0x02,
        /// <summary>
        /// 750K sits at 0x75, outside the 0x01–0x0C run, and no code here matches CanServoBaud's
        /// 0-based values, so a cast cannot convert between them.
        /// </summary>
        Kbps750K = 0x75,
        Kbps500K = 0x03,
        Kbps400K = 0x04,
        Kbps250K = 0x05,
        Kbps200K = 0x06,
        Kbps125K = 0x07,
        Kbps100K = 0x08,
        Kbps50K = 0x09,
        Kbps20K = 0x0A,
        Kbps10K = 0x0B,
        Kbps5K = 0x0C,
    }
}
