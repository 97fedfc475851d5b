/*
 * Defines the project data that is saved as XML. A ServoProject holds servos, positions, actions,
 * macros and joystick tables, and the same types supply packet fields or payloads for the serial
 * requests. Actions and macros share the ICommand members, so a caller can read timing and labels
 * from either. An action lasts as long as its longest step, while a macro lasts for the sum of its
 * commands. Keyed types expose their ModelKey to XML through an int XmlID attribute.
 */
using BrightJade;
using BrightJade.Serial;
using BrightJade.Xml;
using JaltaVik.Robot.Protocol;
using JaltaVik.Robot.Protocol.New;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;
using System.Xml.Serialization;

namespace JaltaVik.Robot
{
    /// <summary>
    /// Adds X and Y to ServoHeader as XML attributes; both read -1 until they are assigned.
    /// </summary>
    [PacketSerializable(false)]
    public class ServoLocation : ServoHeader
    {
        [XmlAttribute]
        public int X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        [XmlAttribute]
        public int Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        #region Private
        private int _x = -1;
        private int _y = -1;
        #endregion
    }

    /// <summary>
    /// Commands is not serialized. XML reads and writes XmlCommands, a separate CommandWrapper
    /// array, and nothing in this class copies between the two.
    /// </summary>
    [XmlRoot("Macro")]
    public class ServoMacro : IModelKey<ModelKey>, ICommand
    {
        [XmlIgnore]
        public static string DescriptionFormat = "{0} command(s).";

        [XmlIgnore]
        public ModelKey ID { get; set; }

        /// <summary>
        /// Reads and writes through ID, so ID must exist first. The constructor creates it, which
        /// lets an XML reader assign the attribute after construction.
        /// </summary>
        [XmlAttribute("ID")]
        public int XmlID
        {
            get { return this.ID.Key; }
            set { this.ID.Key = value; }
        }

        [XmlAttribute]
        public string Caption { get; set; }

        [XmlAttribute]
        public byte Reserved { get; set; }

        [XmlIgnore]
        public bool IsReserved
        {
            // Any nonzero Reserved byte reads as true; setting the property stores 1 or 0.
            get { return this.Reserved == 0 ? false : true; }
            set { this.Reserved = (byte)(value ? 1 : 0); }
        }

        [XmlIgnore]
        public ICommand[] Commands { get; set; }

        [XmlArray("Commands")]
        [XmlArrayItem("Command", typeof(CommandWrapper))]
        public CommandWrapper[] XmlCommands { get; set; }

        [XmlIgnore]
        public int Count
        {
            get { return this.Commands == null ? 0 : this.Commands.Length; }
        }

        [XmlIgnore]
        public ServoCommandType CommandType
        {
            get { return ServoCommandType.Macro; }
        }

        [XmlIgnore]
        public int ProcessInterval
        {
            // A macro runs its commands one after another, so its duration is the sum of theirs,
            // e.g. 500 + 1200 = 1700 ms; null gives 0. A macro that calls itself (directly or
            // through its sub-macros) adds nothing the second time, so the sum ends.
            get
            {
                if (this.Commands == null || _isSumming) return 0;
                int result = 0;
                _isSumming = true;
                try
                {
                    foreach (ICommand command in Commands)
                    {
                        result += command.ProcessInterval;
                    }
                }
                finally
                {
                    _isSumming = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Set while ProcessInterval sums the commands.
        /// </summary>
        private bool _isSumming;

        [XmlIgnore]
        public int ProcessRatio
        {
            get { return 100; }
        }

        [XmlIgnore]
        public string Description
        {
            // Null Commands gives "0 command(s)." because Count treats null as empty.
            get { return string.Format(ServoMacro.DescriptionFormat, this.Count); }
        }

        public ServoMacro()
        {
            this.ID = new ModelKey();
        }
    }

    /// <summary>
    /// Packet layout for one servo's settings: the id byte, then the caption in a size-16 field,
    /// then the adjusted degree, in field order.
    /// </summary>
    [PacketSerializable(false)]
    public class ServoParameter
    {
        [PacketField(Order = 1)]
        public byte ServoID;

        [PacketField(Order = 2, Size = 16)]
        public string ServoCaption = string.Empty;

        [PacketField(Order = 3)]
        public short AdjustedDegree;
    }

    [PacketSerializable(false)]
    [XmlRoot("Position")]
    public class ServoPosition : IModelKey<int>
    {
        [XmlAttribute]
        public string Caption { get; set; }
        /// <summary>
        /// Degrees must be set: the parameterless constructor leaves it null, and Count reads its
        /// Length.
        /// </summary>
        [XmlIgnore]
        public int Count { get { return Degrees.Length; } }

        [XmlArrayItem("Degree", typeof(ServoDegree))]
        public ServoDegree[] Degrees { get; set; }

        /// <summary>
        /// Not stored. It is the sum of the degrees' hash codes, so it changes whenever the degrees
        /// change, ignores their order, and is 0 when Degrees is null.
        /// </summary>
        [XmlIgnore]
        public int ID
        {
            get { return GetHashCode(); }
        }

        [XmlAttribute]
        public int GlobalInterval
        {
            get
            {
                return _globalInterval;
            }
            set
            {
                // Same clamp as ServoStep.Interval: 0..100000 in steps of ten, with a default of
                // 1000.
                if (value < 0)
                    _globalInterval = 0;
                else if (value > 100000)
                    _globalInterval = 100000;
                else
                    _globalInterval = (value / 10) * 10;
            }
        }

        #region Private
        private int _globalInterval = 1000;
        #endregion

        public ServoPosition()
        {
            this.Caption = "";
        }

        public ServoPosition(ServoDegree[] degrees, string caption = "")
        {
            this.Caption = caption;
            this.Degrees = degrees;
        }

        public override int GetHashCode()
        {
            int result = 0;
            if (Degrees != null)
            {
                for (int i = 0; i < Degrees.Length; i++)
                {
                    result += Degrees[i].GetHashCode();
                }
            }
            return result;
        }
    }

    [XmlRoot("Project")]
    public class ServoProject : XmlFile
    {
        [XmlAttribute]
        public int ID { get; set; }

        [XmlAttribute]
        public int Version { get; set; }

        [XmlAttribute]
        public bool LockScreen { get; set; }

        [XmlAttribute]
        public bool IsAngleUnitDegree { get; set; }

        [XmlArrayItem("Servo", typeof(Servo))]
        public Servo[] Servos { get; set; }

        [XmlArrayItem("Position", typeof(ServoPosition))]
        public ServoPosition[] Positions { get; set; }

        [XmlArrayItem("Action", typeof(ServoAction))]
        public ServoAction[] Actions { get; set; }

        /// <summary>
        /// The element name is Marco as written; renaming it changes the XML format that existing
        /// files use.
        /// </summary>
        [XmlArrayItem("Marco", typeof(ServoMacro))]
        public ServoMacro[] Marcos { get; set; }

        [XmlArrayItem("JoystickTable", typeof(JoystickTable))]
        public JoystickTable[] JoystickTables { get; set; }

        public ServoProject()
        {
            this.Version = 1;
            this.IsAngleUnitDegree = true;
            // Loops until RandomMaker gives a nonzero ID, so a new project never starts with ID 0.
            // A value assigned later replaces it.
            while (this.ID == 0)
            {
                this.ID = RandomMaker.Next();
            }
        }
    }

    [PacketSerializable(false)]
    [XmlRoot("Action")]
    public class ServoAction : IModelKey<ModelKey>, ICommand
    {
        [XmlIgnore]
        public static string DescriptionFormat = "{0} servo(s).";

        [XmlIgnore]
        public ModelKey ID { get; set; }

        [XmlAttribute("ID")]
        public int XmlID
        {
            get { return this.ID.Key; }
            set { this.ID.Key = value; }
        }

        [XmlAttribute]
        public string Caption { get; set; }

        [XmlArrayItem("Step", typeof(ServoStep))]
        public ServoStep[] Steps { get; set; }

        [XmlIgnore]
        public int Count
        {
            get { return this.Steps == null ? 0 : this.Steps.Length; }
        }

        [XmlIgnore]
        public ServoCommandType CommandType
        {
            get { return ServoCommandType.Action; }
        }

        [XmlIgnore]
        public string Description
        {
            get { return string.Format(ServoAction.DescriptionFormat, this.Count); }
        }

        /// <summary>
        /// The longest step interval, not a sum. For example, steps of 300 and 800 give 800, and no
        /// steps gives 0.
        /// </summary>
        [XmlIgnore]
        public int ProcessInterval
        {
            get
            {
                int result = 0;
                if (this.Steps != null)
                {
                    foreach (ServoStep step in this.Steps)
                    {
                        if (step.Interval > result)
                        {
                            result = step.Interval;
                        }
                    }
                }
                return result;
            }
        }

        [XmlIgnore]
        public int ProcessRatio
        {
            get { return 100; }
        }

        private Dictionary<byte, Servo> _servoMap = new Dictionary<byte, Servo>();

        public ServoAction()
        {
            this.ID = new ModelKey();
            this.Caption = string.Empty;
        }

        /// <summary>
        /// Steps must be set. New ServoStep objects copy Stream, Order, Degree, Interval and the
        /// unit flag; other step data such as AdjustDegree is not copied. With isTheSameKey false,
        /// the clone keeps the fresh ModelKey from its constructor.
        /// </summary>
        public ServoAction Clone(string newCaption = null, bool isTheSameKey = true)
        {
            ServoAction clone = new ServoAction();
            if (isTheSameKey)
            {
                clone.ID = new ModelKey(this.ID.Key, this.ID.Order);
            }
            clone.Caption = newCaption == null ? this.Caption : newCaption;
            List<ServoStep> stepList = new List<ServoStep>();
            foreach (ServoStep step in this.Steps)
            {
                stepList.Add(new ServoStep(step.Stream, step.Order, step.Degree, step.Interval, step.IsAngleUnitDegree));
            }
            clone.Steps = stepList.ToArray();
            return clone;
        }

        /// <summary>
        /// Emits the old-protocol packet as a C array declaration with 0x-prefixed hex bytes,
        /// e.g. "byte action3[N] = { 0x6, 0x2, ... };".
        /// </summary>
        public string ToCppArrayString(string arrayName = "")
        {
            StringBuilder result = new StringBuilder();
            Mode06Request request = new Mode06Request(this.Steps);
            byte[] bytes = PacketConverterEx.GetBytes(request);
            string name = arrayName == "" ? string.Format("action{0}", this.XmlID) : arrayName;
            result.Append(string.Format("byte {0}[{1}] = ", name, bytes.Length));
            result.Append("{ ");
            bytes.AppendCheckSum();
            for (int i = 0; i < bytes.Length; i++)
            {
                // The "X" format gives uppercase hex without padding, so 6 prints as 0x6 and 171
                // as 0xAB.
                result.Append("0x" + bytes[i].ToString("X"));
                result.Append(i == bytes.Length - 1 ? " };" : ", ");
            }
            return result.ToString();
        }
    }
}
