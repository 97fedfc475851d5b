/*
 * Describes one servo both for the XML layout and for status packets. Position, skin, caption and
 * adjustment are XML attributes, while degree, current, temperature, pulse and two state flags are
 * packet fields numbered 2 to 7. The three toggle flags keep their previous values, so
 * RollbackToogleStatus can undo the last write to each. Constructors that take an ID or a stream
 * and order build the caption "#stream-order" from the header's values.
 */
using System.Linq;
using BrightJade;
using System.Xml.Serialization;

namespace JaltaVik.Robot
{
    /// <summary>
    /// 舵机
    /// </summary>
    [PacketSerializable]
    public class Servo : ServoHeader, IServo, IServoFlag
    {
        /// <summary>
        /// 舵机位置X
        /// </summary>
        [XmlAttribute]
        public int X
        {
            get { return this._x; }
            set { this._x = value; }
        }

        /// <summary>
        /// 舵机位置Y
        /// </summary>
        [XmlAttribute]
        public int Y
        {
            get { return this._y; }
            set { this._y = value; }
        }


        /// <summary>
        /// caption(display name)
        /// </summary>
        [XmlAttribute]
        public string Caption { get; set; }

        /// <summary>
        /// 舵机偏差角度
        /// </summary>
        [XmlAttribute("Adjust")]
        public short AdjustDegree { get; set; }

        /// <summary>
        /// 图案
        /// </summary>
        [XmlAttribute]
        public int Skin
        {
            get { return this._skin; }
            set { this._skin = value; }
        }

        /// <summary>
        /// 角度单位 true:degree false:bit
        /// </summary>
        [XmlIgnore]
        public bool IsAngleUnitDegree
        {
            get { return this._isDegreeUnit; }
            set { this._isDegreeUnit = value; }
        }

        /// <summary>
        /// 修正后的舵机角度
        /// </summary>
        [XmlIgnore]
        public int AfterAdjustedDegree
        {
            get
            {
                // The raw value is converted with this servo's own ServoType.
                int val = this.IsAngleUnitDegree ? this.Degree : ServoSpec.AdcToUi(this.Degree, this.ServoType);
                // In degree units, Degree 90 and AdjustDegree -3 give 87; otherwise the raw value
                // is converted by ServoSpec.AdcToUi first and then adjusted.
                return val + this.AdjustDegree;
            }
        }

        /// <summary>
        /// 当前角度
        /// </summary>
        [XmlIgnore]
        [PacketField(2)]
        public short Degree { get; set; }

        /// <summary>
        /// 温度(ADC类型)
        /// </summary>
        [XmlIgnore]
        public short Temperature { get { return this.TemperatureADC; } }

        /// <summary>
        /// 电流(ADC类型)
        /// </summary>
        [XmlIgnore]
        public short Current { get { return this.CurrentADC; } }

        /// <summary>
        /// 电流
        /// </summary>
        [XmlIgnore]
        [PacketField(3)]
        public short CurrentADC { get; set; }

        /// <summary>
        /// 温度
        /// </summary>
        [XmlIgnore]
        [PacketField(4)]
        public short TemperatureADC { get; set; }

        /// <summary>
        /// 电流过载(电流软件限制值)
        /// </summary>
        [XmlIgnore]
        public short CurrentLimitThreshold { get; set; }

        /// <summary>
        /// 电流保护(硬件保护设置的值)
        /// </summary>
        [XmlIgnore]
        public short CurrentProtectionThreshold { get; set; }

        /// <summary>
        /// 温度保护(硬件保护设置的值)
        /// </summary>
        [XmlIgnore]
        public short TemperatureProtectionThreshold { get; set; }

        /// <summary>
        /// 舵机的脉冲值(0~2000)
        /// </summary>
        [XmlIgnore]
        [PacketField(5)]
        public short Timer { get; set; }

        /// <summary>
        /// 在线标记
        /// </summary>
        [XmlIgnore]
        public bool IsOnline { get; set; }

        /// <summary>
        /// 启动状态
        /// </summary>
        [XmlIgnore]
        [PacketField(6)]
        public bool IsServoStart
        {
            get { return this._isServoStart; }
            set
            {
                // The old value is saved on every set, even an equal one, so rollback reaches only
                // one write back.
                this._oldIsServoStart = this._isServoStart;
                this._isServoStart = value;
            }
        }

        /// <summary>
        /// 保持扭力状态
        /// </summary>
        [XmlIgnore]
        [PacketField(7)]
        public bool IsServoHoldOn
        {
            get { return this._isServoHoldOn; }
            set
            {
                // Same one-write history as IsServoStart.
                this._oldIsServoHoldOn = this._isServoHoldOn;
                this._isServoHoldOn = value;
            }
        }
        /// <summary>
        /// 是否同步化(死机机制)
        /// </summary>
        [XmlIgnore]
        public bool IsServoSyn
        {
            get { return this._isServoSyn; }
            set
            {
                // Same one-write history as IsServoStart.
                this._oldIsServoSyn = this._isServoSyn;
                this._isServoSyn = value;
            }
        }
        /// <summary>
        /// 舵机类型(大小舵机)
        /// </summary>
        [XmlIgnore]
        public ServoType ServoType { get; set; }

        /// <summary>
        /// 保持扭矩为输出的标记
        /// </summary>
        [XmlIgnore]
        public bool HoldOnFlag { get; set; }

        /// <summary>
        /// Current and saved values of the three toggles all start false, so a rollback before any
        /// set changes nothing.
        /// </summary>
        private bool _isServoStart = false;
        private bool _oldIsServoStart = false;
        private bool _isServoHoldOn = false;
        private bool _oldIsServoHoldOn = false;
        private bool _isServoSyn = false;
        private bool _oldIsServoSyn = false;

        /// <summary>
        /// Position and skin hold -1 until set or read from XML.
        /// </summary>
        private int _x = -1;
        private int _y = -1;
        private int _skin = -1;
        /// <summary>
        /// Degree is read as degrees unless this is set to false.
        /// </summary>
        private bool _isDegreeUnit = true;

        /// <summary>
        /// 构造舵机
        /// </summary>
        public Servo() { }
        /// <summary>
        /// 构造舵机
        /// </summary>
        /// <param name="id"></param>
        public Servo(byte id)
            : base(id)
        {
            // Stream and Order are read after the base constructor has run, so the caption
            // reflects the values set from id.
            this.Caption = string.Format("#{0}-{1}", this.Stream, this.Order);
        }
        /// <summary>
        /// 构造舵机
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="order"></param>
        public Servo(int stream, int order)
            : base(stream, order)
        {
            // Same caption rule as the single-ID constructor.
            this.Caption = string.Format("#{0}-{1}", this.Stream, this.Order);
        }
        /// <summary>
        /// 构造舵机
        /// </summary>
        /// <param name="id"></param>
        /// <param name="degree"></param>
        /// <param name="currentADC"></param>
        /// <param name="temperatureADC"></param>
        /// <param name="timer"></param>
        public Servo(byte id, short degree, short currentADC, short temperatureADC, 
            short timer) :base(id)
        {
            this.ID = id;
            this.Degree = degree;
            this.CurrentADC = currentADC;
            this.TemperatureADC = temperatureADC;
            this.Timer = timer;
            // The caption depends only on Stream and Order, not on the sensor values set above.
            this.Caption = string.Format("#{0}-{1}", this.Stream, this.Order);
        }

        /// <summary>
        /// 回滚舵机的状态
        /// </summary>
        public bool RollbackToogleStatus()
        {
            // True when any of the three flags differs from its saved value; the rollback runs
            // either way.
            bool flag = 
                (this._isServoStart != this._oldIsServoStart)
                || (this._isServoHoldOn != this._oldIsServoHoldOn)
                || (this._isServoSyn != this._oldIsServoSyn);
            //回滚状态
            this._isServoStart = this._oldIsServoStart;
            // The saved values are kept, so a second rollback right after changes nothing and
            // returns false.
            this._isServoHoldOn = this._oldIsServoHoldOn;
            this._isServoSyn = this._oldIsServoSyn;
            return flag;
        }
    }
}
