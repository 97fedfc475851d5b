/*
 * Reply frame under packet number 40061 whose body is a 32-bit TableID at order 4, then the
 * Checksum at order 5. TableID is the same field type that SetActiveJoystickTableRequest sends
 * under 40050.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryActiveJoystickTableResponse : Header
    {
        public QueryActiveJoystickTableResponse() : base()
        {
            this.PacketNumber = 40061;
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
