// Stand-in for the host program's API (PluginCore): the host's main window as the plug-ins see it.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PluginCore.Localization;
using WeifenLuo.WinFormsUI.Docking;

namespace PluginCore
{
    public static class PluginBase
    {
        /// <summary>The host's main window; set by the host before it initializes the plug-ins.</summary>
        public static IMainForm MainForm { get; set; }
    }

    /// <summary>The host's main window (the object is a Form).</summary>
    public interface IMainForm
    {
        IMainSettings Settings { get; }
        /// <summary>Shortcut keys the plug-ins handle themselves.</summary>
        List<Keys> IgnoredKeys { get; }
        Image FindImage(string key);
        Image FindImageEx(string key, string name);
        ToolStripItem FindMenuItem(string name);
        void AssignToolbarStyle(Control control);
        void SetToolbar(Control control);
        DockContent CreateDockablePanel(Control control, string guid, Image image, DockState defaultState);
        DockContent CreateCustomDocument(Control control);
    }

    /// <summary>The host's own settings.</summary>
    public interface IMainSettings
    {
        LocaleVersion LocaleVersion { get; }
    }
}
