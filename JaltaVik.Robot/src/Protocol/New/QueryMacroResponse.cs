/*
 * Reply frame under packet number 30061 carrying one Macro flagged IsCustomType and IsDynamicSize.
 * This is the same body layout that AddMacroRequest sends under 30070.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryMacroResponse : Header
    {
        public QueryMacroResponse() : base()
        {
            this.PacketNumber = 30061;
        }
      
        //数据体

        /// <summary>
        /// 宏信息
        /// </summary>
        [PacketField(4, IsCustomType = true, IsDynamicSize = true)]
        public Macro Macro;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
