/*
 * Request frame under packet number 30060 that names one macro by a 32-bit MacroID.
 * QueryMacroResponse returns that macro under 30061.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryMacroRequest : Header
    {
        public QueryMacroRequest() : base()
        {
            this.PacketNumber = 30060;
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
