// Stands in for the maker's library BrightJade (not available): BrightJade.Serial.ISerialPortManager.
using System;

namespace BrightJade.Serial
{
    /// <summary>
    /// One serial port that is opened with CurrentSerialSettings and reports what it receives.
    /// </summary>
    public interface ISerialPortManager : IDisposable
    {
        SerialSettings CurrentSerialSettings { get; set; }

        bool IsOpen { get; }

        string PortName { get; }

        /// <summary>Raised with the manager as sender, on any thread.</summary>
        event EventHandler<SerialDataEventArgs> DataReceived;

        event EventHandler<SerialErrorEventArgs> ErrorOccured;

        /// <summary>Opens the port; false when it could not be opened.</summary>
        bool StartListening();

        bool StopListening();

        /// <summary>Throws when the bytes cannot be written.</summary>
        void Write(byte[] buffer, int offset, int count);
    }
}
