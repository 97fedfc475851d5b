/*
 * Holds a mode 2 request: a PWM duty byte, a checksum, the 0x3B 0x2C check bytes, mode 0x02, a
 * servo count of one and a servo ID. Every default comes from field initializers, because the
 * constructor adds nothing.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol
{    
    /// <summary>
    /// 舵机模式2的请求信息
    /// </summary>
    [PacketSerializable(false)]
    public class Mode02Request
    {     
        [PacketField(0)]
        public byte PWMDuty;//pwm的占空比 0-255

        [PacketField(0)]
        public byte CheckSum;


        [PacketField(0)]
        public byte IDCheck1 = 0x3B;

        [PacketField(0)]
        public byte IDCheck2 = 0x2C;

        [PacketField(0)]
        public byte Mode = 0x02;

        [PacketField(0)]
        public byte ServoCount = 0x01;//数量

        //数量X

        [PacketField(0)]
        public byte ServoID = 0xFF; //广播ID为0x00

        public Mode02Request()
        {          
           
        }

     


    }
}
