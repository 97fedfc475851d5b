/*
 * Request frame under packet number 20020 that names one servo by a byte ServoID.
 * QueryServoResponse replies under 20021 with an array of Servo items.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryServoRequest : Header
    {
        public QueryServoRequest() : base()
        {
            this.PacketNumber = 20020;
        }
      
        //数据体
        /// <summary>
        /// 舵机编号
        /// </summary>
        [PacketField(4)]
        public byte ServoID;
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
