/*
 * Request frame under packet number 30090 that names one macro by a 32-bit MacroID.
 * ExecuteMacroResponse answers under 30091.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class ExecuteMacroRequest : Header
    {
        public ExecuteMacroRequest() : base()
        {
            this.PacketNumber = 30090;
        }
      
        //数据体
        /// <summary>
        /// 宏编号
        /// </summary>
        [PacketField(4)]
        public int MacroID;
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
