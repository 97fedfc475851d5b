/*
 * Counts open clients per port name and overall, in static process-wide state.
 * SerialClientManager<TClient> updates these counts as it adds and removes client documents.
 */
using System.Collections.Generic;

namespace JaltaVik.SerialManager
{
    internal static class SerialClientManager
    {
        /// <summary>
        /// Key为端口名，Value为打开的组件数量
        /// </summary>
        private static Dictionary<string, int> _clientCountMap = new Dictionary<string, int>();

        /// <summary>
        /// 打开的组件总数
        /// </summary>
        public static int OpenClientCount { get; private set; }

        /// <summary>
        /// 打开一个客户端
        /// </summary>
        /// <param name="portName"></param>
        public static void OpenClient(string portName)
        {
            // A new port starts at 0 before the increment, so two OpenClient("COM3") calls give
            // COM3 a count of 2 and add 2 to the total.
            if (!_clientCountMap.ContainsKey(portName))
            {
                _clientCountMap.Add(portName, 0);
            }
            _clientCountMap[portName]++;
            OpenClientCount++;
        }

        /// <summary>
        /// 关闭一个客户端
        /// </summary>
        /// <param name="portName"></param>
        public static void CloseClient(string portName)
        {
            if (!_clientCountMap.ContainsKey(portName))
            {
                _clientCountMap.Add(portName, 0);
            }
            // Counts never drop below zero; closing a port with no open clients only leaves a 0
            // entry behind and the total unchanged.
            if (_clientCountMap[portName] > 0)
            {
                _clientCountMap[portName]--;
                OpenClientCount--;
            }
        }

        /// <summary>
        /// 获取打开的客户端数量
        /// <para>
        /// 如果指定端口的客户端未打开，则返回0
        /// </para>
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        public static int GetOpenClientCount(string portName)
        {
            // Unknown ports read as 0 without adding an entry.
            if (!_clientCountMap.ContainsKey(portName))
            {
                return 0;
            }

            return _clientCountMap[portName];
        }
    }
}
