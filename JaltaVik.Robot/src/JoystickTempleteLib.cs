/*
 * Holds a versioned array of joystick templates and derives from XmlFile. A new library has
 * version "1.0.0" and no templates until LoadDefaultTemplete replaces the array with one entry
 * from GetDefaultTemplete. That default maps sixteen PS2 buttons (the four directions, four face
 * buttons, L1 to L3, R1 to R3, Select and Start) to short captions.
 */
namespace JaltaVik.Robot
{
    using System;
    using System.Linq;
    using BrightJade.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// 摇杆模板库
    /// </summary>
    public class JoystickTempleteLib : XmlFile
    {
        /// <summary>
        /// 摇杆模板版本号
        /// </summary>
        [XmlAttribute]
        public string Version { get; set; }

        /// <summary>
        /// 摇杆模板
        /// </summary>
        [XmlArrayItem("Templete", typeof(JoystickTemplete))]
        public JoystickTemplete[] Templetes { get; set; }

        /// <summary>
        /// 创建模板库
        /// </summary>
        public JoystickTempleteLib()
        {
            this.Version = "1.0.0";
        }

        /// <summary>
        /// 加载默认模板
        /// </summary>
        public void LoadDefaultTemplete()
        {
            // Any templates already in the array are dropped, not merged.
            this.Templetes = new JoystickTemplete[1];
            this.Templetes[0] = JoystickTempleteLib.GetDefaultTemplete();
        }

        public static JoystickTemplete GetDefaultTemplete()
        {
            // Each call builds new objects, so changing the result affects no other copy; its ID
            // is random like any other template's.
            JoystickTemplete templete = new JoystickTemplete()
            {
                Title = "PS2 Default",
                Buttons = new ButtonBrief[]{ 
                        new ButtonBrief(PS2Buttons.Up, "↑" ),
                        new ButtonBrief(PS2Buttons.Left, "←" ),
                        new ButtonBrief(PS2Buttons.Right, "→" ),
                        new ButtonBrief(PS2Buttons.Down, "↓" ),
                        new ButtonBrief(PS2Buttons.Triangle, "△" ),
                        new ButtonBrief(PS2Buttons.Circle, "○" ),
                        new ButtonBrief(PS2Buttons.Square, "☐" ),
                        new ButtonBrief(PS2Buttons.Cross, "✕" ),
                        new ButtonBrief(PS2Buttons.L1, "L1" ),
                        new ButtonBrief(PS2Buttons.L2, "L2" ),
                        new ButtonBrief(PS2Buttons.L3, "L3" ),
                        new ButtonBrief(PS2Buttons.R1, "R1" ),
                        new ButtonBrief(PS2Buttons.R2, "R2" ),
                        new ButtonBrief(PS2Buttons.R3, "R3" ),
                        new ButtonBrief(PS2Buttons.Select, "Select" ),
                        new ButtonBrief(PS2Buttons.Start, "Start" )
                    }
            };
            return templete;
        }
    }
}
