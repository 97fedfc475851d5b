/*
 * Reply frame under packet number 30091 carrying a single Result byte at order 4 and the Checksum
 * at order 5. It answers the execute macro request sent under 30090.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class ExecuteMacroResponse : Header
    {
        public ExecuteMacroResponse() : base()
        {
            this.PacketNumber = 30091;
        }
      
        //数据体

        /// <summary>
        /// 执行结果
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
