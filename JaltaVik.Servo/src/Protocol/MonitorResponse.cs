using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 监控回复. Its layout is not documented: ID, then the rest of the body kept as bytes.
    /// </summary>
    [PacketSerializable(false)]
    public class MonitorResponse : ResponseHeader
    {
        [PacketField]
        public byte ID;

        [PacketField(CountBy = "PacketLength-1")]
        public byte[] Data;

        public MonitorResponse() : base((byte)PacketFlagRx.Monitor) { }
    }
}
