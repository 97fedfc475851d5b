// Stand-in for the maker's library BrightJade (BrightJade.Develop.UI.Controls.NumericalParameterInputer):
// a parameter row whose editor is a range-limited NumericUpDown with optional invalid zones.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrightJade.Develop.UI.Controls
{
    public class NumericalParameterInputer : ParameterInputerBase
    {
        readonly NumericUpDown _editor;
        readonly List<int[]> _invalidZones = new List<int[]>();

        /// <summary>Raised when the editor gets the focus.</summary>
        public event EventHandler StartEditing;
        /// <summary>Raised when the editor loses the focus.</summary>
        public event EventHandler EndEditing;

        public NumericalParameterInputer() : this(new NumericUpDown()) { }

        NumericalParameterInputer(NumericUpDown editor) : base(editor)
        {
            _editor = editor;
            _editor.ValueChanged += OnEditorValueChanged;
            _editor.Enter += (s, e) => StartEditing?.Invoke(this, EventArgs.Empty);
            _editor.Leave += (s, e) => EndEditing?.Invoke(this, EventArgs.Empty);
        }

        public int Minimum
        {
            get { return (int)_editor.Minimum; }
            set { SetRange(value, Math.Max(value, Maximum)); }
        }

        public int Maximum
        {
            get { return (int)_editor.Maximum; }
            set { SetRange(Math.Min(value, Minimum), value); }
        }

        public string ToolTipText
        {
            get { return ToolTip.GetToolTip(_editor); }
            set { ToolTip.SetToolTip(_editor, value); ToolTip.SetToolTip(this, value); }
        }

        /// <summary>The editor skips [min, max]: a value typed or stepped into it moves to the zone's far side.</summary>
        public void AddInvalidZone(int min, int max)
        {
            _invalidZones.Add(new[] { Math.Min(min, max), Math.Max(min, max) });
        }

        void SetRange(int min, int max)
        {
            Updating = true;
            try
            {
                if (min > _editor.Maximum) { _editor.Maximum = max; _editor.Minimum = min; }
                else { _editor.Minimum = min; _editor.Maximum = max; }
                ShowValue(Value);
            }
            finally { Updating = false; }
        }

        /// <summary>A value outside the range is kept as Value; the editor shows the nearest limit.</summary>
        protected override void ShowValue(int v)
        {
            _editor.Value = Math.Min(Math.Max(v, _editor.Minimum), _editor.Maximum);
        }

        protected override string TextOf(int v)
        {
            return v.ToString();
        }

        void OnEditorValueChanged(object sender, EventArgs e)
        {
            if (Updating) return;
            int v = (int)_editor.Value;
            foreach (int[] zone in _invalidZones)
            {
                if (v >= zone[0] && v <= zone[1])
                {
                    int w = v > Value ? zone[1] + 1 : zone[0] - 1;
                    v = (w < Minimum || w > Maximum) ? Value : w;
                }
            }
            SetValue(v, v == (int)_editor.Value);
        }
    }
}
