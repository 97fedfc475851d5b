/*
 * Changes the angle unit in two asynchronous steps. When the transmission-mode callback reports
 * result 1, it asks the servo controller to change the unit, passing 255 as the second argument.
 * When the servo-parameter callback arrives, it records the reported unit, updates both menu check
 * marks and every servo in the model, and then runs the pending unit callback. Each handler first
 * re-posts itself to the UI thread, then clears its own callback field so it runs only once per
 * request.
 */
namespace JaltaVik.ServoManager {
    using System.Drawing.Imaging;
    using System.Timers;
    using System.Windows.Forms;
    using BrightIdeasSoftware;
    using BrightJade;
    using JaltaVik.Robot;
    using JaltaVik.SerialManager;
    using BrightJade.Develop.UI;

    public partial class ServoManagerView : UserControl, ISerialClient{

        private void AfterTransmissionModeSettingAtSetAngleUnit(byte result) {
            if(InvokeRequired) {
                BeginInvoke(new MethodInvoker(() => {
                    AfterTransmissionModeSettingAtSetAngleUnit(result);
                }));
                return;
            }
            _afterTransmissionModeSettingAtSetAngleUnit = null;
            // Any result other than 1 ends the sequence here: no unit request is sent and the unit
            // callback is never invoked.
            if(result == 1) {
                // Arm the next step before sending the request, so the reply already finds a
                // handler.
                _afterSetServoParameterAtSetAngleUnit = AfterSetServoParameterAtSetAngleUnit;
                _servoController.SetAngleUnitEx(_setAngleUnitIsDegree, 255);
            }
        }

        public void AfterSetServoParameterAtSetAngleUnit(byte id, byte unitType) {
            if(InvokeRequired) {
                BeginInvoke(new MethodInvoker(() => {
                    AfterSetServoParameterAtSetAngleUnit(id, unitType);
                }));
                return;
            }
            _afterSetServoParameterAtSetAngleUnit = null;
            // The menu and the servos follow the unit the servo reports (0 means degrees).
            var isDegree = unitType == 0;
            _isAngleUnitDegree = isDegree;
            _mnuAngleUnitDegree.Checked = isDegree;
            _mnuAngleUnitAdc.Checked = !isDegree;
            foreach(Servo servo in _servoModel.Objects) {
                servo.IsAngleUnitDegree = isDegree;
            }
            // Runs after the model and menu already reflect the new unit.
            if(_setAngleUnitIsDegreeCallback != null) {
                _setAngleUnitIsDegreeCallback.Invoke();
            }
        }
    }

}
