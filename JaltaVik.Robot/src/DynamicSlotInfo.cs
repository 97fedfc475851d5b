/*
 * Describes one numbered slot with a prompt text for each of three locales, read from XML
 * attributes named after the locale. Prompt returns the text that matches a LocaleVersion.
 */
using PluginCore.Localization;
using System.Xml.Serialization;

namespace JaltaVik.Robot
{
    /// <summary>
    /// 动态Cell的配置文件
    /// </summary>
    public class DynamicSlotInfo
    {
        /// <summary>
        /// 槽号
        /// </summary>
        [XmlAttribute]
        public int Number { get; set; }
        /// <summary>
        /// 英文
        /// </summary>
        [XmlAttribute("en_US")]
        public string Prompt_en_US { get; set; }
        /// <summary>
        /// 繁体
        /// </summary>
        [XmlAttribute("zh_TW")]
        public string Prompt_zh_TW { get; set; }
        /// <summary>
        /// 简体
        /// </summary>
        [XmlAttribute("zh_CN")]
        public string Prompt_zh_CN { get; set; }

        /// <summary>
        /// 提示信息
        /// </summary>
        /// <param name="locale"></param>
        /// <returns></returns>
        public string Prompt(LocaleVersion locale)
        {
            switch (locale)
            {
                case LocaleVersion.zh_CN:
                    return Prompt_zh_CN;
                case LocaleVersion.zh_TW:
                    return Prompt_zh_TW;
                case LocaleVersion.en_US:
                // Any locale other than the two Chinese ones gets the English text, which is null
                // if that attribute was absent.
                default:
                    return Prompt_en_US;
            }
        }
    }
}
