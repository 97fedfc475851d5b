namespace JaltaVik.Robot
{
    using BrightJade;

    /// <summary>
    /// 摇头按钮图层
    /// 用于序列化
    /// </summary>
    [PacketSerializable]
    public class JoystickTableBrief
    {
        /// <summary>
        /// 遥控器图层的ID
        /// </summary>
        [PacketField]
        public int TableID;

        /// <summary>
        /// 遥控器图层的名称
        /// </summary>
        [PacketField(Size=16)]
        public string TableCaption = string.Empty;
    }
}
