/*
 * Plain data holder pairing a one-byte Method with a 16-bit Power.
 */
namespace JaltaVik.ServoPanel
{
    internal class StopCommand
    {
        public byte Method;
        public ushort Power;
    }
}
