/*
 * Sends one Macro under packet number 30070, in the same 30000 range as the action packets. The
 * Macro field is flagged IsCustomType and IsDynamicSize, and AddMacroResponse replies under 30071.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class AddMacroRequest : Header
    {
        public AddMacroRequest() : base()
        {
            this.PacketNumber = 30070;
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
