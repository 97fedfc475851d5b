/*
 * Modal progress dialog whose bar fills in equal steps on each timer tick. When the bar reaches
 * its 10000 maximum, the timer stops and the dialog closes itself, or it waits for OK when
 * ShowOKButton is set.
 */
using System;
using System.Windows.Forms;

namespace JaltaVik.ServoManager
{
    partial class ProgressBarDialog : Form
    {
        private int slice;

        public bool ShowOKButton
        {
            get
            {
                return this._btnOK.Visible;
            }
            set
            {
                this._btnOK.Visible = value;
                // The window is made taller to fit the OK button when it is shown.
                this.Height = this._btnOK.Visible ? 160 : 120;
            }
        }

        public ProgressBarDialog(int timeInterval = 1000, string caption = "")
        {
            InitializeComponent();
            Locale();

            // Steps are sized so the bar fills in timeInterval milliseconds at the timer's default
            // 100 ms tick. 1000 gives 10 steps of 1000. 3000 gives steps of 333 and needs 31
            // ticks, the last one clamped at the maximum. Values below 100 make the divisor zero
            // and throw.
            this.slice = 10000 / (timeInterval / 100);
            this._groupBox.Text = caption;
        }

        public void DoProcess()
        {
            ShowDialog();
            this._timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            DrawProcess();
        }

        private void DrawProcess()
        {
            this._progressBar.Increment(slice);

            if (this._progressBar.Value >= 10000)
            {
                this._timer.Stop();

                // Without the OK button, setting DialogResult closes the modal dialog; with the
                // button, the user closes it.
                if (!this._btnOK.Visible)
                    this.DialogResult = DialogResult.OK;
            }
        }

        #region Helpers

        private String LZ(String text)
        {
            return Resources.LocaleHelper.GetString(text);
        }

        private void Locale()
        {
            this._btnOK.Text = LZ("UI.OK");
        }
        #endregion
    }
}
