using System;

namespace JaltaVik.Robot
{
    using BrightJade;

    /// <summary>
    /// 简要命令（用于序列化、反序列化）
    /// </summary>
    [PacketSerializable]
    public class CommandBrief
    {
        /// <summary>
        /// 命令ID
        /// </summary>
        [PacketField]
        public int CommandID;

        /// <summary>
        /// 命令类型
        /// </summary>
        [PacketField]
        public byte Type;

        /// <summary>
        /// 命令总执行时间
        /// </summary>
        [PacketField]
        public int TotalInterval;

        /// <summary>
        /// 命令总用时比例(1%~100%)
        /// </summary>
        [PacketField]
        public byte Ratio = 100;

        /// <summary>
        /// 命令的执行次数
        /// </summary>
        [PacketField]
        public short Loop = 1;
    }
}
