/*
 * Carries the one-byte Result of an AddServoParameterRequest under packet number 30111, one above
 * the request's 30110. The Checksum sits at order 5.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class AddServoParameterResponse : Header
    {
        public AddServoParameterResponse() : base()
        {
            this.PacketNumber = 30111;
        }
      
        //数据体

        /// <summary>
        /// 操作状态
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
