/*
 * Request frame under packet number 30130 with only the Checksum as its body.
 * QueryProjectIDResponse replies under 30131.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryProjectIDRequest : Header
    {
        public QueryProjectIDRequest() : base()
        {
            this.PacketNumber = 30130;
        }
      
        //数据体
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(4)]
        public byte Checksum;

    }
}
