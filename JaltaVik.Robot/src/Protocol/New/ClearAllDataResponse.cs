/*
 * Reply frame under packet number 10021, one above ClearAllDataRequest's 10020. Its body is a
 * single Result byte at order 4 and the Checksum at order 5.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class ClearAllDataResponse : Header
    {
        public ClearAllDataResponse() : base()
        {
            this.PacketNumber = 10021;
        }
      
        //数据体

        /// <summary>
        /// 清除结果
        /// </summary>
        [PacketField(4)]
        public byte Result;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
