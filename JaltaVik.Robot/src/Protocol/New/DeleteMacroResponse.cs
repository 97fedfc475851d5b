/*
 * Reply frame under packet number 30081 whose body is a single Result byte and the Checksum. It
 * answers the delete macro request sent under 30080.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class DeleteMacroResponse : Header
    {
        public DeleteMacroResponse() : base()
        {
            this.PacketNumber = 30081;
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
