using System;

namespace JaltaVik.Servo
{
    /// <summary>
    /// 数据地址类型的定义
    /// </summary>
    public enum AddressDataType
    {
        /// <summary>
        /// uint8
        /// </summary>
        Byte, 

        /// <summary>
        /// uint16
        /// </summary>
        UShort,

        /// <summary>
        /// int16
        /// </summary>
        Short, 

        /// <summary>
        /// uint32
        /// </summary>
        UInt,

        /// <summary>
        /// int32
        /// </summary>
        Int
    }
}
