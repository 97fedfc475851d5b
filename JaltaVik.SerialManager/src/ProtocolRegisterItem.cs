namespace JaltaVik.SerialManager
{
    /// <summary>
    /// A protocol registration entry, an ID with its caption.
    /// </summary>
    public class ProtocolRegisterItem
    {
        /// <summary>
        /// id
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Caption { get; set; }
    }
}
