/*
 * Reply frame under packet number 30131 carrying a 32-bit ProjectID. This is the same field type
 * that WriteProjectIDRequest sends under 30120.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryProjectIDResponse : Header
    {
        public QueryProjectIDResponse() : base()
        {
            this.PacketNumber = 30131;
        }
      
        //数据体

        /// <summary>
        /// 项目编号
        /// </summary>
        [PacketField(4)]
        public int ProjectID;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
