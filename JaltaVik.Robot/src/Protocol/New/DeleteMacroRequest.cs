/*
 * Request frame under packet number 30080 that names one macro by a 32-bit MacroID at order 4.
 * DeleteMacroResponse answers under 30081.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class DeleteMacroRequest : Header
    {
        public DeleteMacroRequest() : base()
        {
            this.PacketNumber = 30080;
        }
      
        //数据体
        /// <summary>
        /// 删除的宏编号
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
