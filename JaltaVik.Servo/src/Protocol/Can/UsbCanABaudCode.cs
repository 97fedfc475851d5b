/*
 * Byte codes for USB-CAN-A adapter settings: bus speed codes, standard or extended frame type, and
 * bus mode. UsbCanAConfigPacket stores these in its BaudCode, FrameType and Mode fields.
 */
namespace JaltaVik.Servo.Protocol.Can
{
    /// <summary>
    /// USB-CAN-A的波特率
    /// </summary>
    public enum UsbCanABaudCode: byte
    {
        Kbps1M = 0x80,
        Kbps800K = 0x82,
        Kbps500K = 0x84,
        Kbps400K = 0x85,
        Kbps250K = 0x87,
        Kbps200K = 0x88,
        Kbps125K = 0x8c,
        Kbps100K = 0x8d,
        Kbps80K = 0x8e,
        Kbps50K = 0x91,
        Kbps40K = 0x93,
        Kbps20K = 0x98,
        Kbps10K = 0x9d,
        Kbps5K = 0x9f
    }

    public enum CanFrameType : byte
    {
        Standard = 0x00,
        Extended = 0x01,
    }

    public enum CanMode : byte
    {
        Normal=0x00,
        ListenOnly = 0x01,
        SelfBackAndBack=0x02,
    }
}
