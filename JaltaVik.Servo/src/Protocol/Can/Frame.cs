/*
 * Base of every CAN frame. Subclass body fields are wrapped in start byte 0xAA, a format byte
 * equal to 0xC0 plus the body length, a CAN ID that defaults to 0x0321, and end byte 0x55.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// CAN总线数据帧协议
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class Frame
    {
        #region 帧的5个字段
        /// <summary>
        /// The extreme order values keep these header fields ahead of the order-0 fields that
        /// subclasses add.
        /// </summary>
        [PacketField(-2147483648)]
        public byte StartByte = 0xAA;
        [PacketField(-2147483647)]
        public byte FormatByte = 0xC0;
        [PacketField(-2147483646)]
        public ushort CanId = 0x0321;
        /// <summary>
        /// 数据帧报文
        /// </summary>
        public byte Length
        {
            get
            {
                // Length is read back from FormatByte, so 0xC4 gives 4. A format byte below 0xC0
                // wraps in the byte cast, so 0xBE gives 254.
                return (byte)(this.FormatByte - 0xC0);
            }
            set
            {
                this.FormatByte = (byte)(value + 0xC0); // 长度与格式字节一一对应
            }
        }

        [PacketField(2147483647)]
        public byte EndByte = 0x55;
        #endregion


        public Frame()
        {
        }
    }
}
