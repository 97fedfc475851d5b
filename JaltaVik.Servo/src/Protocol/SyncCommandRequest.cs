/*
 * Packet 25 carries several same-sized commands in one request. Length gives the size of each
 * command, and Count gives how many follow.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 同步 (SyncCommand) 包格式
    /// </summary>
    [PacketSerializable(isToLittleEndian: false)]
    public class SyncCommandRequest : RequestHeader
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
        /// Data holds Length*Count bytes; Length 5 and Count 3 give 15 bytes. Length and Count must
        /// be set before Data is read or written.
        /// </summary>
        [PacketField(Order = 0, CountBy = "Length*Count")]
        public byte[] Data;
        public SyncCommandRequest()
            : base(25)
        {
        }

    }
}
