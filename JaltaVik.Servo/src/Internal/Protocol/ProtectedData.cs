/*
 * Block of protected servo parameters that is both packed into protected batch frames and saved to
 * XML inside a parameter project. Fields marked XmlIgnore still travel in the packet but are left
 * out of XML. Fields without XmlElement appear in XML under their own names. The initializers give
 * a new instance its defaults, such as Kp 800 and FullDeg 3600.
 */
using BrightJade;
using JaltaVik.Servo.Protocol;
using System.Xml.Serialization;

namespace JaltaVik.Servo.Internal.Protocol
{
    /// <summary>
    /// XmlRoot sets the element name only when this class is serialized on its own; as a property
    /// of ServoParameterProject, it takes that property's name.
    /// </summary>
    [XmlRoot("PrivateParameters")]
    [PacketSerializable(false)]
    public class ProtectedData
    {
        [XmlElement("Bias")]
        [PacketField(0)]
        public ushort PwmBias;

        [XmlElement("HoldBias")]
        [PacketField(0)]
        public ushort HoldPwmBias;

        /// <summary>
        /// 预留
        /// </summary>
        [XmlIgnore]
        [PacketField(0)]
        public ushort Reserved;

        [XmlElement("Direction")]
        [PacketField(0)]
        public byte NegativeDirectionMap;

        [XmlIgnore]
        [PacketField(0)]
        public byte MotorDirMap;

        [PacketField(0)]
        public ushort Kp = 800;

        [PacketField(0)]
        public ushort Kd = 7000;

        [PacketField(0)]
        public ushort Ki = 1;

        [PacketField(0)]
        public ushort HoldKp = 800;

        [PacketField(0)]
        public ushort HoldKd = 7000;

        [XmlIgnore]
        [PacketField(0)]
        public ushort FullDeg = 3600;

        [XmlIgnore]
        [PacketField(0)]
        public ushort PwmLimit = 2980;

        [XmlIgnore]
        [PacketField(0)]
        public byte PwmFreq = 5;

        [PacketField(0)]
        public byte DeadBand = 1;

        [XmlIgnore]
        [PacketField(0)]
        public byte VersionInfo = 1;
    }
}
