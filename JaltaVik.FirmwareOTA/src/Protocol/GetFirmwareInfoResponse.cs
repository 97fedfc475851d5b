using BrightJade;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.FirmwareOTA.Protocol
{
    /// <summary>
    /// The servo's firmware information: ASCII text whose first four characters name the program
    /// that runs ("CODE", "BOOT" or "B:E0").
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class GetFirmwareInfoResponse : ResponseHeader
    {
        [PacketField(0)]
        public byte ID;

        [PacketField(Order = 0, CountBy = "PacketLength-1")]
        public byte[] Data;

        public GetFirmwareInfoResponse()
            : base((byte)AddressOTA.GetFirmwareInfo)
        {
        }
    }
}
