using BrightJade;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.FirmwareOTA.Protocol
{
    /// <summary>
    /// One block of the firmware image for the bootloader to write: the low three bytes of the
    /// flash address (least significant first), then the block's bytes.
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class SendBinaryImageRequest : RequestHeader
    {
        [PacketField(0)]
        public byte ID;

        [PacketField(Order = 0, Count = 3)]
        public byte[] FlashAddress;

        [PacketField(Order = 0, CountBy = "PacketLength-4")]
        public byte[] ImageData;

        public SendBinaryImageRequest()
            : base((byte)AddressOTA.SendBinaryImage)
        {
        }
    }
}
