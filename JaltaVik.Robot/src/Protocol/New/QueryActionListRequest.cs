/*
 * Request frame under packet number 30010 with no payload, only the Checksum at order 4. The list
 * comes back in QueryActionListResponse under 30011.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryActionListRequest : Header
    {
        public QueryActionListRequest() : base()
        {
            this.PacketNumber = 30010;
        }
      
        //数据体
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(4)]
        public byte Checksum;

    }
}
