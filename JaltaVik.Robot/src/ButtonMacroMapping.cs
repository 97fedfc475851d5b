/*
 * Adds three macro numbers, for press, long press and release, plus a one-byte flag to a button's
 * ID and caption. Packet fields 3 to 6 come after the base fields 1 and 2, and XML stores each
 * value as an attribute.
 */
using System.Xml.Serialization;

namespace JaltaVik.Robot
{
    using BrightJade; 
    
    /// <summary>
    /// 按钮状态
    /// </summary>
    [PacketSerializable]
    public class ButtonMacroMapping : ButtonBrief
    {
        /// <summary>
        /// 按钮按下时触发的宏命令
        /// </summary>
        [XmlAttribute("ButtonPress")]
        [PacketField(3)]
        public int ButtonPressMacro = 0;
        /// <summary>
        /// 按钮长按触发的宏命令
        /// </summary>
        [XmlAttribute("ButtonLongPress")]
        [PacketField(4)]
        public int ButtonLongPressMacro = 0;
        /// <summary>
        /// 按钮抬起时触发的宏命令
        /// </summary>
        [XmlAttribute("ButtonUp")]
        [PacketField(5)]
        public int ButtonUpMacro = 0;
        /// <summary>
        /// 是否允许中断
        /// </summary>
        [XmlAttribute("Uninterruptible")]
        [PacketField(6)]
        public byte Uninterruptible = 0;

        /// <summary>
        /// 是否允许中断
        /// </summary>
        [XmlIgnore]
        public bool IsUninterruptible
        {
            // Any nonzero byte reads as true, while the setter writes only 0 or 1.
            get { return Uninterruptible != 0; }
            set { Uninterruptible = (byte)(value ? 1 : 0); }
        }

        public ButtonMacroMapping() : base() { }
        public ButtonMacroMapping(PS2Buttons button, string caption) : base(button, caption) { }
        public ButtonMacroMapping(uint id, string caption) : base(id,caption) { }
    }
}
