namespace JaltaVik.Servo
{
    /// <summary>
    /// 广播指令的抽象接口.
    /// </summary>
    public interface ISyncCommandInfo
    {

        /// <summary>
        /// 指令ID
        /// </summary>
        byte PacketID { get;}

        /// <summary>
        /// 指令数据的类型的长度。
        /// </summary>
        int PacketContentLength { get; }

        /// <summary>
        /// 指令次数
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Returns the packed payload, expected to be Count entries of PacketContentLength bytes
        /// each. For example, 3 entries of 5 bytes gives 15 bytes.
        /// </summary>
        byte[] GetBytes();
    }
}
