/*
 * Shows a text rendering of a ValueDefinationCollection and lets the user change its declaration
 * style, name prefix and zero-fill width, then copy the result. Each control's change handler
 * writes its setting into the collection when one is assigned, then re-renders the text box from
 * the collection's ToString. With no collection assigned, the text box is left unchanged.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace JaltaVik.ServoManager
{
    internal partial class CodeDefinationDialog : Form
    {
        private ValueDefinationCollection _valueDefinations;

        /// <summary>
        /// Assigning a collection renders it at once. It does not push the dialog's current method,
        /// prefix or fill-zero choice into it; those are written only when the matching control
        /// next changes.
        /// </summary>
        public ValueDefinationCollection ValueDefinations
        {
            get { return _valueDefinations; }
            set 
            {
                _valueDefinations = value;
                UpdateText();
            }
        }

        private string _defaultPrefix;

        public string DefaultPrefix
        {
            get { return _defaultPrefix; }
            set 
            {
                _defaultPrefix = value;
                // Writing the text box raises TextChanged, so the prefix also reaches any
                // collection already assigned.
                _txtPrefix.Text = value;
            }
        }

        public CodeDefinationDialog()
        {
            InitializeComponent();
            Locale();
            // The items are boxed ints, which the (int) cast in the selection handler relies on.
            _cboFillZeroCount.Items.Add(0);
            _cboFillZeroCount.Items.Add(2);
            _cboFillZeroCount.Items.Add(3);
            _cboFillZeroCount.Items.Add(4);
            _cboFillZeroCount.Items.Add(5);
            _cboFillZeroCount.Items.Add(6);
            // Index 1 selects 2. This raises SelectedIndexChanged while no collection is assigned,
            // so only the empty render runs.
            _cboFillZeroCount.SelectedIndex = 1;
        }

        public void UpdateText()
        {
            if (ValueDefinations != null)
            {
                _textBox.Text = ValueDefinations.ToString();
            }
        }

        string LZ(string text)
        {
            return Resources.LocaleHelper.GetString(text);
        }

        void Locale()
        {
            _btnOK.Text = LZ("UI.OK");
            _btnCopy.Text = LZ("UI.Copy");
            _lblMethod.Text = LZ("UI.DeclareMethod");
            _lblPrefix.Text = LZ("UI.Prefix");
            _lblFillZeroCount.Text = LZ("UI.FillZeroCount");
            this.Text = LZ("UI.CodeDefination");
        }

        private void _rdoMacro_CheckedChanged(object sender, EventArgs e)
        {
            CheckDefineMethod();
        }

        private void _rdoVar_CheckedChanged(object sender, EventArgs e)
        {
            CheckDefineMethod();
        }

        /// <summary>
        /// Both radio handlers call this when the choice flips, so it may run twice. Each run reads
        /// only _rdoMacro, so both give the same result.
        /// </summary>
        private void CheckDefineMethod()
        {
            if (ValueDefinations != null)
            {
                ValueDefinations.Method = _rdoMacro.Checked ? DefinationMethod.Macro : DefinationMethod.Variable;
                UpdateText();
            }
        }

        private void _txtPrefix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Match finds the first identifier-shaped run anywhere in the text, so "9ab-c" yields
            // "ab". That run is a substring, so equal lengths mean the whole text is one
            // identifier. Otherwise the text is cut to the run, or to empty when nothing matches,
            // which raises TextChanged again.
            Regex regex = new Regex(@"[A-Za-z_][A-Za-z0-9_]*");
            Match match = regex.Match(_txtPrefix.Text);
            if (!match.Success || _txtPrefix.Text.Length != match.Value.Length)
            {
                _txtPrefix.Text = match.Value;
            }
        }

        private void _txtPrefix_TextChanged(object sender, EventArgs e)
        {
            if (ValueDefinations != null)
            {
                ValueDefinations.Prefix = _txtPrefix.Text;
            }
            UpdateText();
        }

        private void _cboFillZeroCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ValueDefinations != null)
            {
                ValueDefinations.FillZeroCount = (int)_cboFillZeroCount.SelectedItem;
            }
            UpdateText();
        }

        private void _btnCopy_Click(object sender, EventArgs e)
        {
            // Selecting everything first makes Copy put the whole generated text on the clipboard
            // rather than just the user's current selection.
            _textBox.SelectAll();
            _textBox.Copy();
        }
    }
}
