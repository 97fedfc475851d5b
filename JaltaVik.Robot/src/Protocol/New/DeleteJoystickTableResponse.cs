/*
 * Reply frame under packet number 40041, one above the delete request's 40040. It carries a single
 * Result byte at order 4 and the Checksum at order 5.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class DeleteJoystickTableResponse : Header
    {
        public DeleteJoystickTableResponse() : base()
        {
            this.PacketNumber = 40041;
        }
      
        //数据体

        /// <summary>
        /// 删除结果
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
