/*
 * Passes only device items whose port name starts with "COM", compared in upper case.
 */
using BrightIdeasSoftware;

namespace JaltaVik.SerialManager
{
    /// <summary>
    /// 串口设备列表刷新过滤器
    /// </summary>
    internal class SerialDeviceFilter : IModelFilter
    {
        public bool Filter(object modelObject)
        {
            return (modelObject as SerialDeviceItem).PortName.ToUpper().StartsWith("COM");
        }
    }
}
