/*
 * Identifies a servo by a one-byte ID built from two 4-bit parts: Stream in the high nibble and
 * Order in the low nibble. Only Stream and Order are stored; ID is recomputed on each read, and
 * the setter splits it back with GetHighNibble and GetLowNibble.
 */
using System.Xml.Serialization;
using BrightJade;
namespace JaltaVik.Robot
{
    [PacketSerializable(false)]
    public class ServoHeader : IServoHeader, IModelKey<byte>
    {
        /// <summary>
        /// 舵机分组数量
        /// </summary>
        [XmlAttribute]
        public int Stream
        {
            get;
            set;
        }

        /// <summary>
        /// 舵机分组索引
        /// </summary>
        [XmlAttribute]
        public int Order
        {
            get;
            set;
        }

        /// <summary>
        /// 标识符
        /// </summary>
        [XmlIgnore]
        [PacketField(1)]
        public byte ID
        {
            get
            {
                // Example: Stream 2 and Order 5 give 0x25. Order is masked to 4 bits, but Stream
                // is not, so Stream 16 shifts past the byte and the cast drops it.
                return (byte)((Stream << 4) | (Order & 0x0F));
            }
            set
            {
                Stream = value.GetHighNibble();
                Order = value.GetLowNibble();
            }
        }

        public ServoHeader()
        {
        }

        public ServoHeader(byte id)
        {
            this.ID = id;
        }

        public ServoHeader(int stream, int order)
        {
            this.Stream = stream;
            this.Order = order;
        }
    }
}
