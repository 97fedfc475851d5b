using BrightJade;
using System.Xml.Serialization;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 用户参数 (registers 0x21 to 0x35 of UartAddressMap, in that order), read and written as one
    /// block by ReadBatchData and WriteBatchData: 31 bytes. The defaults lie inside the ranges the
    /// servo panel offers.
    /// </summary>
    [PacketSerializable(false)]
    public class UserData
    {
        /// <summary>0x21 控制位响应控制</summary>
        [PacketField(0)]
        public byte IsResponse = 1;
        /// <summary>0x22 舵机ID</summary>
        [PacketField(0)]
        public byte ID;
        /// <summary>0x23 预留</summary>
        [XmlIgnore]
        [PacketField(0)]
        public byte Reserved;
        /// <summary>0x24 波特率序号 (1-8: 9600 ... 1000000)</summary>
        [PacketField(0)]
        public byte BaudIndex = 5;
        /// <summary>0x25 堵转保护使能</summary>
        [PacketField(0)]
        public byte StallProtect = 1;
        /// <summary>0x26 堵转功率限制</summary>
        [PacketField(0)]
        public ushort StallPowerLimit = 4000;
        /// <summary>0x27 低压阈值 (mV)</summary>
        [PacketField(0)]
        public ushort OverVoltageLowLevel = 4500;
        /// <summary>0x28 高压阈值 (mV)</summary>
        [PacketField(0)]
        public ushort OverVoltageHighLevel = 14000;
        /// <summary>0x29 温度阈值 (ADC value, see TemperatureConverter)</summary>
        [PacketField(0)]
        public ushort OverTemperatureTriggerLevel = (ushort)TemperatureConverter.DegreeToAdc(80);
        /// <summary>0x2A 功率限幅</summary>
        [PacketField(0)]
        public ushort OverPowerTriggerLevel = 12000;
        /// <summary>0x2B 电流限幅</summary>
        [PacketField(0)]
        public ushort OverCurrentTriggerLevel = 1500;
        /// <summary>0x2C 加速度</summary>
        [PacketField(0)]
        public byte Acceleration;
        /// <summary>0x2D 功率中断回滞阈值</summary>
        [PacketField(0)]
        public byte PowerProtectDelayRatio;
        /// <summary>0x2E 上电锁位</summary>
        [PacketField(0)]
        public byte PowerLockSwitch;
        /// <summary>0x2F 滚轮阻尼使能</summary>
        [PacketField(0)]
        public byte WheelModeBrakeSwitch;
        /// <summary>0x30 角度限位开关</summary>
        [PacketField(0)]
        public byte AngleLimitSwitch;
        /// <summary>0x31 上电软启</summary>
        [PacketField(0)]
        public byte SoftStartSwitch;
        /// <summary>0x32 上电软启时间 (ms)</summary>
        [PacketField(0)]
        public ushort SoftStartTime = 3000;
        /// <summary>0x33 角度上限 (0.1°)</summary>
        [PacketField(0)]
        public short AngleUpperLimit = 1800;
        /// <summary>0x34 角度下限 (0.1°)</summary>
        [PacketField(0)]
        public short AngleLowerLimit = -1800;
        /// <summary>0x35 中位偏置</summary>
        [PacketField(0)]
        public short CenterPointOffset;
    }
}
