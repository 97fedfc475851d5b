/*
 * Wraps another ICommand with its own key, a time ratio and a loop count, so one command can
 * appear several times in a macro with different settings. Caption, type and description are read
 * through Command, which must be set before they are used. CurrentLoop is the run counter that
 * MacroController increases and clears.
 */
namespace JaltaVik.Robot
{
    using BrightJade;

    /// <summary>
    /// 宏命令适配器(作为宏命令的容器)
    /// </summary>
    public class CommandAdapter : IModelKey<ModelKey>, ICommand
    {
        /// <summary>
        /// 宏命令‘自身’的ID
        /// 对于重复的命令，可以区分到底是哪一次命令
        /// </summary>
        public ModelKey ID { get; set; }

        /// <summary>
        /// 包装的命令名称
        /// </summary>
        public string Caption { get { return Command.Caption; } }

        /// <summary>
        /// 包装的动作命令类型
        /// </summary>
        public ServoCommandType CommandType { get { return Command.CommandType; } }

        /// <summary>
        /// 命令总用时
        /// </summary>
        public int ProcessInterval { get { return Command.ProcessInterval * ProcessRatio / 100; } }

        /// <summary>
        /// 总用时比例(1%~100%)
        /// </summary>
        public int ProcessRatio 
        { 
            get { return _processRatio; } 
            set 
            {
                // Values outside 1 to 100 fall back to 100 rather than to the nearest bound, so -5
                // becomes 100, not 1.
                if (value > 100 || value <= 0)
                {
                    _processRatio = 100;
                }
                else
                {
                    _processRatio = value;
                }
            } 
        }

        /// <summary>
        /// Full time by default; ProcessInterval scales the wrapped command's time by this percent
        /// with integer division, so 1000 ms at 33 gives 330 ms.
        /// </summary>
        private int _processRatio = 100;

        /// <summary>
        /// 命令描述
        /// </summary>
        public string Description { get { return string.Format(DescriptionFormat, 
            Command.Description, ProcessInterval * LoopTimes); } }

        /// <summary>
        /// 命令运行次数
        /// </summary>
        public int LoopTimes
        {
            get { return _loopTimes; }
            set
            {
                // Zero or negative counts become 1, so each adapter runs at least once.
                if (value < 1)
                {
                    _loopTimes = 1;
                }
                else
                {
                    _loopTimes = value;
                }
            }
        }
        /// <summary>
        /// 当前命令的运行次数
        /// </summary>
        public int CurrentLoop { get; set; }

        private int _loopTimes = 1;

        /// <summary>
        /// 包装的命令
        /// </summary>
        public ICommand Command { get; set; }

        /// <summary>
        /// 延时加载的ID
        /// </summary>
        public int DelayLoadID { get; set; }

        /// <summary>
        /// 延时加载的命令类型
        /// </summary>
        public ServoCommandType DelayLoadType { get; set; }

        /// <summary>
        /// 于本命令的属性框中显示的描述格式
        /// </summary>
        public static string DescriptionFormat = "{0} The actual excution time is {1} ms.";

        /// <summary>
        /// 构造默认宏命令适配器
        /// </summary>
        public CommandAdapter()
        {
            // Each adapter gets a new key, which tells repeated uses of the same command apart.
            ID = new ModelKey();
            LoopTimes = 1;
        }
    }
}
