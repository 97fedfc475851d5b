/*
 * Reply frame under packet number 40011 listing JoystickTableBrief items. TableList is sized by
 * the short TableCount named in CountBy, so TableCount 0 means an empty list and only the Checksum
 * at order 6 comes after the count.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryJoystickTableListResponse : Header
    {
        public QueryJoystickTableListResponse() : base()
        {
            this.PacketNumber = 40011;
        }
      
        //数据体

        /// <summary>
        /// 摇操作表数量
        /// </summary>
        [PacketField(4)]
        public short TableCount;

        /// <summary>
        /// 摇操作表列表
        /// </summary>
        [PacketField(5, CountBy = "TableCount",IsCustomType = true)]
        public JoystickTableBrief[] TableList;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(6)]
        public byte Checksum;

    }
}
