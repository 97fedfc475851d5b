using System;
using System.Xml.Serialization;

namespace JaltaVik.Robot
{
    /// <summary>
    ///  命令的类型
    /// </summary>
    [Serializable]
    public enum ServoCommandType
    {
        /// <summary>
        /// 执行舵机角度
        /// </summary>
        [XmlEnum("Action")]
        Action = 0,
        /// <summary>
        /// 执行延时指令
        /// </summary>
        [XmlEnum("Delay")]
        Delay = 1,
        /// <summary>
        /// 执行宏指令
        /// </summary>
        [XmlEnum("Macro")]
        Macro = 2,
        /// <summary>
        /// 释放舵机指令
        /// </summary>
        [XmlEnum("Release")]
        Release = 3,
        /// <summary>
        /// 停止端口电机
        /// </summary>
        [XmlEnum("Stop")]
        Stop = 4,
        /// <summary>
        /// XML names are pinned by XmlEnum, so renaming a member keeps saved sequences readable;
        /// changing the string breaks loading of existing files. Condition has no numbered gap.
        /// </summary>
        [XmlEnum("Condition")]
        Condition = 5
    }
}
