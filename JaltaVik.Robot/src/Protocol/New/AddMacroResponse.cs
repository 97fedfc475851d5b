/*
 * Carries the one-byte Result of an AddMacroRequest under packet number 30071, the request number
 * plus one. The Checksum sits at order 5.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class AddMacroResponse : Header
    {
        public AddMacroResponse() : base()
        {
            this.PacketNumber = 30071;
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
