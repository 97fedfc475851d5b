/*
 * Sends one Action in a Header frame under packet number 30030, one below the 30031 used by
 * AddActionResponse. The Action field is flagged IsCustomType and IsDynamicSize and sits at order
 * 4, ahead of the Checksum at order 5.
 */
using System;
using BrightJade;

//添加动作指令
namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class AddActionRequest : Header
    {
        public AddActionRequest() : base()
        {
            this.PacketNumber = 30030;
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
