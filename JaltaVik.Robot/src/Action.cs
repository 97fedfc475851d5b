using System;
using BrightJade;

namespace JaltaVik.Robot
{
    /// <summary>
    /// 机器人动作
    /// </summary>
    [PacketSerializable]
    public class Action
    {
        /// <summary>
        /// 动作ID
        /// </summary>
        [PacketField]
        public int ActionID;

        /// <summary>
        /// 动作的帧数
        /// </summary>
        [PacketField]
        public short StepCount;

        /// <summary>
        /// 舵机指令
        /// </summary>
        [PacketField(CountBy="StepCount", IsCustomType=true)]
        public ServoBrief[] ServoList;

        /// <summary>
        /// 动作名称
        /// </summary>
        [PacketField(Size=16)]
        public string ActionCaption = string.Empty;
        
    }
}
