// Stands in for the maker's library BrightJade (not available): BrightJade.Serial.SerialSettings.
using System.Collections.Generic;
using System.IO.Ports;

namespace BrightJade.Serial
{
    /// <summary>
    /// The settings a serial port is opened with.
    /// </summary>
    public class SerialSettings
    {
        private static readonly int[] StandardBaudRates =
        {
            1200, 2400, 4800, 9600, 14400, 19200, 38400, 57600, 115200,
            230400, 250000, 460800, 500000, 921600, 1000000
        };

        public string PortName { get; set; }

        public int BaudRate { get; set; } = 115200;

        public Parity Parity { get; set; } = Parity.None;

        public int DataBits { get; set; } = 8;

        public StopBits StopBits { get; set; } = StopBits.One;

        /// <summary>The baud rates offered for the port.</summary>
        public IList<int> BaudRateCollection { get; } = new List<int>(StandardBaudRates).AsReadOnly();
    }
}
