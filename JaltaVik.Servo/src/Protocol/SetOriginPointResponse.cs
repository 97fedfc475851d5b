/*
 * Reply to packet 23. It carries the servo ID and a Result byte reporting whether setting the
 * origin succeeded.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    [PacketSerializable(isToLittleEndian: false)]
    public class SetOriginPointResponse : ResponseHeader
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 设置命令是否成功
        /// </summary>
        [PacketField(Order = 0)]
        public byte Result;
        public SetOriginPointResponse()
            : base(23)
        {
        }
    }
}
