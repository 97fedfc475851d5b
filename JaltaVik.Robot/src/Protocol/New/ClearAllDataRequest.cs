/*
 * Request frame under packet number 10020 with no payload; the body is only the Checksum at order
 * 4. ClearAllDataResponse answers under 10021.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class ClearAllDataRequest : Header
    {
        public ClearAllDataRequest() : base()
        {
            this.PacketNumber = 10020;
        }
      
        //数据体
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(4)]
        public byte Checksum;

    }
}
