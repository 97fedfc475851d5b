// Stand-in for the maker's library BrightJade (BrightJade.Develop.UI.Controls.EnumeratedParameterInputer):
// a parameter row whose editor is a drop-down of (text, value) pairs.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrightJade.Develop.UI.Controls
{
    public class EnumeratedParameterInputer : ParameterInputerBase
    {
        readonly ComboBox _editor;
        readonly List<int> _values = new List<int>();

        public EnumeratedParameterInputer() : this(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }) { }

        EnumeratedParameterInputer(ComboBox editor) : base(editor)
        {
            _editor = editor;
            _editor.SelectedIndexChanged += (s, e) =>
            {
                if (!Updating && _editor.SelectedIndex >= 0) SetValue(_values[_editor.SelectedIndex], true);
            };
        }

        public void AddEnum(string text, int value)
        {
            _editor.Items.Add(text);
            _values.Add(value);
            if (value == Value)
            {
                Updating = true;
                try { ShowValue(value); } finally { Updating = false; }
            }
        }

        /// <summary>A value with no entry leaves the drop-down empty; Value keeps it.</summary>
        protected override void ShowValue(int v)
        {
            _editor.SelectedIndex = _values.IndexOf(v);
        }

        protected override string TextOf(int v)
        {
            int i = _values.IndexOf(v);
            return i >= 0 ? (string)_editor.Items[i] : v.ToString();
        }
    }
}
