using BrightJade;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.FirmwareOTA.Protocol
{
    /// <summary>
    /// Restarts the servo into its bootloader. No reply.
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ResetSoftwareRequest : RequestHeader
    {
        [PacketField(0)]
        public byte ID;

        public ResetSoftwareRequest()
            : base((byte)AddressOTA.ResetSoftware)
        {
        }
    }
}
