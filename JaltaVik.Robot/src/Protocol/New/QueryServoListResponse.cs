/*
 * Reply frame under packet number 20011 listing servo IDs as plain bytes. ServoIDList is sized by
 * the byte ServoCount named in CountBy and, unlike the other counted arrays here, is not flagged
 * IsCustomType. At most 255 IDs can be described.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryServoListResponse : Header
    {
        public QueryServoListResponse() : base()
        {
            this.PacketNumber = 20011;
        }

        //数据体

        /// <summary>
        /// 舵机数量
        /// </summary>
        [PacketField(4)]
        public byte ServoCount;

        /// <summary>
        /// 舵机ID列表
        /// </summary>
        [PacketField(5, CountBy = "ServoCount")]
        public byte[] ServoIDList;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(6)]
        public byte Checksum;

    }
}
