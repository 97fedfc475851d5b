/*
 * Sends one JoystickTable under packet number 40030, inside the 40000 range that every joystick
 * table packet here uses. The table is flagged IsCustomType and IsDynamicSize, and
 * AddJoystickTableResponse answers under 40031.
 */
using BrightJade;

//添加摇操作表
namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class AddJoystickTableRequest : Header
    {
        public AddJoystickTableRequest() : base()
        {
            this.PacketNumber = 40030;
        }
      
        //数据体

        /// <summary>
        /// 摇操作表
        /// </summary>
        [PacketField(4, IsCustomType = true, IsDynamicSize = true)]
        public JoystickTable Table;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
