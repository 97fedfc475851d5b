/*
 * Request frame under packet number 20030 that addresses one servo by byte ID. Its two bool flags,
 * IsServoStart and IsServoHoldOn, sit in their own fields at orders 5 and 6, rather than being
 * packed into one byte as Mode01Request does with Flag.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class SetServoParameterRequest : Header
    {
        public SetServoParameterRequest() : base()
        {
            this.PacketNumber = 20030;
        }
      
        //数据体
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
