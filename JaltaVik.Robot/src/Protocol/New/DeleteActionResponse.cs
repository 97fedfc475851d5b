/*
 * Reply frame under packet number 30041 whose body is a single Result byte and the Checksum. It
 * answers a DeleteActionRequest sent under 30040.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class DeleteActionResponse : Header
    {
        public DeleteActionResponse() : base()
        {
            this.PacketNumber = 30041;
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
