/*
 * Asks for a time in milliseconds for a delay, release or stop command, with the title chosen by
 * the command type given to the constructor. The time is held only in the numeric box, whose
 * designer range is 10 to 100000. IsEditMode switches the title between the edit title and the
 * type's add title.
 */
using System.Windows.Forms;

using JaltaVik.Robot;

using JaltaVik.ServoManager.Resources;

namespace JaltaVik.ServoManager
{
    /// <summary>
    /// 输入延时/释放/刹车指令的时间(毫秒).
    /// </summary>
    partial class AddDelayCommandDialog : Form
    {
        private ServoCommandType _commandType;

        /// <summary>
        /// 时间(毫秒). Values outside 10..100000 are clamped to that range.
        /// </summary>
        public int DelayTime
        {
            get { return (int)_numDelayTime.Value; }
            // Clamps before assigning because NumericUpDown throws ArgumentOutOfRangeException for
            // values outside Minimum to Maximum. For example, 5 becomes 10 and 200000 becomes
            // 100000.
            set { _numDelayTime.Value = System.Math.Max(_numDelayTime.Minimum, System.Math.Min(_numDelayTime.Maximum, value)); }
        }

        /// <summary>
        /// In edit mode the title says that an existing command is being edited.
        /// </summary>
        public bool IsEditMode
        {
            set { this.Text = value ? LZ("UI.EditDelayCommand") : TitleOf(_commandType); }
        }

        public AddDelayCommandDialog(ServoCommandType commandType)
        {
            InitializeComponent();
            // Must be set before Locale runs, because Locale reads it to choose the title.
            _commandType = commandType;
            Locale();
        }

        private string TitleOf(ServoCommandType commandType)
        {
            switch (commandType)
            {
                case ServoCommandType.Release:
                    return LZ("UI.AddReleaseCommand");
                case ServoCommandType.Stop:
                    return LZ("UI.AddStopCommand");
                // Any other type, including a plain delay, gets the delay title.
                default:
                    return LZ("UI.AddDelayCommand");
            }
        }

        private string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }
        private void Locale()
        {
            _btnOK.Text = LZ("UI.OK");
            _btnCancel.Text = LZ("UI.Cancel");
            this.Text = TitleOf(_commandType);
        }
    }
}
