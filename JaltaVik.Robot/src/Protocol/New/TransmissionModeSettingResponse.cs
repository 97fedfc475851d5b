/*
 * Reply frame under packet number 10011 carrying a single Result byte at order 4 and the Checksum
 * at order 5. It answers the transmission mode request sent under 10010.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class TransmissionModeSettingResponse : Header
    {
        public TransmissionModeSettingResponse() : base()
        {
            this.PacketNumber = 10011;
        }
      
        //数据体

        /// <summary>
        /// 传输状态
        /// </summary>
        [PacketField(4)]
        public byte Result;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
