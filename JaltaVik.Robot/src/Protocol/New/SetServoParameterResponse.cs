/*
 * Reply frame under packet number 20031 that repeats the request's body layout field for field.
 * ServoID is at order 4, the IsServoStart and IsServoHoldOn bools at orders 5 and 6, and the
 * Checksum at order 7, so both sides can share one shape.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class SetServoParameterResponse : Header
    {
        public SetServoParameterResponse() : base()
        {
            this.PacketNumber = 20031;
        }
      
        //数据体

        /// <summary>
        /// 舵机编号
        /// </summary>
        [PacketField(4)]
        public byte ServoID;

        /// <summary>
        /// 是否开启舵机
        /// </summary>
        [PacketField(5)]
        public bool IsServoStart;

        /// <summary>
        /// 是否开启保持力矩
        /// </summary>
        [PacketField(6)]
        public bool IsServoHoldOn;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(7)]
        public byte Checksum;

    }
}
