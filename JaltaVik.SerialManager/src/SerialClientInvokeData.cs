using System.Collections.Generic;

namespace JaltaVik.SerialManager
{
    /// <summary>
    /// 串口客户端调用的数据
    /// </summary>
    public class SerialClientInvokeData
    {
        /// <summary>
        /// Client ID.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 串口名
        /// </summary>
        public string PortName { get; set; }

        /// <summary>
        /// 即插即用设备ID
        /// </summary>
        public string PNPDeviceID { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// 端口是否开启
        /// </summary>
        public bool IsPortOpen { get; set; }

        /// <summary>
        /// 当前波特率
        /// </summary>
        public int CurrentBaud { get; set; }

        /// <summary>
        /// 可用波特率
        /// </summary>
        public IList<int> AvailableBaudList { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="portName"></param>
        /// <param name="pnpDeviceID"></param>
        /// <param name="caption"></param>
        /// <param name="isPortOpen"></param>
        /// <param name="currentBaud"></param>
        /// <param name="availableBaudList"></param>
        public SerialClientInvokeData(string id, string portName, string pnpDeviceID, string caption, bool isPortOpen, int currentBaud, IList<int> availableBaudList)
        {
            ID = id;
            PortName = portName;
            PNPDeviceID = pnpDeviceID;
            Caption = caption;
            IsPortOpen = isPortOpen;
            CurrentBaud = currentBaud;
            AvailableBaudList = availableBaudList;
        }

        /// <summary>
        /// Parameterless constructor leaves every property at its default.
        /// </summary>
        public SerialClientInvokeData()
        {

        }
    }
}
