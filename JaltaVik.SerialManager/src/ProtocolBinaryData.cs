namespace JaltaVik.SerialManager
{
    /// <summary>
    /// One block of protocol bytes tagged with its port and pipe. IsContinued marks data that
    /// continues a block.
    /// </summary>
    public class ProtocolBinaryData
    {
        /// <summary>
        /// id
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// binary
        /// </summary>
        public byte[] Bytes { get; set; }

        /// <summary>
        /// 连续性
        /// </summary>
        public bool IsContinued { get; set; }

        /// <summary>
        /// 管道
        /// </summary>
        public string Pipe { get; set; }

        /// <summary>
        /// portname
        /// </summary>
        public string PortName { get; set; }
    }
}
