namespace JaltaVik.Robot
{
    /// <summary>
    /// The only defined servo kind; Default is zero, so an unset field reads as Default.
    /// </summary>
    public enum ServoType
    {
        /// <summary>
        /// 表示一个默认的舵机
        /// </summary>
        Default = 0
    }
}
