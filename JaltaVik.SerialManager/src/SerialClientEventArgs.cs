using BrightJade.Serial;

namespace JaltaVik.SerialManager
{
    public class SerialClientEventArgs : SerialPortEventArgs
    {
        /// <summary>
        /// 所属客户端的ID
        /// </summary>
        public string ClientID { get; protected set; }

        /// <summary>
        /// 构造串口数据到达的事件参数
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="portName"></param>
        /// <param name="data"></param>
        public SerialClientEventArgs(string clientID, string portName, byte[] data)
            : base(portName, data, 115200)
        {
            this.ClientID = clientID;
        }
    }
}
