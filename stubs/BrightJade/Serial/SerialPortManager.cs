// Stands in for the maker's library BrightJade (not available): BrightJade.Serial.SerialPortManager.
using System;
using System.IO.Ports;
using System.Threading;

namespace BrightJade.Serial
{
    /// <summary>
    /// A real serial port over System.IO.Ports. A reader thread raises DataReceived, because
    /// SerialPort.DataReceived is not raised under Mono.
    /// </summary>
    public class SerialPortManager : ISerialPortManager
    {
        private SerialPort _port;
        private Thread _reader;
        private volatile bool _stopping;

        public SerialSettings CurrentSerialSettings { get; set; } = new SerialSettings();

        public bool IsOpen
        {
            get { return _port != null && _port.IsOpen; }
        }

        public string PortName
        {
            get { return CurrentSerialSettings.PortName; }
        }

        public event EventHandler<SerialDataEventArgs> DataReceived;

        public event EventHandler<SerialErrorEventArgs> ErrorOccured;

        public bool StartListening()
        {
            if (IsOpen)
            {
                return true;
            }
            SerialSettings settings = CurrentSerialSettings;
            SerialPort port = null;
            try
            {
                port = new SerialPort(settings.PortName, settings.BaudRate, settings.Parity, settings.DataBits, settings.StopBits);
                port.ReadTimeout = 200;
                port.Open();
            }
            catch (Exception)
            {
                if (port != null)
                {
                    port.Dispose();
                }
                return false;
            }
            _port = port;
            _stopping = false;
            _reader = new Thread(() => ReadLoop(port)) { IsBackground = true, Name = "SerialPortManager " + settings.PortName };
            _reader.Start();
            return true;
        }

        public bool StopListening()
        {
            SerialPort port = _port;
            if (port == null)
            {
                return true;
            }
            _stopping = true;
            _port = null;
            bool closed = true;
            try
            {
                port.Close();
            }
            catch (Exception)
            {
                closed = false;
            }
            // A handler of DataReceived may stop the port on the reader thread itself.
            if (_reader != null && _reader != Thread.CurrentThread)
            {
                _reader.Join(1000);
            }
            _reader = null;
            return closed;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            SerialPort port = _port;
            if (port == null)
            {
                throw new InvalidOperationException("The port " + PortName + " is not open.");
            }
            port.Write(buffer, offset, count);
        }

        public void Dispose()
        {
            StopListening();
        }

        private void ReadLoop(SerialPort port)
        {
            byte[] buffer = new byte[4096];
            while (!_stopping)
            {
                int count;
                try
                {
                    count = port.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    if (!_stopping)
                    {
                        OnErrorOccured(new SerialErrorEventArgs(PortName, ex));
                    }
                    return;
                }
                if (count > 0)
                {
                    byte[] data = new byte[count];
                    Buffer.BlockCopy(buffer, 0, data, 0, count);
                    OnDataReceived(new SerialDataEventArgs(data));
                }
            }
        }

        protected virtual void OnDataReceived(SerialDataEventArgs e)
        {
            DataReceived?.Invoke(this, e);
        }

        protected virtual void OnErrorOccured(SerialErrorEventArgs e)
        {
            ErrorOccured?.Invoke(this, e);
        }
    }
}
