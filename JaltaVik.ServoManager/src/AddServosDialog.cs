/*
 * Turns the user's choice in a three-option dialog into a list of servos: each radio button
 * enables only its own panel of number boxes, and the OK click builds Servo objects, stream value
 * first and order value second, from the checked option's panel. Callers read the list through
 * Servos once the dialog closes.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaltaVik.Robot;
using JaltaVik.ServoManager.Resources;

#endregion

namespace JaltaVik.ServoManager
{
    /// <summary>
    ///     数组形式的舵机列表
    /// </summary>
    internal partial class AddServosDialog : Form
    {
        private readonly List<Servo> _servos = new List<Servo>();

        public AddServosDialog()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it overwrites the designer's texts on
            // controls that only exist from then on.
            Locale();
        }

        public IEnumerable<Servo> Servos
        {
            get { return _servos; }
        }

        private void _rdoOption1_CheckedChanged(object sender, EventArgs e)
        {
            _panel1.Enabled = true;
            _panel2.Enabled = false;
            _panel3.Enabled = false;
        }

        private void _rdoOption2_CheckedChanged(object sender, EventArgs e)
        {
            _panel1.Enabled = false;
            _panel2.Enabled = true;
            _panel3.Enabled = false;
        }

        private void _rdoOption3_CheckedChanged(object sender, EventArgs e)
        {
            _panel1.Enabled = false;
            _panel2.Enabled = false;
            _panel3.Enabled = true;
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            // Cleared first so a repeated OK click replaces the earlier result; with no option
            // checked the list stays empty.
            _servos.Clear();
            if (_rdoOption1.Checked)
            {
                // 只有一个选项
                var servo = new Servo((int)_numStream1.Value, (int)_numOrder1.Value);
                _servos.Add(servo);
                return;
            }
            if (_rdoOption2.Checked)
            {
                // One servo per order from 1 to the chosen value on one stream; e.g. stream 3,
                // order 4 gives (3,1) to (3,4).
                for (var i = 1; i <= _numOrder2.Value; i++)
                {
                    var servo = new Servo((int)_numStream2.Value, i);
                    _servos.Add(servo);
                }
                return;
            }
            if (_rdoOption3.Checked)
            {
                // Covers every stream from 1 and, within each, every order from 1; e.g. 2 and 3
                // give six servos, (1,1), (1,2), (1,3), (2,1), (2,2), (2,3).
                for (var i = 1; i <= _numStream3.Value; i++)
                {
                    for (var j = 1; j <= _numOrder3.Value; j++)
                    {
                        var servo = new Servo(i, j);
                        _servos.Add(servo);
                    }
                }
            }
        }

        private string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }

        /// <summary>
        ///     本地化问题
        /// </summary>
        private void Locale()
        {
            _btnOK.Text = LZ("UI.OK");
            _btnCancel.Text = LZ("UI.Cancel");
            _lblStream1.Text = LZ("UI.StreamLabel");
            _lblStream2.Text = LZ("UI.StreamLabel");
            _lblStream3.Text = LZ("UI.StreamFrom1ToLabel");
            _lblOrder1.Text = LZ("UI.OrderLabel");
            _lblOrder2.Text = LZ("UI.OrderFrom1ToLabel");
            _lblOrder3.Text = LZ("UI.OrderFrom1ToLabel");
            Text = LZ("UI.AddServo");
        }
    }
}
