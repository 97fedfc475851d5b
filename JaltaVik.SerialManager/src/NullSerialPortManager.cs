/*
 * A loopback port manager that holds no real port. Opening and closing only flip IsOpen. Write
 * re-publishes the written bytes as received data for a partner port, found by swapping a trailing
 * 0 and 1 in the port name. The bytes go out as a "SerialEvent.Rx" command through the plugin
 * EventManager, not through this class's DataReceived event. Any exception inside Write is
 * reported through ErrorOccured.
 */
using BrightJade.Serial;
using PluginCore;
using PluginCore.Managers;
using System;

namespace JaltaVik.SerialManager
{
    /// <summary>
    /// 零串口管理器
    /// 将写入的数据作为接收数据派发给配对的端口
    /// </summary>
    public class NullSerialPortManager : ISerialPortManager
    {
        private SerialSettings _currentSerialSettings = new SerialSettings();
        public SerialSettings CurrentSerialSettings
        {
            get
            {
                return _currentSerialSettings;
            }
            set
            {
                _currentSerialSettings = value;
            }
        }

        public bool IsOpen
        {
            get;
            private set;
        }

        public string PortName
        {
            get
            {
                return _currentSerialSettings.PortName;
            }
        }

        public event EventHandler<SerialDataEventArgs> DataReceived;

        public event EventHandler<SerialErrorEventArgs> ErrorOccured;

        public NullSerialPortManager()
        {
        }

        public NullSerialPortManager(string portName)
        {
            _currentSerialSettings.PortName = portName;
        }

        public void Dispose()
        {
        }

        public bool StartListening()
        {
            IsOpen = true;
            return true;
        }

        public bool StopListening()
        {
            IsOpen = false;
            return true;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            try
            {
                // Drops the last character and then appends its partner: "COM10" becomes "COM11"
                // and "COM11" becomes "COM10"; any other last character leaves the name one
                // character short. An empty or null PortName throws here and is reported through
                // ErrorOccured.
                var portName = PortName.Substring(0, PortName.Length - 1);
                if (PortName.EndsWith("0"))
                {
                    portName += "1";
                }
                else if (PortName.EndsWith("1"))
                {
                    portName += "0";
                }
                
                // Lengths only match when a 0 or 1 was swapped, so writes from ports with other
                // names are silently dropped.
                if (portName.Length == PortName.Length)
                {                    
                    byte[] data = null;
                    // When offset is zero and count covers the whole buffer, the buffer is passed on as is.
                    if (offset == 0 && count == buffer.Length)
                    {
                        data = buffer;
                    }
                    else
                    {
                        // A partial range is copied; an offset and count outside the buffer make
                        // BlockCopy throw, which is reported through ErrorOccured.
                        data = new byte[count];
                        Buffer.BlockCopy(buffer, offset, data, 0, count);
                    }

                    // The baud passed along is always 115200, whatever the current settings hold.
                    DispatchCommand("SerialEvent.Rx", new SerialPortEventArgs(portName, data, 115200));
                }
            }
            catch (Exception e)
            {
                OnErrorOccured(new SerialErrorEventArgs(PortName, e));
            }
        }

        protected virtual void OnDataReceived(object sender, SerialDataEventArgs e)
        {
            DataReceived?.Invoke(sender, e);
        }

        protected virtual void OnErrorOccured(SerialErrorEventArgs e)
        {
            ErrorOccured?.Invoke(this, e);
        }

        private void DispatchCommand(string action, object data)
        {
            DataEvent de = new DataEvent(EventType.Command, action, data);
            EventManager.DispatchEvent(this, de);
        }
    }
}
