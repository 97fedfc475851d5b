/*
 * Request frame under packet number 30100 with only the Checksum as its body.
 * QueryServoParameterResponse replies under 30101.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryServoParameterRequest : Header
    {
        public QueryServoParameterRequest() : base()
        {
            this.PacketNumber = 30100;
        }
      
        //数据体
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(4)]
        public byte Checksum;

    }
}
