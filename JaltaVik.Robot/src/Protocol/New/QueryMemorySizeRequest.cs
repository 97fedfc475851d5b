/*
 * Request frame under packet number 10030 with only the Checksum as its body.
 * QueryMemorySizeResponse replies under 10031.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryMemorySizeRequest : Header
    {
        public QueryMemorySizeRequest() : base()
        {
            this.PacketNumber = 10030;
        }
      
        //数据体
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(4)]
        public byte Checksum;

    }
}
