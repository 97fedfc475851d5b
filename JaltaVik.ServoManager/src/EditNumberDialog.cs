/*
 * Modal dialog that asks for one decimal value, showing a caption, a unit label and OK/Cancel
 * buttons whose DialogResult closes it.
 */
using System.Text;
using System.Windows.Forms;
using JaltaVik.ServoManager.Resources;

namespace JaltaVik.ServoManager
{
    public partial class EditNumberDialog : Form
    {
        public string DialogTitle
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string UnitText
        {
            get { return _lblUnit.Text; }
            set { _lblUnit.Text = value; }
        }

        public decimal Value
        {
            get { return _num.Value; }
            // NumericUpDown rejects values outside its designer range of -10000 to 10000 with an
            // ArgumentOutOfRangeException, so callers must stay within that range.
            set { _num.Value = value; }
        }

        public EditNumberDialog()
        {
            InitializeComponent();
            Locale();
        }

        public EditNumberDialog(string title, string unit, decimal initValue)
        {
            InitializeComponent();
            // Locale runs before the caption is set. It only relabels the buttons, so the passed
            // title stays.
            Locale();
            DialogTitle = title;
            UnitText = unit;
            Value = initValue;
        }

        string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }

        void Locale()
        {
            _btnOK.Text = LZ("UI.OK");
            _btnCancel.Text = LZ("UI.Cancel");
        }
    }
}
