/*
 * Pairs a port name with a text dump for that port.
 */
namespace JaltaVik.SerialManager
{
    public class ProtocolDump
    {
        public string PortName { get; set; }

        public string Dump { get; set; }
    }
}
