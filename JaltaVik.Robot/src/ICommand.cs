using BrightJade;
namespace JaltaVik.Robot
{
    /// <summary>
    /// 舵机命令接口
    /// </summary>
    public interface ICommand : IModelKey<ModelKey>
    {
        /// <summary>
        /// 指令标题
        /// </summary>
        string Caption { get; }
        /// <summary>
        /// 指令类型
        /// </summary>
        ServoCommandType CommandType { get; }

        /// <summary>
        /// 系统程序调用时间间隔(毫秒)
        /// </summary>
        int ProcessInterval { get; }

        /// <summary>
        /// 系统调用的情况下，多久执行一次动作(毫秒)
        /// </summary>
        int ProcessRatio { get; }

        /// <summary>
        /// 指令的描述
        /// </summary>
        string Description { get; }
    }
}
