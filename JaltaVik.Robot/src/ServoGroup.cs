/*
 * Bundles a port name, the servos on it and an optional byte list (null when omitted). All three
 * are fixed at construction, and the setters are protected.
 */
namespace JaltaVik.Robot
{
    public class ServoGroup
    {
        public string PortName { get; protected set; }
        public Servo[] Servos { get; protected set; }
        public byte[] SelectedList { get; protected set; }

        public ServoGroup(string portName, Servo[] servos, byte[] selectedList = null)
        {
            this.PortName = portName;
            this.Servos = servos;
            this.SelectedList = selectedList;
        }
    }
}
