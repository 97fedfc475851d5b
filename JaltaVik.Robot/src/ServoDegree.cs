/*
 * Holds one servo's angle, identified by the ID from ServoHeader, in either degrees or UI units as
 * IsAngleUnitDegree selects. Every write through Degree is clamped to the range ServoSpec gives
 * for the current unit and ServoType, so ServoType and the unit should be set before the angle.
 * ServoRealDegree converts to and from the value exchanged with the servo using AdjustDegree as an
 * offset, and switching the unit converts the stored angle in place.
 */
using System.Xml.Serialization;
using BrightJade;
namespace JaltaVik.Robot
{
    /// <summary>
    /// 用索引来访问这个舵机
    /// </summary>
    [PacketSerializable(false)]
    [XmlRoot("Degree")]
    public class ServoDegree : ServoHeader
    {
        /// <summary>
        /// Backing value for every angle property; only writes through XmlDegree skip the clamp.
        /// </summary>
        private short _degree;

        /// <summary>
        /// The file's angle, as it stands: it is in the project's unit, which the degree does not
        /// know while it is read, so it is not clamped here (OpenProject sets the unit, then Degree).
        /// </summary>
        [XmlAttribute("Degree")]
        public short XmlDegree
        {
            get { return _degree; }
            set { _degree = value; }
        }

        [XmlIgnore]
        public short Degree
        {
            get
            {
                return _degree;
            }
            set
            {
                // Example: if the range were -90 to 90, writing 120 would store 90.
                short max = IsAngleUnitDegree ? ServoSpec.MaxAngleDeg(this.ServoType) : ServoSpec.MaxAngleUi(this.ServoType);
                short min = IsAngleUnitDegree ? ServoSpec.MinAngleDeg(this.ServoType) : ServoSpec.MinAngleUi(this.ServoType);

                if (value < min)
                {
                    _degree = min;
                }
                else if (value > max)
                {
                    _degree = max;
                }
                else
                {
                    _degree = value;
                }
            }
        }

        /// <summary>
        /// 舵机的真实角度值
        /// </summary>
        [XmlIgnore]
        [PacketField(2)]
        public short ServoRealDegree
        {
            get
            {
                // In degree mode, Degree 90 with AdjustDegree 5 gives 85. In UI mode the angle is
                // first converted with UiToAdc, and the offset is subtracted from that result.
                int realDegree = (IsAngleUnitDegree ? Degree : ServoSpec.UiToAdc(Degree, ServoType)) - AdjustDegree;
                return (short)realDegree;
            }
            set
            {
                if (!IsAngleUnitDegree)
                {
                    value = (short)ServoSpec.AdcToUi(value, ServoType);
                }
                // In degree mode this undoes the getter: 85 with AdjustDegree 5 stores 90, clamped
                // like any other write.
                Degree = (short)(value + AdjustDegree);
            }
        }

        [XmlIgnore]
        public short AdjustDegree { get; set; }


        [XmlIgnore]
        public int ListViewUsedDegree
        {
            get
            {
                return Degree;
            }

            set
            {
                // The int is cast to short before the clamp, so values outside the short range
                // wrap first; for example, 70000 becomes 4464.
                Degree = (short)value;
            }
        }
        /// <summary>
        /// 判断舵机对应的角度是否为度数
        /// </summary>
        private bool _isAngleUnitDegree = true;

        [XmlIgnore]
        public ServoType ServoType { get; set; }

        [XmlIgnore]
        public bool IsAngleUnitDegree
        {
            get
            {
                return _isAngleUnitDegree;
            }
            set
            {
                bool oldValue = _isAngleUnitDegree;
                // The new unit is stored before Degree is written, so the clamp below uses the new
                // unit's range.
                _isAngleUnitDegree = value;
                if (oldValue != _isAngleUnitDegree)
                {
                    short newValue = _isAngleUnitDegree ? ServoSpec.UiToDeg(Degree, ServoType) : ServoSpec.DegToUi(Degree, ServoType);
                    if (oldValue) //如果从度数转换成单位数，由于误差的存在，需要对数值进行修正。
                    {
                        // Snaps a converted value that is one off a multiple of ten onto that
                        // multiple: 451 and 449 become 450, and -451 and -449 become -450. The
                        // negative cases exist because the C# remainder takes the sign of the
                        // dividend.
                        if (newValue % 10 == 1)
                        {
                            newValue--;
                        }
                        else if (newValue % 10 == -1)
                        {
                            newValue++;
                        }
                        else
                        {
                            if (newValue % 10 == 9)
                            {
                                newValue++;
                            }
                            else if (newValue % 10 == -9)
                            {
                                newValue--;
                            }
                        }
                    }
                    Degree = newValue;
                }
            }
        }


        public ServoDegree()
        {
            Degree = 0;
        }

        /// <summary>
        /// This assigns the field rather than the property, so no unit conversion runs. The clamp
        /// in Degree then uses ServoType as it stands, which is its default value here.
        /// </summary>
        public ServoDegree(byte id, short degree, bool isAngleUnitDegree = true)
            : base(id)
        {
            this._isAngleUnitDegree = isAngleUnitDegree;
            this.Degree = degree;
        }

        public ServoDegree(int stream, int order, short degree, bool isAngleUnitDegree)
            : base(stream, order)
        {
            this._isAngleUnitDegree = isAngleUnitDegree;
            Degree = degree;
        }
        /// <summary>
        /// Example: ID 0x12 with Degree -1 gives 0x0012FFFF. The ushort cast limits a negative
        /// degree to 16 bits, so it cannot spill into the ID bits.
        /// </summary>
        public override int GetHashCode()
        {
            // The ID and the whole degree side by side, so positions that differ in any degree
            // (ServoPosition sums these) do not pass for the same position.
            return (ID << 16) | (ushort)Degree;
        }
    }
}
