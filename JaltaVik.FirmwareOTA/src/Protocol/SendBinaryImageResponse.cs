using BrightJade;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.FirmwareOTA.Protocol
{
    /// <summary>
    /// The bootloader's answer to one block: Result 1 when the block was written.
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class SendBinaryImageResponse : ResponseHeader
    {
        [PacketField(0)]
        public byte ID;

        [PacketField(0)]
        public byte Result;

        public SendBinaryImageResponse()
            : base((byte)AddressOTA.SendBinaryImage)
        {
        }
    }
}
