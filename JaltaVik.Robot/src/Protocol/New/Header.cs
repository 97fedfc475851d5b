using System;
using BrightJade;
namespace JaltaVik.Robot.Protocol.New
{
    /// <summary>
    /// 数据报头
    /// </summary>
    [PacketSerializable(false)]
    public class Header
    {
        /// <summary>
        /// 校验码
        /// 0x1D054C13
        /// </summary>
        [PacketField(1)]
        public int CheckCode = 0x1D054C13;

        /// <summary>
        /// 数据包编号
        /// </summary>
        [PacketField(2)]
        public UInt16 PacketNumber;

        /// <summary>
        /// 整个数据包长度
        /// </summary>
        [PacketField(3)]
        public UInt16 PacketLength;
    }
}
