/*
 * Reply frame under packet number 40051 carrying a single Result byte at order 4 and the Checksum
 * at order 5. It answers the request sent under 40050.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class SetActiveJoystickTableResponse : Header
    {
        public SetActiveJoystickTableResponse() : base()
        {
            this.PacketNumber = 40051;
        }
      
        //数据体

        /// <summary>
        /// 操作结果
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
