/*
 * Reply frame under packet number 10031 carrying two 32-bit values, Size at order 4 and TotalSize
 * at order 5. The Checksum therefore sits at order 6, after both of them.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryMemorySizeResponse : Header
    {
        public QueryMemorySizeResponse() : base()
        {
            this.PacketNumber = 10031;
        }
      
        //数据体

        /// <summary>
        /// 内存大小
        /// </summary>
        [PacketField(4)]
        public int Size;

        /// <summary>
        /// 总大小
        /// </summary>
        [PacketField(5)]
        public int TotalSize;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(6)]
        public byte Checksum;

    }
}
