/*
 * Reply frame under packet number 40021 carrying one JoystickTable flagged IsCustomType and
 * IsDynamicSize. This is the same body layout that AddJoystickTableRequest sends under 40030.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryJoystickTableResponse : Header
    {
        public QueryJoystickTableResponse() : base()
        {
            this.PacketNumber = 40021;
        }
      
        //数据体

        /// <summary>
        /// 摇操作表信息
        /// </summary>
        [PacketField(4, IsCustomType = true, IsDynamicSize = true)]
        public JoystickTable Table;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
