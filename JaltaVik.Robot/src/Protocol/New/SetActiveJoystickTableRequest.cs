/*
 * Request frame under packet number 40050 that names a joystick table by a 32-bit TableID.
 * SetActiveJoystickTableResponse answers under 40051, while the 40060/40061 query pair returns a
 * TableID of the same type.
 */
using BrightJade;

//设置摇操作表为当前操作表
namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class SetActiveJoystickTableRequest : Header
    {
        public SetActiveJoystickTableRequest() : base()
        {
            this.PacketNumber = 40050;
        }
      
        //数据体
        /// <summary>
        /// 摇操作表编号
        /// </summary>
        [PacketField(4)]
        public int TableID;
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
