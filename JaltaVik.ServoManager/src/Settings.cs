/*
 * Holds the user's servo options for editing in a property grid, with names and help text taken
 * from the resources under the Disp. and Desc. keys. The three speed setters clamp each value
 * against the others so that 10 ≤ fast ≤ medium ≤ slow ≤ 10000 always holds. Each speed setter
 * raises ServoSpeedArgsChanged after clamping. The event's backing field is marked NonSerialized,
 * so subscribers are not written out with the settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JaltaVik.ServoManager.Resources;

namespace JaltaVik.ServoManager
{
    /// <summary>
    /// 类描述:用户设置的相关项
    /// </summary>
    /// 创建时间:2015年2月22日13:51:28
    /// 
    [Serializable]
    public class Settings
    {
        /// <summary>
        ///  上电时默认开启舵机保持
        /// </summary>
        private bool _isServoHoldOnDefault;
        /// <summary>
        /// 上电时默认开启舵机保持
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDisplayName("Disp.IsServoHoldOnDefault")]
        [LocalizedDescription("Desc.IsServoHoldOnDefault")]
        public bool IsServoHoldOnDefault
        {
            get { return _isServoHoldOnDefault; }
            set { _isServoHoldOnDefault = value; }
        }

        /// <summary>
        /// 左右侧舵机同步模式
        /// </summary>
        private bool _isServoSynDefault;

        /// <summary>
        /// 左右侧舵机同步模式
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDisplayName("Disp.IsServoSynDefault")]  // 左右舵机镜面运行
        [LocalizedDescription("Desc.IsServoSynDefault")]
        public bool IsServoSynDefault
        {
            get { return _isServoSynDefault; }
            set { _isServoSynDefault = value; }
        }
        /// <summary>
        /// 是否在舵机数据流后面添加位置信息
        /// </summary>
        private bool _isAddPositionAfterMeasureDegree = true;

        /// <summary>
        /// 是否在舵机数据流后面添加位置信息
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDisplayName("Disp.IsAddPositionAfterMeasureDegree")]
        [LocalizedDescription("Desc.IsAddPositionAfterMeasureDegree")]
        public bool IsAddPositionAfterMeasureDegree
        {
            get { return _isAddPositionAfterMeasureDegree; }
            set { _isAddPositionAfterMeasureDegree = value; }
        }


        /// <summary>
        /// 打开PS2按键编辑窗口的快捷键
        /// </summary>
        private Keys _ps2ButtonEditorShortcut = Keys.B | Keys.Control | Keys.Alt;

        /// <summary>
        /// 打开PS2按键编辑窗口的快捷键
        /// </summary>
        [DefaultValue(Keys.B | Keys.Control | Keys.Alt)]
        [LocalizedDisplayName("Disp.PS2ButtonEditorShortcut")]  // 编辑PS2按键的快捷键
        [LocalizedDescription("Desc.PS2ButtonEditorShortcut")]
        public Keys PS2ButtonEditorShortcut
        {
            // The default is Ctrl+Alt+B, built by combining the key with its modifier flags. The
            // DefaultValue attribute must match the field initializer, or the grid treats the
            // value as changed.
            get { return _ps2ButtonEditorShortcut; }
            set { _ps2ButtonEditorShortcut = value; }
        }



        #region 速度设置
        /// <summary>
        /// 快速档的速度值。
        /// </summary>
        private int _servoSpeedFast = 200;

        /// <summary>
        /// 快速档的速度值。
        /// </summary>
        [DefaultValue(200)]
        [LocalizedDisplayName("Disp.ServoSpeedFast")]  //快速
        [LocalizedDescription("Desc.ServoSpeedFast")]
        public int ServoSpeedFast
        {
            get { 
                return _servoSpeedFast;
            }
            set
            {
                // Fast is clamped to the range from 10 up to the current medium value. For
                // example, with medium at 500, setting 600 stores 500 and setting 5 stores 10.
                if (value < 10)
                {
                    _servoSpeedFast = 10;
                }
                else if (value > _servoSpeedMedium)
                {
                    // Because each tier is clamped against its current neighbour, the order of
                    // assignment matters. To raise all three speeds, set slow first, then medium,
                    // then fast; to lower them, set fast first.
                    _servoSpeedFast = _servoSpeedMedium ;
                }
                else
                {
                    _servoSpeedFast = value;
                }
                // This fires even when clamping leaves the stored value unchanged.
                OnServoSpeedArgsChanged(new EventArgs());

            }
        }

        /// <summary>
        /// 中速档的速度值。
        /// </summary>
        private int _servoSpeedMedium = 500;
        /// <summary>
        /// 中速档的速度值。
        /// </summary>
        [DefaultValue(500)]
        [LocalizedDisplayName("Disp.ServoSpeedMedium")]  //中速
        [LocalizedDescription("Desc.ServoSpeedMedium")]
        public int ServoSpeedMedium
        {
            get {
                return _servoSpeedMedium;
            }
            set
            {
                // Medium is kept between fast and slow. With the defaults 200 and 1000, setting
                // 100 stores 200 and setting 2000 stores 1000.
                if (value < _servoSpeedFast)
                {
                    _servoSpeedMedium = _servoSpeedFast;
                }
                else if (value > _servoSpeedSlow)
                {
                    _servoSpeedMedium = _servoSpeedSlow;
                }
                else
                {
                    _servoSpeedMedium = value;
                }
                OnServoSpeedArgsChanged(new EventArgs());
            }
        }

        /// <summary>
        /// 慢速档的速度值。
        /// </summary>
        private int _servoSpeedSlow = 1000;
        /// <summary>
        /// 慢速档的速度值。
        /// </summary>
        [DefaultValue(1000)]
        [LocalizedDisplayName("Disp.ServoSpeedSlow")]  // 慢速
        [LocalizedDescription("Desc.ServoSpeedSlow")]
        public int ServoSpeedSlow
        {
            get {
                return _servoSpeedSlow;
            }
            set
            {
                // Slow is kept between medium and the hard ceiling of 10000. With medium at 500,
                // setting 300 stores 500 and setting 20000 stores 10000.
                if (value < _servoSpeedMedium)
                {
                    _servoSpeedSlow = _servoSpeedMedium;
                }
                else if (value > 10000)
                {
                    _servoSpeedSlow = 10000;
                }
                else
                {
                    _servoSpeedSlow = value;
                }
                OnServoSpeedArgsChanged(new EventArgs());
            }
        }

        /// <summary>
        /// 当速度事件值发生变化时触发
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<EventArgs> ServoSpeedArgsChanged;

        /// <summary>
        /// Raises the speed event only when there are subscribers. Without the null check, a
        /// settings object with no listeners would throw on every speed change.
        /// </summary>
        protected void OnServoSpeedArgsChanged(EventArgs e)
        {
            if (ServoSpeedArgsChanged != null)
            {
                ServoSpeedArgsChanged(this, e);
            }
        }

        #endregion
    }
}
