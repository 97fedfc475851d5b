using BrightJade;

//数据传输模式设置 包括返回数据和接收指令... 1(Uart) 2(Bluetooth)
namespace JaltaVik.Robot.Protocol.New
{
    /// <summary>
    /// Sets the transfer mode; 1 and 2 are the values named in the file comment.
    /// </summary>
    [PacketSerializable(false)]
    public class TransmissionModeSettingRequest : Header
    {
        public TransmissionModeSettingRequest() : base()
        {
            // Request number; its reply uses 10011.
            this.PacketNumber = 10010;
        }
      
        //数据体
        /// <summary>
        /// 模式
        /// </summary>
        [PacketField(4)]
        public byte Mode;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
