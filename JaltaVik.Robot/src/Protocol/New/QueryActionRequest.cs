/*
 * Request frame under packet number 30020 that names one action by a 32-bit ActionID.
 * QueryActionResponse returns that action under 30021.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryActionRequest : Header
    {
        public QueryActionRequest() : base()
        {
            this.PacketNumber = 30020;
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
