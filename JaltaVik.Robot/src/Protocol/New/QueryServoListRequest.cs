/*
 * Request frame under packet number 20010 with only the Checksum as its body.
 * QueryServoListResponse replies under 20011.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryServoListRequest : Header
    {
        public QueryServoListRequest() : base()
        {
            this.PacketNumber = 20010;
        }
      
        //数据体
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(4)]
        public byte Checksum;

    }
}
