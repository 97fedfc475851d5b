/*
 * Reply frame under packet number 20021 carrying Servo items. ServoList is sized by the byte
 * ServoCount named in CountBy, so ServoCount must equal the array length and cannot describe more
 * than 255 servos.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryServoResponse : Header
    {
        public QueryServoResponse() : base()
        {
            this.PacketNumber = 20021;
        }

        //数据体

        /// <summary>
        /// 舵机数量
        /// </summary>
        [PacketField(4)]
        public byte ServoCount;

        /// <summary>
        /// 舵机列表
        /// </summary>
        [PacketField(5, CountBy = "ServoCount", IsCustomType = true)]
        public Servo[] ServoList;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(6)]
        public byte Checksum;

    }
}
