/*
 * Request frame under packet number 20050 carrying a ServoStep array. ServoSteps is sized by the
 * byte ServoCount named in CountBy, so ServoCount must match the array length and at most 255
 * steps can be described.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class ExecuteActionRequest : Header
    {
        public ExecuteActionRequest() : base()
        {
            this.PacketNumber = 20050;
        }
      
        //数据体

        /// <summary>
        /// 长度
        /// </summary>
        [PacketField(4)]
        public byte ServoCount;

        /// <summary>
        /// 舵机持续时间
        /// </summary>
        [PacketField(5, CountBy = "ServoCount",IsCustomType = true)]
        public ServoStep[] ServoSteps;


        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(6)]
        public byte Checksum;

    }
}
