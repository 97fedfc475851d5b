/*
 * Event data for one macro step: the adapter, the servo action if there is one, the nesting depth
 * and the step type. MacroController passes a null Action for delay, release, stop and submacro
 * steps.
 */
using System;

namespace JaltaVik.Robot
{
    /// <summary>
    /// 单片机动作事件
    /// </summary>
    public class ServoActionEventArgs: EventArgs
    {
        /// <summary>
        /// 宏命令的适配器
        /// </summary>
        public CommandAdapter Adapter { get; protected set; }

        /// <summary>
        /// 舵机动作
        /// </summary>
        public ServoAction Action { get; protected set; }

        /// <summary>
        /// 执行的宏命令的深度
        /// </summary>
        public int MacroDepth { get; protected set; }

        /// <summary>
        /// Defaults to Action when the constructor's last argument is left out, as it is for action
        /// steps.
        /// </summary>
        public ServoCommandType CommandType { get; protected set; }

        /// <summary>
        /// 构造动作事件
        /// </summary>
        /// <param name="action"></param>
        /// <param name="adapter"></param>
        public ServoActionEventArgs(ServoAction action, CommandAdapter adapter, int depth = 0,
            ServoCommandType commandType = ServoCommandType.Action)
        {
            this.Action = action;
            this.Adapter = adapter;
            this.MacroDepth = depth;
            this.CommandType = commandType;
        }
    }
}
