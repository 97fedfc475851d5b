using BrightJade;

namespace JaltaVik.Robot
{
    /// <summary>
    /// 机器人宏命令
    /// </summary>
    [PacketSerializable]
    public class Macro
    {
        /// <summary>
        /// 宏命令的ID
        /// </summary>
        [PacketField]
        public int MacroID;

        /// <summary>
        /// 宏命令的长度
        /// </summary>
        [PacketField]
        public short CommandCount;

        /// <summary>
        /// 宏命令的列表
        /// </summary>
        [PacketField(CountBy="CommandCount", IsCustomType=true)]
        public CommandBrief[] CommandList;

        /// <summary>
        /// 宏命令的名称
        /// </summary>
        [PacketField(Size=16)]
        public string MacroCaption = string.Empty;
        
    }
}
