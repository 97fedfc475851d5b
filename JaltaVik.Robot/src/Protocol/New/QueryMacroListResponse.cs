/*
 * Reply frame under packet number 30051 listing MacroBrief items. MacroList is sized by the short
 * MacroCount named in CountBy, so MacroCount 2 means two MacroBrief entries at order 5, before the
 * Checksum at order 6.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryMacroListResponse : Header
    {
        public QueryMacroListResponse() : base()
        {
            this.PacketNumber = 30051;
        }
      
        //数据体

        /// <summary>
        /// 宏数量
        /// </summary>
        [PacketField(4)]
        public short MacroCount;

        /// <summary>
        /// 宏列表
        /// </summary>
        [PacketField(5, CountBy = "MacroCount",IsCustomType = true)]
        public MacroBrief[] MacroList;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(6)]
        public byte Checksum;

    }
}
