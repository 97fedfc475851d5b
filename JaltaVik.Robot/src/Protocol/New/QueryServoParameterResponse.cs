/*
 * Reply frame under packet number 30101 with the same body layout as AddServoParameterRequest. A
 * short ServoCount at order 4 sizes, through CountBy, the ServoParameter array at order 5, and the
 * Checksum follows at order 6.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryServoParameterResponse : Header
    {
        public QueryServoParameterResponse() : base()
        {
            this.PacketNumber = 30101;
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
