using BrightJade;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.FirmwareOTA.Protocol
{
    /// <summary>
    /// Asks the servo which program runs: the reply's data starts with "CODE" (application),
    /// "BOOT" (bootloader) or "B:E0" (bootloader of an EEPROM servo).
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class GetFirmwareInfoRequest : RequestHeader
    {
        [PacketField(0)]
        public byte ID;

        public GetFirmwareInfoRequest()
            : base((byte)AddressOTA.GetFirmwareInfo)
        {
        }
    }
}
