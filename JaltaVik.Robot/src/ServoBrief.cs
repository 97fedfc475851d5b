namespace JaltaVik.Robot
{
    using BrightJade;

    /// <summary>
    /// 舵机的简易数据包
    /// </summary>
    [PacketSerializable]
    public class ServoBrief
    {
        /// <summary>
        /// 舵机的ID
        /// </summary>
        [PacketField]
        public byte ServoID;

        /// <summary>
        /// 舵机的角度
        /// </summary>
        [PacketField]
        public short Degree;

        /// <summary>
        /// 舵机的转动用时
        /// </summary>
        [PacketField]
        public short Interval;
    }
}
