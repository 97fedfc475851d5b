/*
 * A named list of button IDs and captions that can be copied into a JoystickTable. Its ID is a
 * random number made at construction and is not written to XML, so a loaded template gets a new
 * one. Clone copies the title and buttons into a new template with its own ID; CopyToTable turns
 * each ButtonBrief into a ButtonMacroMapping whose macro fields stay 0.
 */
namespace JaltaVik.Robot
{
    using BrightJade;
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// 摇头按钮和【遥控板图层】的映射关系模板
    /// </summary>
    public class JoystickTemplete : IModelKey<int>, ICloneable
    {

        private int _id;

        /// <summary>
        /// 模板名称
        /// </summary>
        [XmlAttribute]
        public string Title { get; set; }

        /// <summary>
        /// 从中包含的摇头按钮
        /// </summary>
        [XmlArrayItem("Button", typeof(ButtonBrief))]
        public ButtonBrief[] Buttons { get; set; }
        /// <summary>
        /// 遥控板图层默认就没有保存アイディ
        /// </summary>
        [XmlIgnore]
        public int ID 
        {
            get { return _id; }
        }

        /// <summary>
        /// 构造宏命令和按钮映射的模板表
        /// </summary>
        public JoystickTemplete()
        {
            this._id = RandomMaker.Next();
        }

        /// <summary>
        /// 复制模板
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            JoystickTemplete other = new JoystickTemplete();
            // Title and Buttons must both be set; each button is cloned, so the copy's buttons are
            // separate objects.
            other.Title = string.Copy(Title);
            other.Buttons = new ButtonBrief[Buttons.Length];
            for (int i = 0; i < Buttons.Length; i++)
            {
                other.Buttons[i] = (ButtonBrief)Buttons[i].Clone();
            }
            return other;
        }

        /// <summary>
        /// 将模板复制为遥控板图层
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public JoystickTable CopyToTable(string title="")
        {
            //成为宏命令表
            JoystickTable table = new JoystickTable();
            // Only an empty string means no title; a null title is used as given.
            table.TableCaption = (title == "") ? Title : title;
            // ButtonCount is set to match the array, since the packet form counts buttons by it.
            table.ButtonCount = (short)Buttons.Length;
            table.Buttons = new ButtonMacroMapping[Buttons.Length];
            for (int i = 0; i < Buttons.Length; i++)
            {
                table.Buttons[i] = new ButtonMacroMapping();
                table.Buttons[i].ButtonID = Buttons[i].ButtonID;
                table.Buttons[i].ButtonCaption = Buttons[i].ButtonCaption;
            }
            return table;
        }
    }
}
