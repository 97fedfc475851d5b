/*
 * Byte values for switching the control board's power off (0) or on (1).
 */
namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 控制板电源开关
    /// </summary>
    public enum PowerSwitch : byte
    {
        Off = 0,
        On = 1,
    }
}
