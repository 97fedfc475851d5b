/*
 * Builds a mode 5 request that carries exactly one ServoStep inline, which matches the default
 * ServoCount of 1. Mode06Request is the variant that sends an array whose length is given by
 * ServoCount.
 */
using BrightJade;
namespace JaltaVik.Robot.Protocol
{
    /// <summary>
    /// 指令模式5
    /// </summary>
    [PacketSerializable(false)]
    public class Mode05Request
    {
        //ID验证信息,协议约定

        [PacketField(0)]
        public byte IDCheck1 = 0x3B;

        [PacketField(0)]
        public byte IDCheck2 = 0x2C;

        [PacketField(0)]
        public byte Mode = 0x05;

        [PacketField(0)]
        public byte ServoCount = 0x01;//数量

        //数量 X(舵机数量) ItemCount=1
      
        //固定数据：舵机角度信息: ItemSize = 5 自定义数据类型：ServoStep
        [PacketField(0)]
        public ServoStep ServoStep;

        [PacketField(0)]
        public byte CheckSum;//校验和 



    }

}
