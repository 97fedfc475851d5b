namespace JaltaVik.Servo.Internal.Protocol
{
    /// <summary>
    /// 受保护参数请求包的命令编号 (header 0x4D13). No number is given anywhere; they take 26 and
    /// 27, the first numbers after the ordinary commands.
    /// </summary>
    public enum PacketFlagTx : byte
    {
        ReadProtectedBatch = 26,
        WriteProtectedBatch = 27,
    }

    /// <summary>
    /// 受保护参数响应包的命令编号. The replies share the ordinary response header, so these must
    /// differ from every JaltaVik.Servo.Protocol.PacketFlagRx value. Undefined (0) is the number
    /// of a header made without one.
    /// </summary>
    public enum PacketFlagRx : byte
    {
        Undefined = 0,
        ReadProtectedBatch = PacketFlagTx.ReadProtectedBatch,
        WriteProtectedBatch = PacketFlagTx.WriteProtectedBatch,
    }
}
