/*
 * Carries the one-byte Result of adding a joystick table under packet number 40031, one above the
 * request's 40030. The Checksum sits at order 5.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class AddJoystickTableResponse : Header
    {
        public AddJoystickTableResponse() : base()
        {
            this.PacketNumber = 40031;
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
