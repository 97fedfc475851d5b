/*
 * Modal slot picker whose combo box offers slots 1 to 6. SlotNumber maps between that number and
 * the zero-based list index.
 */
using System.Text;
using System.Windows.Forms;
using JaltaVik.ServoManager.Resources;

namespace JaltaVik.ServoManager
{
    public partial class DynamicSlotInputDialog : Form
    {
        public string Prompt
        {
            get { return _lblPrompt.Text; }
            set { _lblPrompt.Text = value; }
        }

        public int SlotNumber
        {
            get
            {
                // With nothing selected, SelectedIndex is -1, so this returns 0.
                return _cboSlot.SelectedIndex + 1;
            }

            set
            {
                // Values outside 1..6 are ignored and leave the selection as it was.
                if (value > 0 && value < 7)
                {
                    _cboSlot.SelectedIndex = value - 1;
                }
            }
        }

        public DynamicSlotInputDialog()
        {
            InitializeComponent();

            Locale();
            // Selects index 0, so the dialog opens on slot 1.
            SlotNumber = 1;
        }

        string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }

        void Locale()
        {
            _btnOK.Text = LZ("UI.OK");
            this.Text = LZ("UI.InputSlotNumber");
        }
    }
}
