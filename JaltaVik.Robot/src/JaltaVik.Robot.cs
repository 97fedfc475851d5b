/*
 * Builds servo command packets and models servo data for a serial-connected robot. ServoController
 * fills in one request object per command. PacketConvert turns the request into bytes with
 * PacketConverterEx, patches a length field for the new protocol, appends a checksum, and hands
 * the bytes to DataSent subscribers rather than writing them anywhere. ExecuteAction also arms a
 * timer whose expiry raises ActionSent. ServoSpec converts angles between ADC counts, degrees and
 * a UI scale centred on ADC 2048. ServoStep, ServoModel and the Release and Stop commands hold the
 * data these packets and command lists carry.
 */
using BrightJade;
using BrightJade.Serial;
using JaltaVik.Robot.Protocol;
using JaltaVik.Robot.Protocol.New;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Xml.Serialization;

namespace JaltaVik.Robot
{
    /// <summary>
    /// Holds no connection of its own. Each public call sends at most one request, or one per flag
    /// in the array overloads, and every byte array leaves through DataSent, so a caller must
    /// subscribe before sending. Old Protocol methods call PacketConvert without the new-protocol
    /// flag; New Protocol methods pass true.
    /// </summary>
    public class ServoController
    {
        /// <summary>
        /// Raised from the timer's thread, not the caller's, once the wait armed by ExecuteAction
        /// runs out.
        /// </summary>
        public event EventHandler ActionSent;
        /// <summary>
        /// Carries each finished packet with its checksum. It is raised synchronously inside the
        /// sending call through OnDataSent and skipped when isDataSent is false.
        /// </summary>
        public event EventHandler<SerialDataEventArgs> DataSent;

        #region Public Method
        public ServoController()
        {
            // The handler is attached once here; the timer only starts when ExecuteAction is given
            // servos.
            this._timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
        }

        #region Old Protocol
        /// <summary>
        /// Sends one Mode01Request for one servo id; isSynchronize sets IsResponseOn. The id is
        /// cast to byte, so values above 255 wrap, for example 256 becomes 0.
        /// </summary>
        public void ServoStatus(int id, bool isServoStart, bool isForceHoldOn, bool isSynchronize)
        {
            Mode01Request request = new Mode01Request();
            request.ServoID = (byte)id;
            request.IsServoStart = isServoStart;
            request.IsForceHoldOn = isForceHoldOn;
            request.IsResponseOn = isSynchronize;
            this.PacketConvert(request);
        }
        public void ScanServos(bool isForceHoldOn = false, bool isServoSyn = true)
        {
            // Passes id 255 with servo start off, forwarding the caller's hold and response flags
            // unchanged.
            this.ServoStatus(255, false, isForceHoldOn, isServoSyn);
        }

        /// <summary>
        /// The flag object is updated before sending, so the packet carries the new start state
        /// together with the flag's current hold and response states. Without isForced, a flag
        /// already in the wanted state sends nothing and stays as it is.
        /// </summary>
        public void ServoStart(IServoFlag flag, bool turnOn, bool isForced = false)
        {
            if (isForced || flag.IsServoStart != turnOn)
            {
                flag.IsServoStart = turnOn;
                this.ServoStatus(flag.ID, flag.IsServoStart, flag.IsServoHoldOn, flag.IsServoSyn);
            }
        }
        /// <summary>
        /// Sleeps 20 ms after every flag, including flags that sent nothing, so the calling thread
        /// is blocked for 20 ms per entry. isForced defaults to false here, so unchanged flags are
        /// skipped.
        /// </summary>
        public void ServoStart(IServoFlag[] flags, bool turnOn, bool isForced = false)
        {
            foreach (IServoFlag flag in flags)
            {
                this.ServoStart(flag, turnOn, isForced);
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Same pattern as ServoStart: the flag is changed first and then the full status triple is
        /// sent for its ID.
        /// </summary>
        public void ServoHoldOn(IServoFlag flag, bool turnOn, bool isForced = false)
        {
            if (isForced || flag.IsServoHoldOn != turnOn)
            {
                flag.IsServoHoldOn = turnOn;
                this.ServoStatus(flag.ID, flag.IsServoStart, flag.IsServoHoldOn, flag.IsServoSyn);
            }
        }
        /// <summary>
        /// Unlike the single-flag overload, isForced defaults to true here, so every flag gets a
        /// packet even when its hold state already matches.
        /// </summary>
        public void ServoHoldOn(IServoFlag[] flags, bool turnOn, bool isForced = true)
        {
            foreach (IServoFlag flag in flags)
            {
                this.ServoHoldOn(flag, turnOn, isForced);
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// isForced defaults to true, so each call sends a packet unless the caller passes false.
        /// </summary>
        public void ServoResponseOn(IServoFlag flag, bool turnOn, bool isForced = true)
        {
            if (isForced || flag.IsServoSyn != turnOn)
            {
                flag.IsServoSyn = turnOn;
                this.ServoStatus(flag.ID, flag.IsServoStart, flag.IsServoHoldOn, flag.IsServoSyn);
            }
        }
        /// <summary>
        /// Pauses 20 ms after each flag, as the other array overloads do.
        /// </summary>
        public void ServoResponseOn(IServoFlag[] flags, bool turnOn, bool isForced = true)
        {
            foreach (IServoFlag flag in flags)
            {
                this.ServoResponseOn(flag, turnOn, isForced);
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Stores the choice in the controller and sends Mode12Request with unit byte 0 for degrees
        /// and 1 otherwise.
        /// </summary>
        public void SetAngleUnit(bool angleUnitIsDegree)
        {
            this._isAngleUnitDegree = angleUnitIsDegree;
            Mode12Request request = new Mode12Request();
            request.PositionUnitType = (byte)(this._isAngleUnitDegree ? 0 : 1);
            this.PacketConvert(request);
        }

        /// <summary>
        /// action.Steps must be set. The request uses the action's own step array, not a copy, so
        /// AdjustDegree values written below remain on the action's steps after the call.
        /// </summary>
        public void SendAction(ServoAction action, Servo[] servos = null)
        {
            int actualLen = action.Steps.Length;
            Mode06Request request = new Mode06Request();
            request.ServoSteps = action.Steps;
            request.ServoCount = (byte)actualLen;
            if (servos != null)
            {
                // ToDictionary throws ArgumentException if two servos share an ID. Steps whose ID
                // has no matching servo keep their current AdjustDegree.
                Dictionary<byte, Servo> servoMap = servos.ToDictionary(v => v.ID, v => v);
                foreach (ServoStep step in request.ServoSteps)
                {
                    if (servoMap.ContainsKey(step.ID))
                    {
                        step.AdjustDegree = servoMap[step.ID].AdjustDegree;
                    }
                }
            }
            this.PacketConvert(request);
        }

        #endregion
        #region New Protocol
        /// <summary>
        /// Always framed as new protocol whichever mode it asks for: Mode 1 selects the new
        /// protocol and 0 the old one.
        /// </summary>
        public void TransmissionModeSetting(bool isNewProtocol)
        {
            TransmissionModeSettingRequest request = new TransmissionModeSettingRequest();
            request.Mode = isNewProtocol ? (byte)1 : (byte)0;
            this.PacketConvert(request, true);
        }
        public void ClearAllData()
        {
            ClearAllDataRequest request = new ClearAllDataRequest();
            this.PacketConvert(request, true);
        }
        public void QueryMemorySize()
        {
            QueryMemorySizeRequest request = new QueryMemorySizeRequest();
            this.PacketConvert(request, true);
        }
        public void QueryRemainPower()
        {
            QueryRemainPowerRequest request = new QueryRemainPowerRequest();
            this.PacketConvert(request, true);
        }
        public void QueryServoList()
        {
            QueryServoListRequest request = new QueryServoListRequest();
            this.PacketConvert(request, true);
        }
        public void QueryServo(int id = 255)
        {
            QueryServoRequest request = new QueryServoRequest();
            request.ServoID = (byte)id;
            this.PacketConvert(request, true);
        }
        public void SetServoParameter(int id, bool isServoStart, bool isForceHoldOn)
        {
            SetServoParameterRequest request = new SetServoParameterRequest();
            request.ServoID = (byte)id;
            request.IsServoStart = isServoStart;
            request.IsServoHoldOn = isForceHoldOn;
            this.PacketConvert(request, true);
        }
        public void SetAngleUnitEx(bool unitIsDegree, int id = 255)
        {
            SetAngleUnitRequest request = new SetAngleUnitRequest();
            request.ServoID = (byte)id;
            request.UnitType = (byte)(unitIsDegree ? 0 : 1);
            this.PacketConvert(request, true);
        }
        /// <summary>
        /// Handles steps the same way as SendAction, plus a timer when servos are given. The timer
        /// waits 50 ms longer than the longest step interval, and never less than 150 ms, then
        /// raises ActionSent. For example, intervals 300 and 800 give 850 ms, and intervals all at
        /// or under 100 give 150 ms. Without servos no timer starts for this call.
        /// </summary>
        public void ExecuteAction(ServoAction action, Servo[] servos = null)
        {
            int actualLen = action.Steps.Length;
            ExecuteActionRequest request = new ExecuteActionRequest();
            request.ServoSteps = action.Steps;
            request.ServoCount = (byte)actualLen;
            if (servos != null)
            {
                int max = 100;
                Dictionary<byte, Servo> servoMap = servos.ToDictionary(v => v.ID, v => v);
                foreach (ServoStep step in request.ServoSteps)
                {
                    if (step.ListViewUsedInterval > max)
                    {
                        max = step.ListViewUsedInterval;
                    }
                    if (servoMap.ContainsKey(step.ID))
                    {
                        step.AdjustDegree = servoMap[step.ID].AdjustDegree;
                    }
                }
                max += 50;
                // Setting Interval on a running System.Timers.Timer restarts its count, so a
                // second ExecuteAction before expiry pushes ActionSent back.
                this._timer.Interval = max;
                this._timer.Start();
            }
            // The timer starts before the packet is raised, so the wait counts from just before
            // the DataSent handlers run.
            this.PacketConvert(request, true);
        }
        public void QueryActionList()
        {
            QueryActionListRequest request = new QueryActionListRequest();
            this.PacketConvert(request, true);
        }
        public void QueryAction(int id)
        {
            QueryActionRequest request = new QueryActionRequest();
            request.ActionID = id;
            this.PacketConvert(request, true);
        }
        /// <summary>
        /// Returns the packet's byte count. With isDataSent false nothing is raised, so a caller
        /// can learn the packet size without sending it.
        /// </summary>
        public int AddAction(Action action, bool isDataSent = true)
        {
            AddActionRequest request = new AddActionRequest();
            request.Action = action;
            return this.PacketConvert(request, true, isDataSent);
        }
        public void DeleteAction(int id)
        {
            DeleteActionRequest request = new DeleteActionRequest();
            request.ActionID = id;
            this.PacketConvert(request, true);
        }
        public void QueryMacroList()
        {
            QueryMacroListRequest request = new QueryMacroListRequest();
            this.PacketConvert(request, true);
        }
        public void QueryMacro(int id)
        {
            QueryMacroRequest request = new QueryMacroRequest();
            request.MacroID = id;
            this.PacketConvert(request, true);
        }
        /// <summary>
        /// Returns the packet length; isDataSent false only measures it, as in AddAction.
        /// </summary>
        public int AddMacro(Macro macro, bool isDataSent = true)
        {
            AddMacroRequest request = new AddMacroRequest();
            request.Macro = macro;
            return this.PacketConvert(request, true, isDataSent);
        }
        public void DeleteMacro(int id)
        {
            DeleteMacroRequest request = new DeleteMacroRequest();
            request.MacroID = id;
            this.PacketConvert(request, true);
        }
        public void ExecuteMacro(int id)
        {
            ExecuteMacroRequest request = new ExecuteMacroRequest();
            request.MacroID = id;
            this.PacketConvert(request, true);
        }
        public void QueryServoParameter()
        {
            QueryServoParameterRequest request = new QueryServoParameterRequest();
            this.PacketConvert(request, true);
        }
        public int AddServoParameter(ServoParameter[] parameters, bool isDataSent = true)
        {
            AddServoParameterRequest request = new AddServoParameterRequest();
            // The count is written as a short here, unlike the byte counts in the action requests.
            request.ServoCount = (short)parameters.Length;
            request.ParameterList = parameters;
            return this.PacketConvert(request, true, isDataSent);
        }
        /// <summary>
        /// Returns the length of the packet, which is built even when isDataSent is false.
        /// </summary>
        public int WriteProjectID(int projectID, bool isDataSent = true)
        {
            WriteProjectIDRequest request = new WriteProjectIDRequest();
            request.ProjectID = projectID;
            return this.PacketConvert(request, true, isDataSent);
        }
        public void QueryProjectID()
        {
            QueryProjectIDRequest request = new QueryProjectIDRequest();
            this.PacketConvert(request, true);
        }
        public void QueryJoystickTableList()
        {
            QueryJoystickTableListRequest request = new QueryJoystickTableListRequest();
            this.PacketConvert(request, true);
        }
        public void QueryJoystickTable(int id)
        {
            QueryJoystickTableRequest request = new QueryJoystickTableRequest();
            request.TableID = id;
            this.PacketConvert(request, true);
        }
        /// <summary>
        /// Size-or-send like the other Add methods: the return value is the packet length either
        /// way.
        /// </summary>
        public int AddJoystickTable(JoystickTable table, bool isDataSent = true)
        {
            AddJoystickTableRequest request = new AddJoystickTableRequest();
            request.Table = table;
            return this.PacketConvert(request, true, isDataSent);
        }
        public void DeleteJoystickTable(int id)
        {
            DeleteJoystickTableRequest request = new DeleteJoystickTableRequest();
            request.TableID = id;
            this.PacketConvert(request, true);
        }
        public void SetActiveJoystickTable(int id)
        {
            SetActiveJoystickTableRequest request = new SetActiveJoystickTableRequest();
            request.TableID = id;
            this.PacketConvert(request, true);
        }
        public void QueryActiveJoystickTable()
        {
            QueryActiveJoystickTableRequest request = new QueryActiveJoystickTableRequest();
            this.PacketConvert(request, true);
        }
        #endregion
        #endregion

        #region Private
        /// <summary>
        /// AutoReset is left at its default of true, so the Elapsed handler has to stop the timer
        /// to make each arming fire only once.
        /// </summary>
        private System.Timers.Timer _timer = new System.Timers.Timer();
        private bool _isAngleUnitDegree = true;

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps the timer from firing again at the same interval while
            // ActionSent subscribers run.
            this._timer.Stop();
            this.ActionSent?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Serializes the request with PacketConverterEx. For the new protocol it then overwrites
        /// bytes 6 and 7 with the array length minus nine, split into two bytes by ReadBit(0, 8)
        /// and ReadBit(8, 8); for example, a 20-byte array gives 11 at offset 6 and 0 at offset 7.
        /// That path needs at least 8 bytes. AppendCheckSum runs after the patch so it sees the
        /// final length bytes.
        /// </summary>
        private int PacketConvert(object packet, bool isNewProtocol = false, bool isDataSent = true)
        {
            byte[] data = PacketConverterEx.GetBytes(packet);
            if (isNewProtocol)
            {
                int packetLen = data.Length - 9;
                data[6] = (byte)(packetLen.ReadBit(0, 8));
                data[7] = (byte)(packetLen.ReadBit(8, 8));
            }
            data.AppendCheckSum();
            if (isDataSent)
            {
                this.OnDataSent(this, new SerialDataEventArgs(data));
            }
            // The length is returned whether or not DataSent was raised; the Add methods rely on
            // this to report size.
            return data.Length;
        }
        /// <summary>
        /// Virtual, so a subclass can intercept packets. The base version only forwards to DataSent
        /// and does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnDataSent(object sender, SerialDataEventArgs e)
        {
            DataSent?.Invoke(sender, e);
        }
        #endregion
    }

    /// <summary>
    /// A servo collection keyed by byte id, built on the Data dictionary and Exist check from
    /// Model.
    /// </summary>
    public class ServoModel : Model<byte, Servo>
    {
        /// <returns>Array of id.</returns>
        public int[] GetIDArray()
        {
            // Collects ids in the enumeration order of Data, widened from byte to int.
            List<int> result = new List<int>();
            foreach (var pair in this.Data)
            {
                result.Add((int)pair.Value.ID);
            }
            return result.ToArray();
        }

        public void Update(byte servoID, short degree, short currentADC, short temperatureADC, 
            short timer, bool isServoStart = false, bool isServoHoldOn = false)
        {
            // Unknown ids are ignored silently. The start and hold flags default to false, so a
            // call that omits them switches both off on the stored servo.
            if (this.Exist(servoID))
            {
                this.Data[servoID].Degree = degree;
                this.Data[servoID].CurrentADC = currentADC;
                this.Data[servoID].TemperatureADC = temperatureADC;
                this.Data[servoID].Timer = timer;
                this.Data[servoID].IsServoStart = isServoStart;
                this.Data[servoID].IsServoHoldOn = isServoHoldOn;
            }
        }

        /// <summary>
        /// Takes a snapshot of each servo's AfterAdjustedDegree, cast to short and tagged with that
        /// servo's unit flag. An empty model gives a position with an empty degree array.
        /// </summary>
        public ServoPosition GetPosition()
        {
            List<ServoDegree> degrees = new List<ServoDegree>();
            foreach (KeyValuePair<byte, Servo> pair in this.Data)
            {
                Servo servo = pair.Value;
                ServoDegree degree = new ServoDegree(servo.ID, (short)servo.AfterAdjustedDegree, servo.IsAngleUnitDegree);
                degrees.Add(degree);
            }
            return new ServoPosition(degrees.ToArray());
        }
    }

    /// <summary>
    /// A list command with no servo data. Its key and ProcessInterval both come from the delay, and
    /// ProcessRatio is fixed at 100.
    /// </summary>
    public class ServoRelease : WritableCommand
    {
        /// <summary>
        /// A public mutable static, so changing it alters Description for every ServoRelease.
        /// </summary>
        public static string DescriptionFormat = "Release all servos and delay {0} ms.";

        #region Field
        public override ModelKey ID { get; set; }

        /// <summary>
        /// Shows the same text as Description, but without the trailing period.
        /// </summary>
        public override string Caption
        {
            get { return string.Format("Release all servos and delay {0} ms", this.ProcessInterval); }
        }

        public override ServoCommandType CommandType
        {
            get { return ServoCommandType.Release; }
        }

        public override int ProcessInterval { get; set; }

        public override int ProcessRatio
        {
            get { return 100; }
        }

        public override string Description
        {
            get { return string.Format(ServoRelease.DescriptionFormat, this.ProcessInterval); }
        }
        #endregion

        /// <summary>
        /// Leaves ID unset and ProcessInterval at 0 until they are assigned.
        /// </summary>
        public ServoRelease()
        {
        }
        public ServoRelease(int delayTime)
        {
            this.ID = new ModelKey(delayTime);
            this.ProcessInterval = delayTime;
        }
    }

    /// <summary>
    /// Each table has one entry and is indexed by (int)type. Only a type whose integer value is 0
    /// finds values; any other type throws IndexOutOfRangeException.
    /// </summary>
    public static class ServoSpec
    {
        public static short MinAngleAdc(ServoType type = ServoType.Default)
        {
            return s_minAngleAdc[(int)type];
        }
        public static short MaxAngleAdc(ServoType type = ServoType.Default)
        {
            return s_maxAngleAdc[(int)type];
        }
        /// <summary>
        /// Adjusts with the Default table whatever type is passed, so 205 becomes -1843. MaxAngleUi
        /// gives 3891 - 2048 = 1843.
        /// </summary>
        public static short MinAngleUi(ServoType type = ServoType.Default)
        {
            return AdcToUi(s_minAngleAdc[(int)type], ServoType.Default);
        }
        public static short MaxAngleUi(ServoType type = ServoType.Default)
        {
            return AdcToUi(s_maxAngleAdc[(int)type], ServoType.Default);
        }
        public static short MinAngleDeg(ServoType type = ServoType.Default)
        {
            return s_minAngleDeg[(int)type];
        }
        public static short MaxAngleDeg(ServoType type = ServoType.Default)
        {
            return s_maxAngleDeg[(int)type];
        }
        public static double AdcDegRatio(ServoType type = ServoType.Default)
        {
            return s_adcDegRatio[(int)type];
        }

        /// <summary>
        /// Maps the ADC range to degrees at 19.4 counts per degree, e.g. 2048 gives -95 +
        /// round(1843 / 19.4) = -95 + 95 = 0.
        /// </summary>
        public static short AdcToDeg(short adc, ServoType type = ServoType.Default)
        {
            return (short)(ServoSpec.MinAngleDeg(type) + Math.Round((adc - ServoSpec.MinAngleAdc(type)) / ServoSpec.AdcDegRatio(type)));
        }
        private static short DegToAdc(short deg, ServoType type = ServoType.Default)
        {
            // Rounded, like AdcToDeg: 19.4 is not exact in binary, so a truncated product put 0
            // degrees at ADC 2047, one count off the middle.
            return (short)Math.Round(ServoSpec.MinAngleAdc(type) + (deg - ServoSpec.MinAngleDeg(type)) * ServoSpec.AdcDegRatio(type));
        }
        /// <summary>
        /// Shifts by -2048 so that ADC 2048 is UI 0. UiToAdc undoes this exactly; for example, UI
        /// -100 is ADC 1948.
        /// </summary>
        public static short AdcToUi(short adc, ServoType type = ServoType.Default)
        {
            return (short)(adc + s_internalAdjustAdc[(int)type]);
        }
        public static short UiToAdc(short ui, ServoType type = ServoType.Default)
        {
            return (short)(ui - s_internalAdjustAdc[(int)type]);
        }
        /// <summary>
        /// For example, 10 degrees: DegToAdc gives round(205 + 105 * 19.4) = 2242, and AdcToUi
        /// gives 194. UiToDeg(194) returns 10 by the reverse path.
        /// </summary>
        public static short DegToUi(short deg, ServoType type = ServoType.Default)
        {
            return ServoSpec.AdcToUi(ServoSpec.DegToAdc(deg, type), type);
        }
        public static short UiToDeg(short ui, ServoType type = ServoType.Default)
        {
            return ServoSpec.AdcToDeg(ServoSpec.UiToAdc(ui, type), type);
        }

        #region PRIVATE FIELD
        /// <summary>
        /// ADC limits of servo travel, returned unchanged by MinAngleAdc and MaxAngleAdc.
        /// </summary>
        private static short[] s_minAngleAdc = new short[] { 205 };
        private static short[] s_maxAngleAdc = new short[] { 3891 };

        // The ADC range 205..3891 at 19.4 counts per degree spans 190 degrees, 0 at ADC 2048.
        private static short[] s_minAngleDeg = new short[] { -95 };
        private static short[] s_maxAngleDeg = new short[] { 95 };

        /// <summary>
        /// Added to ADC values to get UI values, which puts the ADC middle of 2048 at UI 0.
        /// </summary>
        private static short[] s_internalAdjustAdc = new short[] { -2048 };
        /// <summary>
        /// Counts per degree, shared by AdcToDeg and DegToAdc so the two conversions stay inverse.
        /// </summary>
        private static double[] s_adcDegRatio = new double[] { 19.4 };
        #endregion
    }

    /// <summary>
    /// A ServoDegree plus a time interval. Of the members declared here, only PacketUsedInterval is
    /// a packet field, at order 3, so packets carry the interval in tens.
    /// </summary>
    [PacketSerializable(false)]
    [XmlRoot("Step")]
    public class ServoStep : ServoDegree
    {
        private int _interval;

        [XmlAttribute]
        public int Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                // Clamps to 0..100000 and rounds down to a multiple of ten. For example, -5 gives
                // 0, 1234 gives 1230, and 250000 gives 100000.
                if (value < 0)
                    _interval = 0;
                else if (value > 100000)
                    _interval = 100000;
                else
                    _interval = (value / 10) * 10;
            }
        }

        [XmlIgnore]
        [PacketField(Order = 3)]
        public short PacketUsedInterval
        {
            // Interval divided by ten, so 1230 goes out as 123 and the largest value, 100000, as
            // 10000, which fits a short. The setter multiplies by ten and passes the result back
            // through the Interval clamp.
            get { return (short)(this.Interval / 10); }
            set { this.Interval = (short)(value * 10); }
        }

        [XmlIgnore]
        public int ListViewUsedInterval
        {
            // Same value as Interval; ExecuteAction reads it to size its timer.
            get { return this.Interval; }
            set { this.Interval = (short)value; }
        }

        public ServoStep()
        {
            this.Interval = 0;
        }
        public ServoStep(byte id, short degree, int interval) : base(id, degree, true)
        {
            this.Interval = interval;
        }
        public ServoStep(int stream, int order, short degree, int interval, bool isAngleUnitDegree = true) : base(stream, order, degree, isAngleUnitDegree)
        {
            this.Interval = interval;
        }
        /// <summary>
        /// Copies Stream, Order and Degree from the given degree. The unit flag comes from the
        /// parameter, default true, not from that degree object.
        /// </summary>
        public ServoStep(ServoDegree degree, int interval, bool isAngleUnitDegree = true) : base(degree.Stream, degree.Order, degree.Degree, isAngleUnitDegree)
        {
            this.Interval = interval;
        }
    }

    /// <summary>
    /// Mirrors ServoRelease with CommandType Stop and its own text; its key and ProcessInterval
    /// also come from the delay.
    /// </summary>
    public class ServoStop : WritableCommand
    {
        public static string DescriptionFormat = "Stop all servos and delay {0} ms.";

        #region Field
        public override ModelKey ID { get; set; }

        public override string Caption
        {
            get { return string.Format("Stop all servos and delay {0} ms", this.ProcessInterval); }
        }

        public override ServoCommandType CommandType
        {
            get { return ServoCommandType.Stop; }
        }

        public override int ProcessInterval { get; set; }

        public override int ProcessRatio
        {
            get { return 100; }
        }

        public override string Description
        {
            get { return string.Format(ServoStop.DescriptionFormat, this.ProcessInterval); }
        }
        #endregion

        public ServoStop()
        {
        }
        public ServoStop(int delayTime)
        {
            this.ID = new ModelKey(delayTime);
            this.ProcessInterval = delayTime;
        }
    }

    /// <summary>
    /// Every member is virtual. The get-only members are auto-properties that return defaults (null
    /// or 0) unless a subclass overrides them, as ServoRelease and ServoStop do.
    /// </summary>
    public abstract class WritableCommand : ICommand, IModelKey<ModelKey>
    {
        public virtual string Caption { get; }

        public virtual ServoCommandType CommandType { get; }

        public virtual int ProcessInterval { get; set; }

        public virtual int ProcessRatio { get; }

        public virtual string Description { get; }

        public virtual ModelKey ID { get; set; }

        protected WritableCommand()
        {
        }
    }
}
