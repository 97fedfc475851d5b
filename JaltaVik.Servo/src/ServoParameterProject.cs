/*
 * XML project file holding a random project ID, a version, and the user and protected parameter
 * sets of a servo.
 */
using BrightJade;
using BrightJade.Xml;
using System.Xml.Serialization;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.Servo
{
    /// <summary>
    /// 标记为根XML文件&lt;Project&gt;
    /// </summary>
    [XmlRoot("Project")]
    public class ServoParameterProject : XmlFile
    {
        /// <summary>
        /// 工程ID
        /// </summary>
        [XmlAttribute]
        public int ID { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlAttribute]
        public int Version { get; set; }

        /// <summary>
        /// 舵机参数（用户参数）
        /// </summary>
        public UserData ParameterSet { get; set; }

        /// <summary>
        /// 内部参数（受保护参数）
        /// </summary>
        public Internal.Protocol.ProtectedData InternalParameterSet { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public ServoParameterProject()
        {
            // 通过随机生成唯一ID标记工程
            Version = 1;
            // Repeats until RandomMaker.Next gives a nonzero value, so a new project never has ID
            // 0. When XmlSerializer deserializes a file, it runs this constructor first, and the
            // ID attribute then replaces the random value.
            while(ID == 0)
            {
                ID = RandomMaker.Next();
            }
            ParameterSet = new UserData();
            InternalParameterSet = new Internal.Protocol.ProtectedData();
        }
    }
}
