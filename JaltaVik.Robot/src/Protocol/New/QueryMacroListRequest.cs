/*
 * Request frame under packet number 30050 with only the Checksum as its body.
 * QueryMacroListResponse replies under 30051.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryMacroListRequest : Header
    {
        public QueryMacroListRequest() : base()
        {
            this.PacketNumber = 30050;
        }
      
        //数据体
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(4)]
        public byte Checksum;

    }
}
