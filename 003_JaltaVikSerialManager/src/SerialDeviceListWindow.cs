using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Management;
using JaltaVik.SerialManager.Resources;
namespace JaltaVik.SerialManager
{
    public class SerialPortEventArgs : EventArgs
    {
        public string PortName { get; protected set; }
        public byte[] Data { get; protected set; }
        public int Baud { get; protected set; }

        public bool SuppressClientAutoStart { get; set; }
        public SerialPortEventArgs(string portName, int baud)
        {
            this.PortName = portName;
            this.Baud = baud;

        }
        /// <summary>
        /// Without an explicit baud, events carry 115200; the pipe receive path depends on this.
        /// </summary>
        public SerialPortEventArgs(string portName, byte[] data = null, int baud = 115200)
        {
            this.PortName = portName;
            this.Data = data;
            this.Baud = baud;
        }
    }

    class SerialDeviceItem
    {
        public string PortName { get; set; }
        public string PNPDeviceID { get; set; }
        public string Caption { get; set; }
        public string Status { get; set; }
        public bool IsOpen { get; set; }
        public IList<int> AvailableBaudList { get; set; }
        public int CurrentBaud { get; set; }
        public string ActionText
        {
            get
            {
                // The action column always shows the same fixed text, whatever the device's state.
                return "View";
            }
        }
    }
}
