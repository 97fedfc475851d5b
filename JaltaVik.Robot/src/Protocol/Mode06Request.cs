/*
 * Holds a mode 6 request that sends a run of ServoStep items. ServoCount, named in CountBy, gives
 * how many ServoSteps entries the array field holds.
 */
using BrightJade;
namespace JaltaVik.Robot.Protocol
{
    [PacketSerializable(false)]
    public class Mode06Request
    {
        [PacketField(0)]
        public byte IDCheck1 = 0x3B;

        [PacketField(0)]
        public byte IDCheck2 = 0x2C;

        [PacketField(0)]
        public byte Mode = 0x06;

        [PacketField(0)]
        public byte ServoCount = 0x01;//数量
        //数量 X(舵机数量) ItemCount=1

        /// <summary>
        /// 舵机设置信息
        /// ItemSize = 5
        /// </summary>
        [PacketField(0, CountBy = "ServoCount", IsCustomType = true)]//动态数据，自定义类型
        public ServoStep[] ServoSteps;

        [PacketField(0)]
        public byte CheckSum;//校验和 

        public Mode06Request()
        {

        }
  
        /// <summary>
        /// Keeps ServoCount equal to steps.Length. A null steps throws here. In the default
        /// unchecked context the byte cast wraps lengths above 255, so 256 steps give ServoCount 0.
        /// </summary>
        public Mode06Request(ServoStep[] steps)
        {
            this.ServoSteps = steps;
            this.ServoCount = (byte)steps.Length;
        }

    }
}
