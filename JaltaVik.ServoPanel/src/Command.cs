/*
 * Plain field-only holders for wheel-mode and stop command parameters, with no validation or
 * behavior attached.
 */
namespace JaltaVik.ServoPanel
{
    internal class WheelModeCommand
    {
        public byte Method;
        public ushort Speed;
        public ushort Value;
    }

    internal class StopCommand
    {
        public byte Method;
        public ushort Power;
    }
}
