/*
 * XML layout of a project: an ID, the dynamic slot descriptions and the servo positions, written
 * as Slot and Servo items.
 */
using System.Xml.Serialization;
using BrightJade;
using BrightJade.Xml;


namespace JaltaVik.Robot
{
    /// <summary>
    /// 工程的布局
    /// </summary>
    [XmlRoot("Layout")]
    public class ProjectLayout : XmlFile
    {
        /// <summary>
        /// 布局页面的ID
        /// </summary>
        [XmlAttribute]
        public int ID { get; set; }

        /// <summary>
        /// 可配置信息
        /// </summary>
        [XmlArrayItem("Slot", typeof(DynamicSlotInfo))]
        public DynamicSlotInfo[] DynamicSlots { get; set; }

        /// <summary>
        /// 舵机位置信息
        /// </summary>
        [XmlArrayItem("Servo", typeof(ServoLocation))]
        public ServoLocation[] Servos { get; set; }

        public ProjectLayout()
        {
            //寻找一个可行的ID
            while (this.ID == 0)
            {
                // Draws until the number is nonzero, since 0 is the value of an unset ID.
                this.ID = RandomMaker.Next();
            }
        }
    }
}
