/*
 * Request frame under packet number 30120 carrying a 32-bit ProjectID, the same field type
 * QueryProjectIDResponse returns under 30131. WriteProjectIDResponse answers under 30121.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class WriteProjectIDRequest : Header
    {
        public WriteProjectIDRequest() : base()
        {
            this.PacketNumber = 30120;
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
