using System.Collections.Generic;
using System.Windows.Forms;

using JaltaVik.Robot;

using JaltaVik.ServoManager.Resources;

namespace JaltaVik.ServoManager
{
    /// <summary>
    /// 选择一个宏, 作为当前宏的子宏指令.
    /// </summary>
    partial class AddMacroCommandDialog : Form
    {
        public ICommand SelectedMacro
        {
            // Null when nothing is selected.
            get { return _macroListView.SelectedObject as ICommand; }
        }

        public int LoopTimes
        {
            get { return (int)_numLoopTimes.Value; }
        }

        /// <summary>
        /// Lists every macro except the current one and those that call it, directly or through
        /// their sub-macros, since either would make the current macro call itself.
        /// </summary>
        public AddMacroCommandDialog(ICommand[] macros, ServoMacro current)
        {
            InitializeComponent();
            Locale();

            List<ICommand> list = new List<ICommand>();
            foreach (ICommand macro in macros)
            {
                if (!Calls(macro as ServoMacro, current, 0))
                {
                    list.Add(macro);
                }
            }
            this._macroListView.SetObjects(list);
        }

        /// <summary>
        /// True when the macro is the target or one of its commands (at any depth) runs it.
        /// </summary>
        private static bool Calls(ServoMacro macro, ServoMacro target, int depth)
        {
            if (macro == null || macro == target)
                return true;
            if (macro.Commands == null || depth > 32)
                return false;
            foreach (ICommand command in macro.Commands)
            {
                CommandAdapter adapter = command as CommandAdapter;
                ServoMacro sub = (adapter != null ? adapter.Command : command) as ServoMacro;
                if (sub != null && Calls(sub, target, depth + 1))
                    return true;
            }
            return false;
        }

        private void _macroListView_SelectionChanged(object sender, System.EventArgs e)
        {
            this._btnOK.Enabled = this._macroListView.SelectedItems.Count == 1;
        }

        private string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }
        private void Locale()
        {
            this._btnOK.Text = LZ("UI.OK");
            this._btnCancel.Text = LZ("UI.Cancel");
            this._colMacroCaption.Text = LZ("UI.Caption");
            this._colCommandCount.Text = LZ("UI.Count");
            this._lblLoopTimes.Text = LZ("UI.Loop");
            this.Text = LZ("UI.AddMacroCommand");
        }
    }
}
