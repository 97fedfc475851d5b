using System;
using System.Xml.Serialization;

namespace JaltaVik.Robot
{
    using BrightJade;

    /// <summary>
    /// 1位组合按钮的状态（摇头按钮的简要类型）
    /// </summary>
    [PacketSerializable]
    public class ButtonBrief : IModelKey<uint>, ICloneable
    {
        /// <summary>
        /// 按钮的ID
        /// </summary>
        [XmlIgnore]
        [PacketField(1)]
        public uint ButtonID;

        /// <summary>
        /// XML alias for ButtonID, which is itself excluded from XML, so the ID is written once as
        /// an attribute.
        /// </summary>
        [XmlAttribute]
        public uint ID
        {
            // Reads and writes the same field as ButtonID; both names always agree.
            get { return ButtonID; }
            set { this.ButtonID = value; }
        }

        /// <summary>
        /// 按钮的名字
        /// </summary>
        [XmlAttribute("Caption")]
        [PacketField(2, Size = 16)]
        public string ButtonCaption = string.Empty;

        /// <summary>
        /// 创建按钮图层
        /// </summary>
        public ButtonBrief() { }

        /// <summary>
        /// 创建按钮图层
        /// </summary>
        public ButtonBrief(PS2Buttons button, string caption)
        {
            // The PS2Buttons value is stored as its numeric code, which is what ButtonExist
            // compares against.
            this.ButtonID = (uint)button;
            this.ButtonCaption = caption;
        }

        /// <summary>
        /// Used by Clone and subclasses to build a brief from a raw ID.
        /// </summary>
        public ButtonBrief(uint id, string caption)
        {
            ButtonID = id;
            ButtonCaption = caption;
        }

        /// <summary>
        /// string.Copy throws on a null caption, so a null ButtonCaption makes Clone fail.
        /// </summary>
        public object Clone()
        {
            // Keeps the runtime type and all fields (shallow), then gives the clone its own caption.
            ButtonBrief clone = (ButtonBrief)this.MemberwiseClone();
            clone.ButtonCaption = string.Copy(ButtonCaption);
            return clone;
        }
    }
}
