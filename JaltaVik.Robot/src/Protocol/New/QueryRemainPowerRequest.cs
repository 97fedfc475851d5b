/*
 * Request frame under packet number 10040 whose body holds only the Checksum at order 4, after the
 * Header fields at orders 1 to 3.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryRemainPowerRequest : Header
    {
        public QueryRemainPowerRequest() : base()
        {
            this.PacketNumber = 10040;
        }
      
        //数据体
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(4)]
        public byte Checksum;

    }
}
