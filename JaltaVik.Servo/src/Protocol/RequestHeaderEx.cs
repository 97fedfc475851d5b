using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 长数据包的请求头部: a body longer than 255 bytes sets PacketLength to 255 and gives the
    /// real body length in the two bytes after it, low byte first.
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class RequestHeaderEx
    {
        [PacketField(int.MinValue)]
        public ushort CheckCode = 0x4C12;
        [PacketField(int.MinValue + 1)]
        public byte PacketNumber;
        [PacketField(int.MinValue + 2)]
        public byte PacketLength;
        [PacketField(int.MinValue + 3)]
        public ushort ExtendedPacketLength;
        [PacketField(int.MaxValue)]
        public byte Checksum;

        public RequestHeaderEx(byte packetNumber = 0)
        {
            this.PacketNumber = packetNumber;
        }
    }
}
