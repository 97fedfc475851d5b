/*
 * Reply frame under packet number 30121 carrying a single Result byte and the Checksum. It answers
 * the project ID write request sent under 30120.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class WriteProjectIDResponse : Header
    {
        public WriteProjectIDResponse() : base()
        {
            this.PacketNumber = 30121;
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
