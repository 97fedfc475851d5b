/*
 * Plain data holder pairing a one-byte Method with 16-bit Speed and Value.
 */
namespace JaltaVik.ServoPanel
{
    internal class WheelModeCommand
    {
        public byte Method;
        public ushort Speed;
        public ushort Value;
    }
}
