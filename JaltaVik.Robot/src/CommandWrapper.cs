/*
 * XML form of a macro step, written as a Command element with ID, Type, Ratio and Loop attributes;
 * it names the command by ID and type instead of holding it. The setters apply the same ranges as
 * CommandAdapter, so values read from a file pass through them.
 */
using System.Xml.Serialization;

namespace JaltaVik.Robot
{
    /// <summary>
    /// 对于命令适配器的包装器(用于执行)
    /// </summary>
    [XmlRoot("Command")]
    public class CommandWrapper
    {
        /// <summary>
        /// 包装的命令ID
        /// </summary>
        [XmlAttribute]
        public int ID { get; set; }

        /// <summary>
        /// 包装的类型
        /// </summary>
        [XmlAttribute("Type")]
        public ServoCommandType CommandType { get; set; }

        /// <summary>
        /// 总用时比例(1%~100%)
        /// </summary>
        [XmlAttribute("Ratio")]
        public int ProcessRatio 
        {
            get { return _processRatio; }
            set
            {
                // Out-of-range ratios such as 0 or 250 are stored as 100.
                if (value > 100 || value <= 0)
                {
                    _processRatio = 100;
                }
                else
                {
                    _processRatio = value;
                }
            }
        }

        private int _processRatio = 100;

        /// <summary>
        /// 命令总执行次数
        /// </summary>
        [XmlAttribute("Loop")]
        public int LoopTimes 
        {
            get { return _loopTimes; }
            set
            {
                // A loop count of 0 or less is stored as 1.
                if (value < 1)
                {
                    _loopTimes = 1;
                }
                else
                {
                    _loopTimes = value;
                }
            }
        }

        private int _loopTimes = 1;
    }

}
