/*
 * Byte codes 0x01 to 0x08, one per basic reading, in the same sequence as the fields of BasicData.
 */
namespace JaltaVik.Servo.Protocol
{
    public class DataConst
    {
        public const byte Voltage = 0x01;

        public const byte Current = 0x02;

        public const byte Power = 0x03;

        public const byte Temperature = 0x04;

        public const byte Status = 0x05;

        public const byte Model = 0x06;

        public const byte Version = 0x07;

        public const byte SerialNumber = 0x08;
    }
}
