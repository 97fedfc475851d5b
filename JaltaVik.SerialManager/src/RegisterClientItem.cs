namespace JaltaVik.SerialManager
{
    /// <summary>
    /// 注册客户端项
    /// </summary>
    internal class RegisterClientItem
    {
        /// <summary>
        /// 客户端ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// 是否在端口打开时开启
        /// </summary>
        public bool StartWhenPortOpen { get; set; }
    }
}
