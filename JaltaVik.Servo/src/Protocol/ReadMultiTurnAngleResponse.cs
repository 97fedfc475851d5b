/*
 * Reply to packet 16. It carries the servo ID, then a 32-bit Angle and a 16-bit Turns count,
 * big-endian in that order. The body is therefore 1 + 4 + 2 = 7 bytes.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 读取多圈角度
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class ReadMultiTurnAngleResponse : ResponseHeader
    {
        /// <summary>
        /// ID, ID=0为广播
        /// </summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>
        /// 角度
        /// </summary>
        [PacketField(0)]
        public int Angle;
        [PacketField(0)]
        public short Turns;
        public ReadMultiTurnAngleResponse()
            : base(16)
        {
        }
    }
}
