// Stands in for the maker's library BrightJade (not in the repo): the event data of its serial
// port layer (the rest of BrightJade.Serial is in the Serial folder).
using System;

namespace BrightJade.Serial
{
    /// <summary>Bytes received from or sent to a port.</summary>
    public class SerialDataEventArgs : EventArgs
    {
        public SerialDataEventArgs(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }

    /// <summary>An error on a port.</summary>
    public class SerialErrorEventArgs : EventArgs
    {
        public SerialErrorEventArgs(string portName, Exception exception)
        {
            PortName = portName;
            Exception = exception;
        }

        public string PortName { get; private set; }

        public Exception Exception { get; private set; }
    }
}
