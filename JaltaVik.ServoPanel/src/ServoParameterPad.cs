/*
 * A WinForms control that shows servo parameters as editable fields in collapsible groups, and
 * moves values between those fields and UserData or ProtectedData records. CreateFields builds one
 * inputer per parameter, registers it by name in one of two dictionaries, and places it in an
 * Expander group; groups created hidden still own their fields. SetRemote… fills each inputer's
 * remote value, SetLocal… fills its local value, and GetLocal… builds a record from the current
 * edited values, converting angles and temperatures on the way. Every field change recomputes
 * IsModified and the enabled state of dependent fields, then is re-raised as the pad's own event.
 * The name-keyed methods throw after Clear until CreateFields runs again.
 */
using BrightJade.Develop.UI.Controls;
using JaltaVik.Servo;
using JaltaVik.Servo.Internal.Protocol;
using JaltaVik.Servo.Protocol;
using JaltaVik.ServoPanel.Resources;
using PluginCore.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// Hosts one scrolling panel of Expander groups. Each parameter field is looked up by a fixed
    /// string key, so the keys used by CreateFields and by the get and set methods must match
    /// exactly.
    /// </summary>
    public class ServoParameterPad : UserControl
    {
        /// <summary>
        /// PowerProtectDelayRatio has no field on the pad, so the last value read from the device
        /// is kept here and passed back unchanged by GetLocalServoParameter. It is 0 until the
        /// first non-null SetRemoteServoParameter.
        /// </summary>
        private byte _remotePowerProtectDelayRatio = 0;

        public ushort FirmwareVersion { get; set; }
        /// <summary>
        /// True for every version other than 275, including the default 0 used before any version
        /// is assigned.
        /// </summary>
        public bool IsSpecialVersion { get { return FirmwareVersion != 275; } }
        /// <summary>
        /// True only when FirmwareVersion equals 275, because IsSpecialVersion is false only for
        /// that value.
        /// </summary>
        public bool IsNormalVersion { get { return !IsSpecialVersion && FirmwareVersion != 0; } }
        public bool IsModified { get; protected set; }
        public bool CenterPointOffsetEnabled { get; set; }

        /// <summary>
        /// Fields that map to UserData members, keyed by the same names as those members. ID and
        /// BaudIndex live here even though their group is never shown.
        /// </summary>
        private Dictionary<string, IParameterInputer> _parameterFields = new Dictionary<string, IParameterInputer>();
        /// <summary>
        /// Fields that map to ProtectedData members. They are kept apart so that
        /// SetRemoteServoParameter(null) and Save touch only the user fields.
        /// </summary>
        private Dictionary<string, IParameterInputer> _internalParameterFields = new Dictionary<string, IParameterInputer>();
        /// <summary>
        /// Group key ("1" to "4") to Expander. Hidden groups are stored here too, so layout, width
        /// and collapse changes also reach them.
        /// </summary>
        private Dictionary<string, Expander> _fieldGroup = new Dictionary<string, Expander>();

        /// <summary>
        /// The order matters. InitializeComponent creates _panelContent, which the groups need.
        /// Locale must run before CreateFields looks up captions. SetRemoteServoParameter(null)
        /// then marks every user field as having no remote value; internal fields are not reset by
        /// that call.
        /// </summary>
        public ServoParameterPad()
        {
            InitializeComponent();
            Initialize();
            CreateFields();
            SetRemoteServoParameter(null);
        }

        #region 初始化设定

        /// <summary>
        /// Initializes the localizer with en_US only when nothing has initialized it yet, so a
        /// language already chosen by the host is kept.
        /// </summary>
        void Locale()
        {
            if (!LocaleHelper.IsInitialize)
            {
                LocaleHelper.Initialize(LocaleVersion.en_US);
            }
        }

        string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }

        void Initialize()
        {
            // 语言初始化
            Locale();
        }

        /// <summary>
        /// Applies the images only to fields that exist now, so fields rebuilt after Clear and
        /// CreateFields need this call again.
        /// </summary>
        public void SetButtonImages(Image fetchValuesImage, Image restoreValuesImage)
        {
            foreach (IParameterInputer inputer in _parameterFields.Values)
            {
                inputer.FetchValuesImage = fetchValuesImage;
                inputer.RestoreValuesImage = restoreValuesImage;
            }

            foreach (IParameterInputer inputer in _internalParameterFields.Values)
            {
                inputer.FetchValuesImage = fetchValuesImage;
                inputer.RestoreValuesImage = restoreValuesImage;
            }
        }

        /// <summary>
        /// Each inputer does its own fetch. The pad only walks both dictionaries, user fields
        /// first.
        /// </summary>
        public void FetchValuesFromRemote()
        {
            foreach (IParameterInputer inputer in _parameterFields.Values)
            {
                inputer.FetchValueFromRemote();
            }

            foreach (IParameterInputer inputer in _internalParameterFields.Values)
            {
                inputer.FetchValueFromRemote();
            }
        }

        /// <summary>
        /// Hands the restore to each inputer, in both the user and internal sets.
        /// </summary>
        public void RestoreValues()
        {
            foreach (IParameterInputer inputer in _parameterFields.Values)
            {
                inputer.RestoreValue();
            }

            foreach (IParameterInputer inputer in _internalParameterFields.Values)
            {
                inputer.RestoreValue();
            }
        }

        #endregion

        #region 参数的获取和设置

        /// <summary>
        /// A null record is ignored. Only local values change; remote values and the voltage
        /// thresholds stay as they are.
        /// </summary>
        public void SetLocalServoParameter(UserData p)
        {
            if (p != null)
            {
                _parameterFields["IsResponse"].LocalValue = p.IsResponse;
                _parameterFields["ID"].LocalValue = p.ID;
                _parameterFields["BaudIndex"].LocalValue = p.BaudIndex;
                _parameterFields["StallProtect"].LocalValue = p.StallProtect;
                _parameterFields["StallPowerLimit"].LocalValue = p.StallPowerLimit;
                _parameterFields["OverVoltageLowLevel"].LocalValue = p.OverVoltageLowLevel;
                _parameterFields["OverVoltageHighLevel"].LocalValue = p.OverVoltageHighLevel;
                // The record holds the raw trigger level, while the field shows the result of
                // TemperatureConverter.AdcToDegree. GetLocalServoParameter converts back with
                // DegreeToAdc.
                _parameterFields["OverTemperatureTriggerLevel"].LocalValue = TemperatureConverter.AdcToDegree(p.OverTemperatureTriggerLevel);
                _parameterFields["OverPowerTriggerLevel"].LocalValue = p.OverPowerTriggerLevel;
                _parameterFields["OverCurrentTriggerLevel"].LocalValue = p.OverCurrentTriggerLevel;
                _parameterFields["PowerLockSwitch"].LocalValue = p.PowerLockSwitch;
                _parameterFields["WheelModeBrakeSwitch"].LocalValue = p.WheelModeBrakeSwitch;
                _parameterFields["AngleLimitSwitch"].LocalValue = p.AngleLimitSwitch;
                _parameterFields["SoftStartSwitch"].LocalValue = p.SoftStartSwitch;
                _parameterFields["SoftStartTime"].LocalValue = p.SoftStartTime;
                // The record stores angles in tenths, and integer division drops the remainder.
                // For example, 1805 shows as 180 and is written back as 1800, and -1805 shows as
                // -180.
                _parameterFields["AngleUpperLimit"].LocalValue = p.AngleUpperLimit / 10;
                _parameterFields["AngleLowerLimit"].LocalValue = p.AngleLowerLimit / 10;
                _parameterFields["CenterPointOffset"].LocalValue = p.CenterPointOffset;
            }
        }

        /// <summary>
        /// The check runs only when a voltage is known (non-zero), the fields exist, and a remote
        /// low threshold has arrived. Both comparisons are strict, so a voltage equal to a
        /// threshold raises nothing. With thresholds of 6000 and 12000, a voltage of 5500 shows the
        /// low alert, raises LowVoltageDetected and hides the high alert. The events fire on every
        /// call while the voltage is out of range, not only when it first crosses a threshold.
        /// </summary>
        public void CheckVoltage()
        {
            if(CurrentVoltage > 0 && _parameterFields.Count > 0 && _parameterFields["OverVoltageLowLevel"].IsRemoteValueAvailable)
            {
                // The thresholds come from the last remote record, not from values the user has
                // edited locally.
                if(CurrentVoltage < _overVoltageLowLevel)
                {
                    _parameterFields["OverVoltageLowLevel"].ShowInfo(true);
                    OnLowVoltageDetected(this, new EventArgs());
                }
                else
                {
                    _parameterFields["OverVoltageLowLevel"].ShowInfo(false);
                }
                if (CurrentVoltage > _overVoltageHighLevel)
                {
                    _parameterFields["OverVoltageHighLevel"].ShowInfo(true);
                    OnHighVoltageDetected(this, new EventArgs());
                }
                else
                {
                    _parameterFields["OverVoltageHighLevel"].ShowInfo(false);
                }
            }

        }
        /// <summary>
        /// Reads only the remote value, so a local edit of IsResponse does not change the result
        /// until new remote data arrives. The Count guard keeps the property from throwing after
        /// Clear.
        /// </summary>
        public bool IsCommandResponse
        {
            get
            {
                return (_parameterFields.Count > 0 && _parameterFields["IsResponse"].IsRemoteValueAvailable && _parameterFields["IsResponse"].RemoteValue != 0);
            }
        }

        /// <summary>
        /// Null means the device data is unknown: every user field is marked unavailable. The
        /// thresholds and the delay ratio keep their previous values.
        /// </summary>
        public void SetRemoteServoParameter(UserData p)
        {
            if (p == null)
            {
                foreach (IParameterInputer inputer in _parameterFields.Values)
                {
                    inputer.IsRemoteValueAvailable = false;
                }
            }
            else
            {
                _parameterFields["IsResponse"].RemoteValue = p.IsResponse;
                _parameterFields["ID"].RemoteValue = p.ID;
                // ID and BaudIndex also overwrite their local values, so these two fields always
                // follow the device. The other fields keep any pending local edits.
                _parameterFields["ID"].LocalValue = p.ID;
                _parameterFields["BaudIndex"].RemoteValue = p.BaudIndex;
                _parameterFields["BaudIndex"].LocalValue = p.BaudIndex;
                _parameterFields["StallProtect"].RemoteValue = p.StallProtect;
                _parameterFields["StallPowerLimit"].RemoteValue = p.StallPowerLimit;
                _parameterFields["OverVoltageLowLevel"].RemoteValue = p.OverVoltageLowLevel;
                _parameterFields["OverVoltageHighLevel"].RemoteValue = p.OverVoltageHighLevel;
                _parameterFields["OverTemperatureTriggerLevel"].RemoteValue = TemperatureConverter.AdcToDegree(p.OverTemperatureTriggerLevel);
                _parameterFields["OverPowerTriggerLevel"].RemoteValue = p.OverPowerTriggerLevel;
                _parameterFields["OverCurrentTriggerLevel"].RemoteValue = p.OverCurrentTriggerLevel;
                _parameterFields["PowerLockSwitch"].RemoteValue = p.PowerLockSwitch;
                _parameterFields["WheelModeBrakeSwitch"].RemoteValue = p.WheelModeBrakeSwitch;
                _parameterFields["AngleLimitSwitch"].RemoteValue = p.AngleLimitSwitch;
                _parameterFields["SoftStartSwitch"].RemoteValue = p.SoftStartSwitch;
                _parameterFields["SoftStartTime"].RemoteValue = p.SoftStartTime;
                _parameterFields["AngleUpperLimit"].RemoteValue = p.AngleUpperLimit / 10;
                _parameterFields["AngleLowerLimit"].RemoteValue = p.AngleLowerLimit / 10;
                _parameterFields["CenterPointOffset"].RemoteValue = p.CenterPointOffset;

                // The thresholds must be stored before CheckVoltage, which compares CurrentVoltage
                // against these copies.
                _overVoltageLowLevel = p.OverVoltageLowLevel;
                _overVoltageHighLevel = p.OverVoltageHighLevel;
                CheckVoltage();

                // Shows the IsResponse alert when the device reports a non-zero value.
                _parameterFields["IsResponse"].ShowInfo(p.IsResponse != 0);

                _remotePowerProtectDelayRatio = p.PowerProtectDelayRatio;
            }
        }

        /// <summary>
        /// Builds the record from each field's current Value, not from LocalValue, so unsaved edits
        /// are included. The field ranges keep the casts in range: voltages at most 40000 fit a
        /// ushort, and ±180 degrees times 10 gives ±1800, which fits a short.
        /// </summary>
        public UserData GetLocalServoParameter()
        {
            UserData parameter = new UserData()
            {
                IsResponse = (byte)_parameterFields["IsResponse"].Value,
                ID = (byte)_parameterFields["ID"].Value,
                BaudIndex = (byte)_parameterFields["BaudIndex"].Value,
                StallProtect = (byte)_parameterFields["StallProtect"].Value,
                StallPowerLimit = (ushort)_parameterFields["StallPowerLimit"].Value,
                OverVoltageLowLevel = (ushort)_parameterFields["OverVoltageLowLevel"].Value,
                OverVoltageHighLevel = (ushort)_parameterFields["OverVoltageHighLevel"].Value,
                OverTemperatureTriggerLevel = (ushort)TemperatureConverter.DegreeToAdc(_parameterFields["OverTemperatureTriggerLevel"].Value),
                OverPowerTriggerLevel = (ushort)_parameterFields["OverPowerTriggerLevel"].Value,
                OverCurrentTriggerLevel = (ushort)_parameterFields["OverCurrentTriggerLevel"].Value,
                PowerLockSwitch = (byte)_parameterFields["PowerLockSwitch"].Value,
                WheelModeBrakeSwitch = (byte)_parameterFields["WheelModeBrakeSwitch"].Value,
                AngleLimitSwitch = (byte)_parameterFields["AngleLimitSwitch"].Value,
                SoftStartSwitch = (byte)_parameterFields["SoftStartSwitch"].Value,
                SoftStartTime = (ushort)_parameterFields["SoftStartTime"].Value,
                AngleUpperLimit = (short)(_parameterFields["AngleUpperLimit"].Value * 10),
                AngleLowerLimit = (short)(_parameterFields["AngleLowerLimit"].Value * 10),
                CenterPointOffset = (short)_parameterFields["CenterPointOffset"].Value,
                PowerProtectDelayRatio = _remotePowerProtectDelayRatio,
            };
            return parameter;
        }

        /// <summary>
        /// Works like SetLocalServoParameter but for the protected set. A null record is ignored,
        /// and no value is converted.
        /// </summary>
        public void SetLocalServoInternalParameter(ProtectedData p)
        {
            if (p != null)
            {
                _internalParameterFields["Kp"].LocalValue = p.Kp;
                _internalParameterFields["Kd"].LocalValue = p.Kd;
                _internalParameterFields["Ki"].LocalValue = p.Ki;
                _internalParameterFields["PwmBias"].LocalValue = p.PwmBias;
                _internalParameterFields["HoldKp"].LocalValue = p.HoldKp;
                _internalParameterFields["HoldKd"].LocalValue = p.HoldKd;
                _internalParameterFields["HoldPwmBias"].LocalValue = p.HoldPwmBias;
                _internalParameterFields["FullDeg"].LocalValue = p.FullDeg;
                _internalParameterFields["PwmLimit"].LocalValue = p.PwmLimit;
                _internalParameterFields["NegativeDirectionMap"].LocalValue = p.NegativeDirectionMap;
                _internalParameterFields["PwmFreq"].LocalValue = p.PwmFreq;
                _internalParameterFields["DeadBand"].LocalValue = p.DeadBand;
                _internalParameterFields["MotorDirMap"].LocalValue = p.MotorDirMap;
                _internalParameterFields["VersionInfo"].LocalValue = p.VersionInfo;
            }
        }

        /// <summary>
        /// Unlike the user set, this leaves local values untouched and runs no voltage check. Null
        /// marks only the internal fields as unavailable.
        /// </summary>
        public void SetRemoteServoInternalParameter(ProtectedData p)
        {
            if (p == null)
            {
                foreach (IParameterInputer inputer in _internalParameterFields.Values)
                {
                    inputer.IsRemoteValueAvailable = false;
                }
            }
            else
            {
                _internalParameterFields["Kp"].RemoteValue = p.Kp;
                _internalParameterFields["Kd"].RemoteValue = p.Kd;
                _internalParameterFields["Ki"].RemoteValue = p.Ki;
                _internalParameterFields["PwmBias"].RemoteValue = p.PwmBias;
                _internalParameterFields["HoldKp"].RemoteValue = p.HoldKp;
                _internalParameterFields["HoldKd"].RemoteValue = p.HoldKd;
                _internalParameterFields["HoldPwmBias"].RemoteValue = p.HoldPwmBias;
                _internalParameterFields["FullDeg"].RemoteValue = p.FullDeg;
                _internalParameterFields["PwmLimit"].RemoteValue = p.PwmLimit;
                _internalParameterFields["NegativeDirectionMap"].RemoteValue = p.NegativeDirectionMap;
                _internalParameterFields["PwmFreq"].RemoteValue = p.PwmFreq;
                _internalParameterFields["DeadBand"].RemoteValue = p.DeadBand;
                _internalParameterFields["MotorDirMap"].RemoteValue = p.MotorDirMap;
                _internalParameterFields["VersionInfo"].RemoteValue = p.VersionInfo;
            }
        }

        /// <summary>
        /// Built from current Values with plain casts. Kp, Kd, HoldKp and HoldKd are limited to
        /// 65000, so each fits a ushort.
        /// </summary>
        public ProtectedData GetLocalServoInternalParameter()
        {
            ProtectedData parameter = new ProtectedData()
            {
                Kp = (ushort)_internalParameterFields["Kp"].Value,
                Kd = (ushort)_internalParameterFields["Kd"].Value,
                Ki = (ushort)_internalParameterFields["Ki"].Value,
                PwmBias = (ushort)_internalParameterFields["PwmBias"].Value,
                HoldKp = (ushort)_internalParameterFields["HoldKp"].Value,
                HoldKd = (ushort)_internalParameterFields["HoldKd"].Value,
                HoldPwmBias = (ushort)_internalParameterFields["HoldPwmBias"].Value,
                FullDeg = (ushort)_internalParameterFields["FullDeg"].Value,
                PwmLimit = (ushort)_internalParameterFields["PwmLimit"].Value,
                NegativeDirectionMap = (byte)_internalParameterFields["NegativeDirectionMap"].Value,
                PwmFreq = (byte)_internalParameterFields["PwmFreq"].Value,
                DeadBand = (byte)_internalParameterFields["DeadBand"].Value,
                MotorDirMap = (byte)_internalParameterFields["MotorDirMap"].Value,
                VersionInfo = (byte)_internalParameterFields["VersionInfo"].Value,
            };
            return parameter;
        }

        #endregion

        #region 创建字段

        /// <summary>
        /// Can run again after Clear. A second call without Clear would throw on the duplicate
        /// dictionary keys. Whether CenterPointOffset is shown is decided here, so
        /// CenterPointOffsetEnabled must be set before the call.
        /// </summary>
        public void CreateFields()
        {
            // 创建面板
            CreateFieldGroup("1", LZ("UI.Parameters"));
            // Groups "4" and "2" are created hidden. Their fields are registered and get or set
            // normally, but they are never added to the panel.
            CreateFieldGroup("3", LZ("UI.InternalParameters"));
            CreateFieldGroup("4", "InternalReserved", false);
            CreateFieldGroup("2", "Reserved", false);

            UserData defaultUserData = new UserData();
            ProtectedData defaultInternalData = new ProtectedData();
            // 参数化ID号
            // 位于组众的第一位
            CreateField("2", "ID", LZ("UI.Para.ID"), byte.MinValue, byte.MaxValue - 1, defaultUserData.ID, 0, 0, false);
            // The list values are 1-based indexes paired with the texts by position. A BaudIndex
            // of 5, for example, shows as "115200".
            CreateField("2", "BaudIndex", LZ("UI.Para.BaudIndex"), defaultUserData.BaudIndex, new int[] { 1, 2, 3, 4, 5, 6, 7, 8 }, new string[] { "9600", "19200", "38400", "57600", "115200",
                "250000", "500000", "1000000" });
            CreateField("1", "OverVoltageLowLevel", LZ("UI.Para.OverVoltageLowLevel"), 4000, 20000, defaultUserData.OverVoltageLowLevel);
            CreateField("1", "OverVoltageHighLevel", LZ("UI.Para.OverVoltageHighLevel"), 4000, 40000, defaultUserData.OverVoltageHighLevel);

            CreateField("1", "StallProtect", LZ("UI.Para.StallProtect"), defaultUserData.StallProtect, new int[] { 0, 1 }, new string[] { LZ("UI.Off"), LZ("UI.On") });
            CreateField("1", "OverPowerTriggerLevel", LZ("UI.Para.OverPowerTriggerLevel"), 0, 50000, defaultUserData.OverPowerTriggerLevel);
            CreateField("1", "StallPowerLimit", LZ("UI.Para.StallPowerLimit"), 0, 50000, defaultUserData.StallPowerLimit);
            CreateField("1", "OverCurrentTriggerLevel", LZ("UI.Para.OverCurrentTriggerLevel"), 0, 8000, defaultUserData.OverCurrentTriggerLevel);
            // The field works in converted degrees, limited to 50–100. The default is converted
            // the same way as incoming data.
            CreateField("1", "OverTemperatureTriggerLevel", LZ("UI.Para.OverTemperatureTriggerLevel"), 50, 100, TemperatureConverter.AdcToDegree(defaultUserData.OverTemperatureTriggerLevel));
            // Registered in every case, but added to the group only if CenterPointOffsetEnabled is
            // already true. During construction it is still false.
            CreateField("1", "CenterPointOffset", LZ("UI.Para.CenterPointOffset"), -60, 60, defaultUserData.CenterPointOffset);

            // 位于组众的最后一位
            CreateField("1", "AngleLimitSwitch", LZ("UI.Para.AngleLimitSwitch"), defaultUserData.AngleLimitSwitch, new int[] { 0, 1 }, new string[] { LZ("UI.Off"), LZ("UI.On") });
            CreateField("1", "AngleUpperLimit", LZ("UI.Para.AngleUpperLimit"), 10, 180, (defaultUserData.AngleUpperLimit / 10));
            CreateField("1", "AngleLowerLimit", LZ("UI.Para.AngleLowerLimit"), -180, -10, (defaultUserData.AngleLowerLimit / 10));
            CreateField("1", "SoftStartSwitch", LZ("UI.Para.SoftStartSwitch"), defaultUserData.SoftStartSwitch, new int[] { 0, 1 }, new string[] { LZ("UI.Off"), LZ("UI.On") });
            CreateField("1", "SoftStartTime", LZ("UI.Para.SoftStartTime"), 0, 5000, defaultUserData.SoftStartTime);
            CreateField("1", "PowerLockSwitch", LZ("UI.Para.PowerLockSwitch"), defaultUserData.PowerLockSwitch, new int[] { 0, 1 }, new string[] { LZ("UI.Off"), LZ("UI.On") });
            CreateField("1", "WheelModeBrakeSwitch", LZ("UI.Para.WheelModeBrakeSwitch"), defaultUserData.WheelModeBrakeSwitch, new int[] { 0, 1 }, new string[] { LZ("UI.Off"), LZ("UI.On") });
            CreateField("1", "IsResponse", LZ("UI.Para.IsResponse"), defaultUserData.IsResponse, new int[] { 0, 1 }, new string[] { LZ("UI.No"), LZ("UI.Yes") });


            // The trailing true sends this list field to the internal dictionary, although it sits
            // in the visible group "3".
            CreateField("3", "NegativeDirectionMap", LZ("UI.Para.NegativeDirectionMap"), defaultInternalData.NegativeDirectionMap,
                new int[] { 0, 1 }, new string[] { LZ("UI.Clockwise"), LZ("UI.AntiClockwise") }, true);
            CreateField("3", "Kp", LZ("UI.Para.Kp"), 0, 65000, defaultInternalData.Kp, 0, 0, false, true);
            CreateField("3", "Ki", LZ("UI.Para.Ki"), 0, 3200, defaultInternalData.Ki, 0, 0, false, true);
            CreateField("3", "Kd", LZ("UI.Para.Kd"), 0, 65000, defaultInternalData.Kd, 0, 0, false, true);
            CreateField("3", "PwmBias", LZ("UI.Para.PwmBias"), 0, 20000, defaultInternalData.PwmBias, 0, 0, false, true);
            CreateField("3", "HoldKp", LZ("UI.Para.HoldKp"), 0, 65000, defaultInternalData.HoldKp, 0, 0, false, true);
            CreateField("3", "HoldKd", LZ("UI.Para.HoldKd"), 0, 65000, defaultInternalData.HoldKd, 0, 0, false, true);
            CreateField("3", "HoldPwmBias", LZ("UI.Para.HoldPwmBias"), 0, 20000, defaultInternalData.HoldPwmBias, 0, 0, false, true);
            CreateField("3", "DeadBand", LZ("UI.Para.DeadBand"), 0, 15, defaultInternalData.DeadBand, 0, 0, false, true);

            // Internal
            CreateField("4", "MotorDirMap", LZ("UI.Para.MotorDirMap"), defaultInternalData.MotorDirMap,
                new int[] { 0, 1 }, new string[] { LZ("UI.Clockwise"), LZ("UI.AntiClockwise") }, true);
            CreateField("4", "FullDeg", LZ("UI.Para.FullDeg"), 2400, 3600, defaultInternalData.FullDeg, 0, 0, false, true);
            // Minimum and Maximum are equal here and for PwmLimit, so the range holds only that
            // single value.
            CreateField("4", "PwmFreq", LZ("UI.Para.PwmFreq"), 5, 5, defaultInternalData.PwmFreq, 0, 0, false, true);
            CreateField("4", "PwmLimit", LZ("UI.Para.PwmLimit"), 2980, 2980, defaultInternalData.PwmLimit, 0, 0, false, true);
            CreateField("4", "VersionInfo", LZ("UI.Para.VersionInfo"), byte.MinValue, byte.MaxValue, defaultInternalData.VersionInfo, 0, 0, false, true);

            // Stacks the groups before the panel, hidden since InitializeComponent, is made
            // visible.
            UpdateHeightPosition();
            _panelContent.Visible = true;

            // Styles the alerts that ShowInfo toggles. The keys must already exist, so this runs
            // after the fields are created.
            _parameterFields["OverVoltageLowLevel"].InfoForeColor = Color.White;
            _parameterFields["OverVoltageLowLevel"].InfoBackColor = Color.Red;
            _parameterFields["OverVoltageLowLevel"].InfoText = LZ("UI.OverVoltageLowAlert");

            _parameterFields["OverVoltageHighLevel"].InfoForeColor = Color.White;
            _parameterFields["OverVoltageHighLevel"].InfoBackColor = Color.Red;
            _parameterFields["OverVoltageHighLevel"].InfoText = LZ("UI.OverVoltageHighAlert");

            _parameterFields["IsResponse"].InfoForeColor = Color.White;
            _parameterFields["IsResponse"].InfoBackColor = Color.Red;
            _parameterFields["IsResponse"].InfoText = LZ("UI.IsResponseAlert");
        }

        /// <summary>
        /// A repeated group key is ignored, and the first caption stays. A hidden group is stored
        /// but not placed in the panel. The width is taken from the panel now; _panelContent_Resize
        /// keeps it in step later.
        /// </summary>
        private void CreateFieldGroup(string name, string caption, bool isVisible = true)
        {
            if (!_fieldGroup.ContainsKey(name))
            {
                Expander exp = new Expander();
                exp.Width = _panelContent.ClientSize.Width;
                exp.Text = caption;
                exp.ExpandStatusChanged += OnExpandStatusChanged;

                _fieldGroup.Add(name, exp);
                if(isVisible)
                {
                    _panelContent.Controls.Add(exp);
                }
            }
        }

        /// <summary>
        /// Empties all three dictionaries. After this, the name-keyed getters and setters throw
        /// KeyNotFoundException. CheckVoltage and IsCommandResponse stay quiet because of their
        /// Count guards.
        /// </summary>
        public void Clear()
        {
            foreach(var item in _fieldGroup.Values)
            {
                _panelContent.Controls.Remove(item);
            }
            _internalParameterFields.Clear();
            _parameterFields.Clear();
            _fieldGroup.Clear();
        }

        /// <summary>
        /// Expanding or collapsing a group changes its height, so every later group must move.
        /// </summary>
        void OnExpandStatusChanged(object sender, EventArgs e)
        {
            UpdateHeightPosition();
        }

        /// <summary>
        /// The first group enumerated keeps its current Y, and each later group is placed directly
        /// below the one before it. If the first sits at 0 with height 200 and the second has
        /// height 150, the second moves to 200 and the third to 350. Hidden groups also add their
        /// height to the running offset.
        /// </summary>
        void UpdateHeightPosition()
        {
            int y = 0;
            int yOffset = 0;
            bool isFirst = true;
            foreach (Expander exp in _fieldGroup.Values)
            {
                if(isFirst)
                {
                    isFirst = false;
                    y = exp.Location.Y;
                }
                else
                {
                    exp.Location = new Point(0, y + yOffset);
                }
                yOffset += exp.Height;
            }
        }

        /// <summary>
        /// Builds a drop-down list field. values and texts are paired by index, so a texts array
        /// shorter than values throws, and extra texts are ignored. List fields forward
        /// ValueChanged but not the editing start and end events. A duplicate name throws from
        /// Dictionary.Add, and an unknown group leaves the field registered but not shown.
        /// </summary>
        private void CreateField(string group, string name, string caption, int initValue, int[] values, string[] texts, bool isInternalField = false)
        {
            EnumeratedParameterInputer field = new EnumeratedParameterInputer();

            for (int i = 0; i < values.Length; i++)
            {
                field.AddEnum(texts[i], values[i]);
            }

            field.LocalFieldWidth = 150;
            field.Caption = caption;
            field.LocalValue = initValue;
            field.Tag = name;

            field.ValueChanged += OnParameterValueChanged;
            field.NotAvailableString = LZ("UI.NotAvailable");

            if (isInternalField)
            {
                _internalParameterFields.Add(name, field);
            }
            else
            {
                _parameterFields.Add(name, field);
            }

            if (_fieldGroup.ContainsKey(group))
            {
                _fieldGroup[group].Controls.Add(field);
            }
        }

        /// <summary>
        /// Builds a numeric field. With isZeroSwitch the tooltip reads like "0:Disable; 1 ~ 100"
        /// for invalidMax 0 and max 100. An invalid zone is added only when its two bounds differ.
        /// </summary>
        private void CreateField(string group, string name, string caption, int min, int max, int initValue, int invalidMin = 0, int invalidMax = 0, bool isZeroSwitch = false, bool isInternalField = false)
        {
            NumericalParameterInputer field = new NumericalParameterInputer();

            field.LocalFieldWidth = 150;
            field.Caption = caption;
            if (isZeroSwitch)
            {
                field.ToolTipText = string.Format("0:{0}; {1} ~ {2}", LZ("UI.Disable"), invalidMax + 1, max);
            }
            field.Minimum = min;
            field.Maximum = max;
            if (invalidMin != invalidMax)
            {
                field.AddInvalidZone(invalidMin, invalidMax);
            }
            field.LocalValue = initValue;
            field.Tag = name;

            field.ValueChanged += OnParameterValueChanged;
            field.StartEditing += OnParameterValueStartEditing;
            field.EndEditing += OnParameterValueEndEditing;
            field.NotAvailableString = LZ("UI.NotAvailable");

            if (isInternalField)
            {
                _internalParameterFields.Add(name, field);
            }
            else
            {
                _parameterFields.Add(name, field);
            }

            if (_fieldGroup.ContainsKey(group))
            {
                // CenterPointOffset is left out of the layout unless enabled, yet it stays in
                // _parameterFields, so reading and writing it still work.
                if(CenterPointOffsetEnabled || name != "CenterPointOffset")
                {
                    _fieldGroup[group].Controls.Add(field);
                }
            }
        }

        #endregion

        /// <summary>
        /// Marks the current user values as the new local values. Internal fields are not included.
        /// </summary>
        public void Save()
        {
            foreach(var field in _parameterFields.Values)
            {
                field.LocalValue = field.Value;
            }
        }

        /// <summary>
        /// Setting this does not run CheckVoltage; callers must call it after updating. A value of
        /// 0 makes CheckVoltage skip all checks.
        /// </summary>
        public ushort CurrentVoltage { get; set; }

        /// <summary>
        /// Copies of the remote over-voltage thresholds. They are 0 until the first non-null remote
        /// record.
        /// </summary>
        ushort _overVoltageLowLevel;
        ushort _overVoltageHighLevel;

        public event EventHandler<EventArgs> LowVoltageDetected;
        protected void OnLowVoltageDetected(object sender, EventArgs e)
        {
            if (LowVoltageDetected != null)
            {
                LowVoltageDetected(sender, e);
            }
        }

        public event EventHandler<EventArgs> HighVoltageDetected;
        protected void OnHighVoltageDetected(object sender, EventArgs e)
        {
            if (HighVoltageDetected != null)
            {
                HighVoltageDetected(sender, e);
            }
        }

        public event EventHandler<EventArgs> ValueChanged;
        protected void OnValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        public event EventHandler<EventArgs> StartEditing;
        protected void OnStartEditing(object sender, EventArgs e)
        {
            if (StartEditing != null)
            {
                StartEditing(sender, e);
            }
        }

        public event EventHandler<EventArgs> EndEditing;
        protected void OnEndEditing(object sender, EventArgs e)
        {
            if (EndEditing != null)
            {
                EndEditing(sender, e);
            }
        }

        #region 事件回调

        /// <summary>
        /// 参数：参数改变事件
        /// </summary>
        /// <param name="e"></param>
        private void OnParameterValueChanged(object sender, EventArgs e)
        {
            // Recomputed from scratch on each change, so IsModified is true while any field in
            // either set reports a modification.
            bool isModified = false;
            foreach (IParameterInputer field in _parameterFields.Values)
            {
                if (field.IsModified)
                {
                    isModified = true;
                    break;
                }
            }
            foreach (IParameterInputer field in _internalParameterFields.Values)
            {
                if (field.IsModified)
                {
                    isModified = true;
                    break;
                }
            }
            IsModified = isModified;

            // Stall protection and the stall power limit are exclusive: the limit can be edited
            // only while StallProtect is 0. The other two rules enable their dependent inputs only
            // while the switch is non-zero.
            bool isStall = (_parameterFields["StallProtect"].Value != 0);
            _parameterFields["StallPowerLimit"].InputerEnabled = !isStall;

            bool isSoftStart = (_parameterFields["SoftStartSwitch"].Value != 0);
            _parameterFields["SoftStartTime"].InputerEnabled = isSoftStart;

            bool isAngleLimit = (_parameterFields["AngleLimitSwitch"].Value != 0);
            _parameterFields["AngleUpperLimit"].InputerEnabled = isAngleLimit;
            _parameterFields["AngleLowerLimit"].InputerEnabled = isAngleLimit;

            // Re-raised with the pad as the sender, so subscribers never see the individual field.
            OnValueChanged(this, new EventArgs());
        }

        private void OnParameterValueEndEditing(object sender, EventArgs e)
        {
            OnEndEditing(this, new EventArgs());
        }

        private void OnParameterValueStartEditing(object sender, EventArgs e)
        {
            OnStartEditing(this, new EventArgs());
        }
        
        /// <summary>
        /// Keeps each group, hidden ones included, as wide as the panel's client area, which
        /// shrinks when a scrollbar appears.
        /// </summary>
        private void _panelContent_Resize(object sender, EventArgs e)
        {
            foreach(var exp in _fieldGroup.Values)
            {
                exp.Width = _panelContent.ClientSize.Width;
            }
        }

        /// <summary>
        /// Makes the panel fill the control and replaces the designer position of 19,106.
        /// </summary>
        private void ServoParameterPad_Resize(object sender, EventArgs e)
        {
            _panelContent.Location = new Point(0, 0);
            _panelContent.Size = new Size(ClientSize.Width, ClientSize.Height);
        }

        /// <summary>
        /// Moves keyboard focus to the panel when it scrolls, which takes focus away from any field
        /// editor.
        /// </summary>
        private void _panelContent_Scroll(object sender, ScrollEventArgs e)
        {
            _panelContent.Focus();
        }

        /// <summary>
        /// The panel is hidden while each group changes state, so any relayout triggered through
        /// OnExpandStatusChanged happens off screen.
        /// </summary>
        public void Collapse()
        {
            _panelContent.Visible = false;
            foreach(var exp in _fieldGroup.Values)
            {
                exp.Collapse();
            }
            _panelContent.Visible = true;
        }

        /// <summary>
        /// Same hide, change, show sequence as Collapse, but expands every group.
        /// </summary>
        public void Expand()
        {
            _panelContent.Visible = false;
            foreach (var exp in _fieldGroup.Values)
            {
                exp.Expand();
            }
            _panelContent.Visible = true;
        }

        #endregion

        #region 组件设计器生成的代码

        private IContainer components = null;
        private Panel _panelContent;

        /// <summary>
        /// Standard designer disposal. base.Dispose also disposes child controls such as
        /// _panelContent and its groups.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout was designed at 144 DPI and is scaled by the DPI ratio. The panel starts
        /// hidden until CreateFields shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this._panelContent = new Panel();
            this.SuspendLayout();
            // 
            // _panelContent
            // 
            this._panelContent.AutoScroll = true;
            this._panelContent.BackColor = SystemColors.Window;
            this._panelContent.Location = new Point(19, 106);
            this._panelContent.Name = "_panelContent";
            this._panelContent.Size = new Size(322, 244);
            this._panelContent.TabIndex = 5;
            this._panelContent.Visible = false;
            this._panelContent.Scroll += new ScrollEventHandler(this._panelContent_Scroll);
            this._panelContent.Resize += new EventHandler(this._panelContent_Resize);
            // 
            // ServoParameterPad
            // 
            this.AutoScaleDimensions = new SizeF(144F, 144F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this._panelContent);
            this.Name = "ServoParameterPad";
            this.Size = new Size(385, 400);
            this.Resize += new EventHandler(this.ServoParameterPad_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
