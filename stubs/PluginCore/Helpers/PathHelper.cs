// Stand-in for the host program's API (PluginCore.Helpers.PathHelper): the host's folders in the user's profile.
using System;
using System.IO;

namespace PluginCore.Helpers
{
    public static class PathHelper
    {
        static readonly string _appDir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "JaltaVik");

        /// <summary>Folder where the plug-ins keep their data and settings.</summary>
        public static string DataDir
        {
            get { return Path.Combine(_appDir, "Data"); }
        }

        /// <summary>Folder of the plug-ins' own files (help texts).</summary>
        public static string PluginDir
        {
            get { return Path.Combine(_appDir, "Plugins"); }
        }
    }
}
