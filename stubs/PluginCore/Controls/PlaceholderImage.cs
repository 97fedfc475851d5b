// Stand-in for the host program's API (PluginCore.Controls): the host's image list is not available, so images are blank placeholders.
using System.Drawing;

namespace PluginCore.Controls
{
    public static class PlaceholderImage
    {
        /// <summary>A new blank (transparent) 16x16 image.</summary>
        public static Image Create()
        {
            return new Bitmap(16, 16);
        }
    }
}
