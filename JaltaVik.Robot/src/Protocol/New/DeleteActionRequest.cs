/*
 * Request frame under packet number 30040 that names one action by a 32-bit ActionID at order 4.
 * DeleteActionResponse answers under 30041.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class DeleteActionRequest : Header
    {
        public DeleteActionRequest() : base()
        {
            this.PacketNumber = 30040;
        }
      
        //数据体
        /// <summary>
        /// 动作编号
        /// </summary>
        [PacketField(4)]
        public int ActionID;
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
