/*
 * Holds the basic readings of one servo. Temperature is not stored; it is converted from
 * TemperatureAdc on every read and cast to ushort.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    [PacketSerializable(false)]
    public class BasicData
    {
        public ushort Voltage;

        public ushort Current;

        public ushort Power;

        public ushort TemperatureAdc;

        public ushort Temperature
        {
            get
            {
                return (ushort)TemperatureConverter.AdcToDegree(TemperatureAdc);
            }
        }

        public byte Status;

        public ushort Model;

        public ushort Version;

        public uint SerialNumber;
    }
}
