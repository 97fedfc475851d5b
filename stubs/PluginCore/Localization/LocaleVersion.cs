// Stand-in for the host program's API (PluginCore.Localization): the user interface languages.
namespace PluginCore.Localization
{
    public enum LocaleVersion
    {
        en_US,
        zh_CN,
        zh_TW,
        zh_HK,
        ko_KR,
        fi_FI
    }
}
