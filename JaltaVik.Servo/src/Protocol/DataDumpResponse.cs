/*
 * Data dump reply: the servo ID, electrical readings, the raw temperature ADC value, two status
 * bytes and a PWM maximum. Unlike BasicData, it has no converted temperature property, so readers
 * get only the ADC value.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 查询回复
    /// </summary>
    [PacketSerializable(false)]
    public class DataDumpResponse : ResponseHeader
    {
        [PacketField]
        public byte ID;

        [PacketField]
        public ushort Voltage;

        [PacketField]
        public ushort Current;

        [PacketField]
        public ushort Power;

        [PacketField]
        public ushort TemperatureAdc;

        // 舵机状态
        [PacketField]
        public byte ServoStatus;

        // 保护状态
        [PacketField]
        public byte ProtectionStatus;

        // PWM最大值
        [PacketField]
        public ushort PwmMaxValue;

        public DataDumpResponse(): base((byte)PacketFlagRx.DataDump) { }
    }
}
