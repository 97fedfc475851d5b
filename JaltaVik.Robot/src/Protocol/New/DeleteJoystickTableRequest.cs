/*
 * Request frame under packet number 40040 that names one joystick table by a 32-bit TableID. This
 * is the same int type that the query and set-active joystick table packets use for it.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class DeleteJoystickTableRequest : Header
    {
        public DeleteJoystickTableRequest() : base()
        {
            this.PacketNumber = 40040;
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
