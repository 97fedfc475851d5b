/*
 * Collects request packets of one type and presents them as one sync command. The first packet
 * supplies the packet number and the body size, and GetBytes concatenates the bodies of all
 * packets. Each body is the serialized packet minus its four leading bytes and its last byte. The
 * properties read only the first packet, so every packet is expected to serialize to the same
 * length.
 */
using System.Collections.Generic;

namespace JaltaVik.Servo
{
    /// <summary>
    /// 存储请求报文集合
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PacketWrapper<T> : ISyncCommandInfo where T : Protocol.RequestHeader
    {
        #region 成员属性
        private List<T> _container = new List<T>();
        #endregion

        #region ISyncCommandInfo 接口实现
        /// <summary>
        /// 类型
        /// </summary>
        public byte PacketID
        {
            get
            {
                // An empty wrapper reports 0 here instead of a packet number.
                return _container.Count > 0 ? _container[0].PacketNumber : (byte)0;
            }
        }

        /// <summary>
        /// 控制参数的长度
        /// </summary>
        public int PacketContentLength
        {
            get
            {
                // Five bytes of framing are subtracted: four before the body and one after it,
                // matching the slice GetBytes copies. For example, a 9-byte serialized packet
                // gives 4.
                return _container.Count > 0 ? 
                       BrightJade.PacketConverterEx.GetSize(_container[0]) - 5 : 
                       0;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 集合中的数量
        /// </summary>
        public int Count
        {
            get
            {
                return _container.Count;
            }
        }

        /// <summary>
        /// 添加请求包
        /// </summary>
        /// <param name="packet"></param>
        public void Add(T packet)
        {
            _container.Add(packet);
        }

        /// <summary>
        /// 根据索引移除数据包
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            // The index follows insertion order; an index outside 0 to Count - 1 makes
            // List.RemoveAt throw ArgumentOutOfRangeException.
            _container.RemoveAt(index);
        }

        /// <summary>
        /// 清除所有数据包
        /// </summary>
        public void Clear()
        {
            _container.Clear();
        }

        /// <summary>
        /// 获取所有参数
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            if(_container.Count > 0)
            {
                // Sized from the first packet: three packets that each serialize to 9 bytes give 3
                // × 4 = 12 bytes, with the bodies laid end to end in list order.
                byte[] parameters = new byte[PacketContentLength * Count];
                int offset = 0;
                foreach(var packet in _container)
                {
                    // The packet is serialized in full; only its body, from index 4 for length - 5
                    // bytes, is copied below.
                    var controlParameter = BrightJade.PacketConverterEx.GetBytes(packet, false);
                    // 4个字节是包头(updateFlag[1] + ID[1] + length[1]+ checkCode1[1]) + 参数 + updateFlag[1]
                    int length = controlParameter.Length - 5;
                    // 去掉数据头和updateFlag
                    System.Buffer.BlockCopy(controlParameter, 4,
                        parameters, offset, length);
                    offset += length;
                }
                return parameters;
            }
            else
            {
                // An empty wrapper yields a zero-length array rather than null.
                return new byte[0];
            }
        }
        #endregion
    }  
}
