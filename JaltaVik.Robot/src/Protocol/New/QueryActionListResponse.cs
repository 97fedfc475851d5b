/*
 * Reply frame under packet number 30011 holding a count and an ActionBrief array. ActionList is
 * sized by the short ActionCount named in CountBy, so ActionCount 3 means three ActionBrief items
 * at order 5, ahead of the Checksum at order 6.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryActionListResponse : Header
    {
        public QueryActionListResponse() : base()
        {
            this.PacketNumber = 30011;
        }
      
        //数据体

        /// <summary>
        /// 动作数量
        /// </summary>
        [PacketField(4)]
        public short ActionCount;

        /// <summary>
        /// 动作列表
        /// </summary>
        [PacketField(5, CountBy = "ActionCount", IsCustomType = true)]
        public ActionBrief[] ActionList;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(6)]
        public byte Checksum;

    }
}
