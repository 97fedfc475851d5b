/*
 * Request frame under packet number 40020 that names one joystick table by a 32-bit TableID.
 * QueryJoystickTableResponse returns that table under 40021.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryJoystickTableRequest : Header
    {
        public QueryJoystickTableRequest() : base()
        {
            this.PacketNumber = 40020;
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
