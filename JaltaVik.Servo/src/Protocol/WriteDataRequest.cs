/*
 * Request with packet number 4 that writes one data item, chosen by DataID, to the servo with the
 * given ID.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 以大端序写入舵机数据。
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class WriteDataRequest : RequestHeader
    {
        /// <summary>
        /// ID, ID为舵机的ID, 域为0为广播, 广播时所有舵机均不会回应。
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 数据的总标号。
        /// </summary>
        [PacketField(Order = 0)]
        public byte DataID;
        /// <summary>
        /// Data length is PacketLength-2, leaving room for ID and DataID. A PacketLength of 6 gives
        /// four data bytes, so PacketLength must match Data.
        /// </summary>
        [PacketField(Order = 0, CountBy = "PacketLength-2")]
        public byte[] Data;
        public WriteDataRequest()
            : base(4)
        {
        }

    }
}
