/*
 * Lets the user pick a macro from a drop-down and exposes the choice as the macro's ID.Key through
 * Value. Entry 0 is blank and stands for Value 0. Each macro with steps follows, so combo index
 * i+1 matches _macros[i]. SetMacros has to be called before Value can select anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaltaVik.Robot;

namespace JaltaVik.ServoManager
{
    partial class ButtonMacroMappingEditor : UserControl
    {
        ServoMacro[] _macros;
        int _value;

        /// <summary>
        /// Skips macros whose Count is 0. Selecting index 0 after Clear raises
        /// SelectedIndexChanged, which resets _value to 0.
        /// </summary>
        public void SetMacros(ServoMacro[] macros)
        {
            var list = new System.Collections.Generic.List<ServoMacro>();
            _cboMacro.Items.Clear();
            _cboMacro.Items.Add(string.Empty);
            foreach (var action in macros)
            {
                if (action.Count > 0)
                {
                    _cboMacro.Items.Add(action.Caption);
                    list.Add(action);
                }
            }
            _macros = list.ToArray();
            _cboMacro.SelectedIndex = 0;
        }
        public int Value
        {
            set
            {
                // If _macros is null, only the number is stored. Example: with filtered macros
                // with keys 5 and 9, a value of 9 matches i=1 and selects combo index 2.
                _value = value;
                if (_macros != null)
                {
                    for (int i = 0; i < _macros.Length; i++)
                    {
                        var macro = _macros[i];
                        if (macro.ID.Key == value)
                        {
                            try
                            {
                                _cboMacro.SelectedIndex = i + 1;
                            }
                            catch
                            {
                                // Any failure to select falls back to the blank entry, which also
                                // sets _value to 0 through the handler.
                                _cboMacro.SelectedIndex = 0;
                            }

                            break;
                        }
                    }
                }
            }
            get
            {
                return _value;
            }
        }

        public ButtonMacroMappingEditor()
        {
            InitializeComponent();
        }

        private void _cboMacro_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_cboMacro.SelectedIndex == 0)
            {
                _value = 0;
            }
            else
            {
                // Index is shifted by one to skip the blank entry.
                _value = _macros[_cboMacro.SelectedIndex - 1].ID.Key;
            }
        }
    }
}
