/*
 * Runs a ServoMacro step by step, raising ActionSent for action, delay, release, stop and submacro
 * steps and using a timer for the time a step takes. Load sets the macro and the shared root, and
 * Start then runs at the current position, or where Pause left off. DoCommand walks the commands
 * in a loop: steps without time go on at once, while a timed step ends the call and the timer
 * calls DoCommand again. A Macro step starts an inner controller one level deeper whose events are
 * forwarded; when it ends, it is disposed and this level continues, and MacroEnd fires once the
 * index passes the last command.
 */
namespace JaltaVik.Robot
{
    using System;
    using System.Timers;

    /// <summary>
    /// 宏命令控制器
    /// </summary>
    public class MacroController : IDisposable
    {
        /// <summary>
        /// 根宏(用于避免递归调用自身)
        /// </summary>
        private static ServoMacro _rootMacro;

        /// <summary>
        /// Position in _macro.Commands; SetNextInterval moves it on only after the current
        /// adapter's last loop.
        /// </summary>
        private int _index;
        private ServoMacro _macro;
        /// <summary>
        /// Full macro list, passed down unchanged to inner controllers.
        /// </summary>
        private ServoMacro[] _macros;
        /// <summary>
        /// Set only while a submacro runs; Start, Stop and Pause are passed to it.
        /// </summary>
        private MacroController _innerController;
        /// <summary>
        /// 0 for the macro given to Load and one more for each nested level.
        /// </summary>
        private int _macroDepth;

        /// <summary>
        /// 宏命令执行完毕时触发的事件
        /// </summary>
        public event EventHandler MacroEnd;

        /// <summary>
        /// 宏命令内部的宏命令运行完毕时触发的事件
        /// </summary>
        public event EventHandler SubmacroEnd;
        /// <summary>
        /// 子宏命令引用自身
        /// </summary>
        public event EventHandler SubmacroContainsItself;
        /// <summary>
        /// 动作列表发生时触发的事件
        /// </summary>
        public event EventHandler<ServoActionEventArgs> ActionSent;

        /// <summary>
        /// 是否处于暂停状态
        /// </summary>
        public bool IsPaused { get; set; }

        /// <summary>
        /// 是否处于停止状态
        /// </summary>
        public bool IsEnd { get; set; }

        /// <summary>
        /// 宏命令的深度
        /// </summary>
        public int MacroDepth { get { return _macroDepth; } private set { _macroDepth = value; } }

        /// <summary>
        /// 最大宏命令的嵌套深度
        /// </summary>
        public int MaxMacroDepth 
        {
            get { return _maxMacroDepth; } 
            // Inner controllers are created with the same limit.
            set { _maxMacroDepth = value; }
        }

        /// <summary>
        /// 当前执行的宏命令
        /// </summary>
        public ICommand CurrentAdapter
        {
            get
            {
                // Callers such as DoCommand read this only after checking _index against Count.
                if (this._macro != null && this._macro.Commands.Length != 0)
                {
                    return this._macro.Commands[this._index];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 当前命令
        /// </summary>
        public ICommand CurrentCommand
        {
            get
            {
                if (this._macro != null && this._macro.Commands.Length != 0)
                {
                    // Every entry of Commands is taken as a CommandAdapter, and the wrapped
                    // command decides the step type.
                    var adapter = this._macro.Commands[this._index] as CommandAdapter;
                    return adapter.Command;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 宏命令的命令列表
        /// </summary>
        public ICommand[] MacroCommands
        {
            get
            {
                return this._macro.Commands;
            }
        }

        /// <summary>
        /// 次级宏的命令列表
        /// </summary>
        public ICommand[] SubmacroCommands
        {
            get
            {
                if (this._innerController == null)
                {
                    return null;
                }
                else
                {
                    return this._innerController.MacroCommands;
                }
            }
        }

        /// <summary>
        /// One timer per controller; each tick stops it before running the next step, so it fires
        /// once for each time it is started.
        /// </summary>
        private Timer _timer = new Timer();
        /// <summary>
        /// With the default 1, the macro at depth 0 and a submacro at depth 1 may both start
        /// submacros, so nesting reaches depth 2.
        /// </summary>
        private int _maxMacroDepth = 1;
        /// <summary>
        /// 创建宏命令控制器
        /// </summary>
        public MacroController()
        {
            this._timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopped first so the timer does not tick again while the steps it starts are
            // running.
            this._timer.Stop();
            this.DoCommand();
        }

        /// <summary>
        /// 加载宏命令
        /// </summary>
        /// <param name="macro"></param>
        public void Load(ServoMacro[] macros, ServoMacro macro)
        {
            // A null macro keeps the previous root; the root is static, so every controller shares
            // it, top-level ones included.
            if (macro != null)
            {
                _rootMacro = macro;
            }
            InternalLoad(macros, macro);
        }

        internal void InternalLoad(ServoMacro[] macros, ServoMacro macro, int depth = 0)
        {
            // If either argument is null nothing changes, and the controller keeps any earlier
            // macro and position.
            if (macros != null && macro != null)
            {
                this._macros = macros;
                this._macro = macro;
                this._index = 0;
                this._macroDepth = depth;
                this.IsPaused = false;
            }
        }

        /// <summary>
        /// 执行动作
        /// </summary>
        private void DoCommand()
        {
            // Runs when a step's time is up, a submacro ends or Start is called, so the flags are
            // cleared.
            this.IsPaused = false;
            this.IsEnd = false;
            bool repeat;
            do
            {
                repeat = false;
                // An absent macro never raises MacroEnd; an empty one ends at once, so a parent
                // waiting for it as a submacro goes on.
                if (this._macro != null)
                {
                    if (this._index < this._macro.Count)
                    {
                        //宏命令的延时从命令本身获取
                        int actInterval = this.CurrentAdapter.ProcessInterval;
                        // The step type comes from the wrapped command, not from the adapter.
                        ServoCommandType commandType = this.CurrentCommand.CommandType;
                        CommandAdapter adapter = this.CurrentAdapter as CommandAdapter;
                        switch (commandType)
                        {
                            case ServoCommandType.Condition:
                                break;
                            case ServoCommandType.Action:
                                ServoAction action = this.CurrentCommand as ServoAction;
                                // Loop count and index are updated before ActionSent fires, so a
                                // handler reading CurrentAdapter already sees the next step once
                                // the last loop is done.
                                this.SetNextInterval(adapter, actInterval);
                                this.OnActionSent(this, new ServoActionEventArgs(action, adapter, this._macroDepth));
                                // No time to wait starts no timer, so the next command follows
                                // at once.
                                repeat = actInterval <= 0;
                                break;
                            case ServoCommandType.Delay:
                            case ServoCommandType.Release:
                            case ServoCommandType.Stop:
                                // Non-action commands still use the timer for their duration; a
                                // zero interval starts no timer, so the next command follows at once.
                                this.SetNextInterval(adapter, actInterval);
                                this.OnActionSent(this, new ServoActionEventArgs(null, adapter, this._macroDepth, commandType));
                                repeat = actInterval <= 0;
                                break;
                            case ServoCommandType.Macro:
                                // Depth is checked before the root test; too deep a submacro is
                                // skipped.
                                if (this._macroDepth <= this._maxMacroDepth)
                                {
                                    ServoMacro servoMacro = this.CurrentCommand as ServoMacro;
                                    //严重错误:该宏命令和父宏命令为同一个,当前宏命令块无法执行
                                    if (_rootMacro == servoMacro)
                                    {
                                        // Only the root given to Load is tested, so a submacro
                                        // that calls its own parent, when that parent is not the
                                        // root, is stopped only by the depth limit.
                                        this.OnSubmacroContainItself(this, new EventArgs());
                                        // The command is skipped and DoCommand goes on with the
                                        // next one.
                                        this._index++;
                                        repeat = true;
                                        break;
                                    }
                                    // Zero time, since the submacro's own steps supply the timing;
                                    // the call still counts one loop, and if loops remain the
                                    // index stays and the same submacro starts again after this
                                    // run ends.
                                    this.SetNextInterval(adapter, 0);
                                    this.OnActionSent(this, new ServoActionEventArgs(null, adapter, this._macroDepth, commandType));
                                    // A new inner controller for each run; its events are
                                    // forwarded, so a handler on this controller sees every nested
                                    // action.
                                    this._innerController = new MacroController();
                                    this._innerController.MaxMacroDepth = this._maxMacroDepth;
                                    this._innerController.ActionSent += OnActionSent;
                                    this._innerController.MacroEnd += OnSubmacroEnd;
                                    this._innerController.SubmacroContainsItself += OnSubmacroContainItself;
                                    //执行内部宏命令
                                    this._innerController.InternalLoad(this._macros, servoMacro, this._macroDepth + 1);
                                    // If the inner macro finishes without waiting, its MacroEnd
                                    // already runs this level's next steps inside this call;
                                    // otherwise this call ends and the outer run waits for the
                                    // inner MacroEnd.
                                    this._innerController.Start();
                                    
                                }
                                else
                                {
                                    // Too deep: the command is skipped and DoCommand goes on
                                    // with the next one.
                                    this._index++;
                                    repeat = true;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Reached when the index passes the last command; a parent controller
                        // reacts through OnSubmacroEnd.
                        this.OnMacroEnd(this, new EventArgs());
                    }
                }
            } while (repeat);
        }

        private void SetNextInterval(CommandAdapter adapter, int interval)
        {
            // Each call counts one run of the adapter; with LoopTimes 3, the index moves on only
            // on the third call.
            adapter.CurrentLoop++;
            if (adapter.CurrentLoop >= adapter.LoopTimes)
            {
                this._index++;
            }
            // A zero or negative time starts no timer, and the caller repeats its loop instead.
            if (interval > 0)
            {
                this._timer.Interval = interval;
                this._timer.Start();
            }
        }

        /// <summary>
        /// Load must come first, since clearing counters reads _macro. Without a pause, only this
        /// level's loop counters are cleared and _index is kept, so a run from the first step
        /// relies on Stop or Load having reset it; with an inner controller present, only that one
        /// is restarted.
        /// </summary>
        public void Start()
        {
            //1.强制启动:从头开始
            //2.从暂停状态启动:从原来的位置继续执行
            if (!this.IsPaused)
            {
                //从头开始
                ClearRunRecord();
            }
            if (this._innerController != null)
            {
                this._innerController.Start();
            }
            else
            {
                this.DoCommand();
            }
        }

        public void Stop()
        {
            if (this._innerController != null)
            {
                // The inner controller is stopped before it is discarded, then this level's timer
                // stops.
                this._innerController.Stop();
                DestoryInnerController();
            }
            this._timer.Stop();
            // The next Start begins from the first command, with fresh loop counters, also after
            // a pause.
            this._index = 0;
            this.IsPaused = false;
        }

        /// <summary>
        /// The pause goes down the chain first. The rest of the waiting step's time is dropped, and
        /// Start later calls DoCommand right away at the position already reached.
        /// </summary>
        public void Pause()
        {
            if (this._innerController != null)
            {
                this._innerController.Pause();
            }
            this._timer.Stop();
            this.IsPaused = true;
        }

        protected void OnSubmacroContainItself(object sender, EventArgs e)
        {
            if (SubmacroContainsItself != null)
            {
                SubmacroContainsItself(sender, e);
            }
        }

        protected void OnMacroEnd(object sender, EventArgs e)
        {
            // IsEnd is set before handlers run, so they see the macro as finished.
            this.IsEnd = true;
            if (MacroEnd != null)
            {
                MacroEnd(sender, e);
            }
        }

        internal void ClearRunRecord()
        {
            // Every command is cast to CommandAdapter, and CurrentLoop goes back to 0 so each
            // step's loops run in full again.
            if (_macro.Commands != null)
            {
                foreach (ICommand c in _macro.Commands)
                {
                    ((CommandAdapter)c).CurrentLoop = 0;
                }
            }
        }

        private void DestoryInnerController()
        {
            if (this._innerController != null)
            {
                // The submacro's counters are cleared so the same ServoMacro starts fresh next
                // time, and handlers are detached before Dispose so the old controller no longer
                // reaches this one.
                _innerController.ClearRunRecord();
                this._innerController.ActionSent -= OnActionSent;
                this._innerController.MacroEnd -= OnSubmacroEnd;
                this._innerController.SubmacroContainsItself -= OnSubmacroContainItself;
                this._innerController.Dispose();
                this._innerController = null;
            }
        }

        protected void OnSubmacroEnd(object sender, EventArgs e)
        {
            // Removed before DoCommand so the next step can create a new inner controller and
            // Start no longer routes to the old one.
            DestoryInnerController();
            //Next Macro
            this.DoCommand();

            // Fires after this level has gone on, so later steps may already have been sent.
            if (this.SubmacroEnd != null)
            {
                this.SubmacroEnd(sender, e);
            }
        }

        protected void OnActionSent(object sender, ServoActionEventArgs e)
        {
            if (this.ActionSent != null)
            {
                ActionSent(sender, e);
            }
        }

        public void Dispose()
        {
            // Stops only this level's timer; an inner controller is disposed by Stop or when its
            // macro ends.
            this._timer.Stop();
            this._timer.Elapsed -= new ElapsedEventHandler(_timer_Elapsed);
            this._timer.Dispose();
        }

    }
}
