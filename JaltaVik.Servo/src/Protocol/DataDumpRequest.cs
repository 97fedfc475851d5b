/*
 * Request asking the servo named by ID for a data dump; the decoder reads its reply as
 * DataDumpResponse.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    [PacketSerializable(false)]
    public class DataDumpRequest : RequestHeader
    {
        /// <summary>
        /// 查询ID
        /// </summary>
        [PacketField]
        public byte ID;

        public DataDumpRequest() : base((byte)PacketFlagTx.DataDump) { }
    }
}
