/*
 * Carries the one-byte Result of an AddActionRequest under packet number 30031, the request's
 * 30030 plus one. Body fields take orders 4 and 5, after the Header's 1 to 3.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class AddActionResponse : Header
    {
        public AddActionResponse() : base()
        {
            this.PacketNumber = 30031;
        }
      
        //数据体

        /// <summary>
        /// 写入状态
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
