namespace JaltaVik.Robot
{
    using BrightJade;

    /// <summary>
    /// 简要动作包装
    /// </summary>
    [PacketSerializable]
    public class ActionBrief
    {
        /// <summary>
        /// 动作的ID
        /// </summary>
        [PacketField]
        public int ActionID;

        /// <summary>
        /// 动作的名称
        /// </summary>
        [PacketField(Size = 16)]
        public string ActionCaption = string.Empty;
    }
}
