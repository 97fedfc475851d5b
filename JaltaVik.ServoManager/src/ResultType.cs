namespace JaltaVik.ServoManager
{
    /// <summary>
    /// 机器人板应答中的结果字节: 1 = 成功.
    /// </summary>
    public enum ResultType : byte
    {
        OK = 1
    }
}
