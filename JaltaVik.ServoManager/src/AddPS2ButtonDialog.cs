/*
 * Shows the controller buttons as toggle buttons, keeps them valid while the user clicks, and
 * returns the chosen combination as flags or as text. The constructor maps each toggle to its
 * PS2Buttons flag in _valueMap. Every toggle's CheckedChanged event goes to ButtonCheckedChanged,
 * which undoes a toggle that breaks the direction rule or CombineMaximum and then enables OK only
 * while something is checked. After OK, callers read GetButtonValue or GetButtonText.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using JaltaVik.Robot;

namespace JaltaVik.ServoManager
{
    internal partial class AddPS2ButtonDialog : Form
    {

        /// <summary>
        /// 每个组合键最多包含的键数
        /// </summary>
        public int CombineMaximum { get { return _combineMaximum; } set { _combineMaximum = value; } }

        int _combineMaximum = 1;

        public AddPS2ButtonDialog()
        {
            InitializeComponent();
            Locale();

            // The map must be filled before any toggle changes, because ButtonCheckedChanged looks
            // up the sender in it.
            _valueMap = new Dictionary<CheckBox, PS2Buttons>();

            _valueMap.Add(this._chkUp, PS2Buttons.Up);
            _valueMap.Add(this._chkRight, PS2Buttons.Right);
            _valueMap.Add(this._chkDown, PS2Buttons.Down);
            _valueMap.Add(this._chkLeft, PS2Buttons.Left);

            _valueMap.Add(this._chkTriangle, PS2Buttons.Triangle);
            _valueMap.Add(this._chkCircle, PS2Buttons.Circle);
            _valueMap.Add(this._chkCross, PS2Buttons.Cross);
            _valueMap.Add(this._chkSquare, PS2Buttons.Square);

            _valueMap.Add(this._chkL1, PS2Buttons.L1);
            _valueMap.Add(this._chkL2, PS2Buttons.L2);
            _valueMap.Add(this._chkL3, PS2Buttons.L3);
            _valueMap.Add(this._chkR1, PS2Buttons.R1);
            _valueMap.Add(this._chkR2, PS2Buttons.R2);
            _valueMap.Add(this._chkR3, PS2Buttons.R3);

            _valueMap.Add(this._chkSelect, PS2Buttons.Select);
            _valueMap.Add(this._chkStart, PS2Buttons.Start);

            _directionButtonMask = PS2Buttons.Up | PS2Buttons.Right | PS2Buttons.Down | PS2Buttons.Left;
        }

        /// <summary>
        /// Each uncheck raises ButtonCheckedChanged, so OK ends up disabled.
        /// </summary>
        public void ClearCheckState()
        {
            foreach (var item in _valueMap)
            {
                item.Key.Checked = false;
            }
        }
        /// <summary>
        /// Joins the captions of the checked toggles with "+", in the order the map enumerates
        /// them; for example, Up and Circle give "↑+○". Returns an empty string when nothing is
        /// checked.
        /// </summary>
        public string GetButtonText()
        {
            string buttonText = string.Empty;
            foreach (var item in _valueMap)
            {
                var chkBox = item.Key;

                if (chkBox.Checked)
                {
                    buttonText += chkBox.Text + "+";
                }
            }
            if (buttonText.EndsWith("+"))
            {
                buttonText = buttonText.Substring(0, buttonText.Length - 1);
            }

            return buttonText;
        }

        void Locale()
        {
            Text = LZ("UI.AddButton");
            _btnOK.Text = LZ("UI.OK");
            _btnCancel.Text = LZ("UI.Cancel");
        }

        public PS2Buttons GetButtonValue()
        {
            // Starts with no flags, so nothing checked yields 0.
            var buttonValue = (PS2Buttons)0;
            foreach (var item in _valueMap)
            {
                var chkBox = item.Key;

                if (chkBox.Checked)
                {
                    buttonValue |= _valueMap[chkBox];
                }
            }

            return buttonValue;
        }

        string LZ(string text)
        {
            return JaltaVik.ServoManager.Resources.LocaleHelper.GetString(text);
        }
        int GetCombineCount()
        {
            int combineCount = 0;
            foreach (var item in _valueMap)
            {
                if (item.Key.Checked)
                {
                    combineCount++;
                }
            }
            return combineCount;
        }


        /// <summary>
        /// Setting chk.Checked to false re-enters this handler with Checked false. That pass skips
        /// both checks and only refreshes OK.
        /// </summary>
        private void ButtonCheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;

            // Only a newly checked direction is tested. One direction or two adjacent ones pass.
            // With Up held, checking Down gives Up|Down, which is not in the list, so Down is
            // unchecked.
            if ((_valueMap[chk] & _directionButtonMask) != 0
                && chk.Checked)
            {
                var currentDirectionValue = GetButtonValue() & _directionButtonMask;

                if (currentDirectionValue == PS2Buttons.Left ||
                    currentDirectionValue == PS2Buttons.Right ||
                    currentDirectionValue == PS2Buttons.Down ||
                    currentDirectionValue == PS2Buttons.Up ||
                    currentDirectionValue == (PS2Buttons.Left | PS2Buttons.Down) ||
                    currentDirectionValue == (PS2Buttons.Left | PS2Buttons.Up) ||
                    currentDirectionValue == (PS2Buttons.Right | PS2Buttons.Up) ||
                    currentDirectionValue == (PS2Buttons.Right | PS2Buttons.Down))
                {
                }
                else
                {
                    chk.Checked = false;
                }
            }
            // The count is taken after any direction undo. With the default maximum of 1, checking
            // a second toggle makes the count 2, so that toggle is unchecked.
            if (GetCombineCount() > CombineMaximum)
            {
                chk.Checked = false;
            }

            _btnOK.Enabled = GetButtonValue() != 0;
        }


        Dictionary<CheckBox, PS2Buttons> _valueMap;

        PS2Buttons _directionButtonMask;//相当于 0xf000;

    }
}
