/*
 * Shows one servo of a group: a drop-down lists every servo, and a gauge shows the degree of the
 * first selected ID. _servoIndexMap ties each servo ID to a position that serves both as the combo
 * index and as the index into Servos. This holds only because BuildServoList fills both in the
 * group's order after Clear has emptied the map.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using JaltaVik.Robot;
using BrightJade.Develop.UI;

namespace JaltaVik.ServoManager {
    public partial class ServoWindow : UserControl {
        /// <summary>
        /// Maps a servo ID to its position in both the combo items and the group's Servos list.
        /// </summary>
        private Dictionary<byte, int> _servoIndexMap = new Dictionary<byte, int>();
        private byte[] _servoIDArray;
        private ServoGroup _servoGroup; 

        public string PortName {
            get {
                if (_servoGroup != null) {
                    return _servoGroup.PortName;
                }
                else {
                    return string.Empty;
                }
            }
        }

        public ServoWindow() {
            InitializeComponent();
        }

        public void Clear() {
            _cboServoList.Items.Clear();
            _cboServoList.Items.Add("");
            _cboServoList.Items.Clear();
            _servoIndexMap = new Dictionary<byte, int>();
            _servoGroup = null;
            _subPanel.Visible = false;
        }

        public void UpdateServoGroup(ServoGroup servoGroup) {
            // Clearing first empties the map. Dictionary.Add would throw on IDs left from the
            // previous group.
            Clear();
            _servoGroup = servoGroup;
            BuildServoList();
            // Shows the group's current selection straight after the list is built.
            UpdateServoGroup(_servoGroup.SelectedList);
        }

        public void UpdateServoGroup(byte[] idArray) {
            _servoIDArray = idArray;
            // A null or empty selection hides the gauge and clears the combo selection.
            if (idArray == null || idArray.Length == 0) {
                _cboServoList.SelectedIndex = -1;
                _subPanel.Visible = false;
            }
            else {
                // Only the first ID is shown. An ID missing from the map leaves the combo and
                // gauge unchanged.
                if (_servoIndexMap.ContainsKey(idArray[0])) {
                    _cboServoList.SelectedIndex = _servoIndexMap[idArray[0]];
                    if (_servoGroup != null) {
                        UpdateServoContent(_servoGroup.Servos[_cboServoList.SelectedIndex]);
                    }
                }
            }
        }

        private void UpdateServoContent(Servo servo) {
            _subPanel.Visible = true;
            _servoGauge.Value = (float)servo.Degree;
        }

        private void BuildServoList() {
            if (_servoGroup != null) {
                int i = 0;
                foreach (Servo servo in _servoGroup.Servos) {
                    // Add throws if two servos in the group share an ID.
                    _servoIndexMap.Add(servo.ID, i++);
                    _cboServoList.Items.Add(string.Format(
                        LZ("UI.ServoIDFormat"),
                        _servoGroup.PortName,
                        servo.Stream,
                        servo.Order,
                        servo.Caption));
                }
            }
        }

        private string LZ(string text) {
            return Resources.LocaleHelper.GetString(text);
        }
    }
}
