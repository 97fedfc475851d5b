/*
 * Reply frame under packet number 30021 carrying one Action flagged IsCustomType and
 * IsDynamicSize. This is the same body layout that AddActionRequest sends under 30030.
 */
using System;
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryActionResponse : Header
    {
        public QueryActionResponse() : base()
        {
            this.PacketNumber = 30021;
        }
      
        //数据体

        /// <summary>
        /// 动作信息
        /// </summary>
        [PacketField(4, IsCustomType = true, IsDynamicSize = true)]
        public Action Action;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(5)]
        public byte Checksum;

    }
}
