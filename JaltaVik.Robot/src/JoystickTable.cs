using System.Collections.Generic;
using System.Linq;
using BrightJade;
using System.Xml.Serialization;

namespace JaltaVik.Robot
{
    /// <summary>
    /// JoystickTable是几个宏命令的集合
    /// 这种结构适用于NRF并发的遥控方式
    /// </summary>
    [PacketSerializable]
    public class JoystickTable : IModelKey<int>
    {
        /// <summary>
        /// 1个宏命令表的ID
        /// </summary>
        [XmlIgnore]
        [PacketField]
        public int TableID;

        /// <summary>
        /// 个宏命令表的标签
        /// </summary>
        [XmlAttribute]
        public int ID
        {
            // XML alias for TableID; both always refer to the same field.
            get { return TableID; }
            // Writing ID replaces the random ID given by the constructor, so a loaded table keeps
            // its saved ID.
            set { this.TableID = value; }
        }

        /// <summary>
        /// 按钮个数(不用于序列化)
        /// </summary>
        [XmlIgnore]
        [PacketField]
        public short ButtonCount;
        /// <summary>
        /// 按钮UI的个数
        /// </summary>
        [XmlIgnore]
        public int UIButtonCount 
        { 
            // Counts the live array; ButtonCount is kept equal to it by AddButton and RemoveButton.
            get {
                // A null Buttons array counts as zero buttons here.
                if (Buttons != null)
                {
                    return this.Buttons.Length;
                }
                else
                {
                    // No buttons assigned yet.
                    return 0;
                }          
            } 
        }

        /// <summary>
        /// 1个宏命令表的标签
        /// </summary>
        [XmlAttribute("Caption")]
        [PacketField(Size=16)]
        public string TableCaption = string.Empty;

        /// <summary>
        /// 遥控器按钮
        /// </summary>
        [XmlArrayItem("Button", typeof(ButtonMacroMapping))]
        [PacketField(CountBy="ButtonCount", IsCustomType=true)]
        public ButtonMacroMapping[] Buttons = new ButtonMacroMapping[0];

        /// <summary>
        /// 构造默认的【遥控器按键图层】
        /// </summary>
        public JoystickTable()
        {
            // A random ID for new tables; an ID read from XML or a packet replaces it.
            TableID = RandomMaker.Next();
        }

        /// <summary>
        /// 遥控器是否已经定义了指定的物理按键
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public bool ButtonExist(PS2Buttons button)
        {
            // Linear scan by numeric PS2 code; Buttons must be non-null.
            bool flag = false;
            // A null Buttons array throws here, unlike UIButtonCount.
            foreach (ButtonMacroMapping b in this.Buttons)
            {
                // Matches on ButtonID only, so two mappings with the same code both count as the
                // same physical button.
                if (b.ButtonID == (uint)button)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 将遥控按钮添加到摇控板上
        /// </summary>
        /// <param name="button"></param>
        public void AddButton(ButtonMacroMapping button)
        {
            // Rebuilds the array each call; a new table starts with no buttons, and duplicates are
            // not rejected.
            List<ButtonMacroMapping> list = new List<ButtonMacroMapping>(Buttons);
            //添加
            list.Add(button);
            // ButtonCount follows the array, since it is the count the packet carries.
            this.Buttons = list.ToArray();
            this.ButtonCount = (short)this.Buttons.Length;
        }

        /// <summary>
        /// 将遥控按钮从遥控板上移除
        /// </summary>
        /// <param name="button"></param>
        public void RemoveButton(ButtonMacroMapping button)
        {
            // List.Remove matches by reference here, since equality is not overridden in the shown
            // code, so a copy with the same ID is not removed.
            List<ButtonMacroMapping> list = new List<ButtonMacroMapping>(Buttons);
            //移除
            list.Remove(button);
            // As in AddButton, ButtonCount follows the array.
            this.Buttons = list.ToArray();
            this.ButtonCount = (short)this.Buttons.Length;
        }

    }
}
