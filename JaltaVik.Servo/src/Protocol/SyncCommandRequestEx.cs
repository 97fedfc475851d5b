/*
 * Same body as SyncCommandRequest with packet number 25, but it is built on RequestHeaderEx, so
 * only the surrounding header differs.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 同步 (SyncCommand) 包格式
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class SyncCommandRequestEx : RequestHeaderEx
    {
        /// <summary>
        /// 设置舵机的ID
        /// </summary>
        [PacketField(Order = 0)]
        public byte ID;
        /// <summary>
        /// 后续的数据长度
        /// </summary>
        [PacketField(Order = 0)]
        public byte Length;
        /// <summary>
        /// 记录多少个此类型的命令
        /// </summary>
        [PacketField(Order = 0)]
        public byte Count;
        /// <summary>
        /// Data holds Length*Count bytes, so both fields must be set first; Length 4 with Count 2
        /// gives 8 bytes.
        /// </summary>
        [PacketField(Order = 0, CountBy = "Length*Count")]
        public byte[] Data;
        public SyncCommandRequestEx()
            : base(25)
        {
        }

    }
}
