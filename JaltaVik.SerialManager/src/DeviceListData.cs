namespace JaltaVik.SerialManager
{
    public class DeviceListData
    {
        /// <summary>
        /// 端口名
        /// </summary>
        public string PortName { get; protected set; }

        /// <summary>
        /// 设备列表
        /// </summary>
        public string[] DeviceList { get; protected set; }

        /// <summary>
        /// ID of the client that requested the list; null for a broadcast
        /// </summary>
        public string ClientID { get; set; }

        /// <summary>
        /// The array is stored by reference, so later changes to it show through DeviceList.
        /// </summary>
        public DeviceListData(string portName, string[] deviceList)
        {
            PortName = portName;
            DeviceList = deviceList;
        }
    }
}
