/*
 * Sends ServoParameter items under packet number 30110. ParameterList is sized by the short
 * ServoCount named in CountBy, so ServoCount must equal the array's length for the count to
 * describe it, for example 4 for four parameters.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class AddServoParameterRequest : Header
    {
        public AddServoParameterRequest() : base()
        {
            this.PacketNumber = 30110;
        }
      
        //数据体
        /// <summary>
        /// 舵机数量
        /// </summary>
        [PacketField(4)]
        public short ServoCount;
         
        /// <summary>
        /// 舵机设置参数
        /// </summary>
        [PacketField(5, CountBy = "ServoCount",IsCustomType = true)]
        public ServoParameter[] ParameterList;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(6)]
        public byte Checksum;

    }
}
