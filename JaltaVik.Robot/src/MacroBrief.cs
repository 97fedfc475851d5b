namespace JaltaVik.Robot
{
    using BrightJade;

    /// <summary>
    /// 简要宏命令包装
    /// </summary>
    [PacketSerializable]
    public class MacroBrief
    {
        /// <summary>
        /// 宏命令的ID
        /// </summary>
        [PacketField]
        public int MacroID;

        /// <summary>
        /// 宏命令的名称
        /// </summary>
        [PacketField(Size = 16)]
        public string MacroCaption = string.Empty;
    }
}
