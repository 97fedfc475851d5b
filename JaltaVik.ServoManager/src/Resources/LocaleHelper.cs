using System.Reflection;
using System.Resources;
using System.Windows.Forms; 

namespace JaltaVik.ServoManager.Resources
{
	/// <summary>
	/// 本地化帮助类
	/// </summary>
	internal class LocaleHelper
	{
		#region Fields

		/// <summary>
		/// The resources
		/// </summary>
		private static ResourceManager _resources;
        
		#endregion

		#region Properties

		/// <summary>
		/// Is it initialized?
		/// </summary>
		public static bool IsInitialize
		{
			get { return _resources != null; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes
		/// </summary>
		/// <param name="locale">The locale</param>
		public static void Initialize(PluginCore.Localization.LocaleVersion locale)
		{
			// The resource base name is built from the locale's enum name, so a resource file
			// named after each LocaleVersion value must be embedded under
			// JaltaVik.ServoManager.Resources.
			_resources = new ResourceManager("JaltaVik.ServoManager.Resources." + locale, Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// Gets the string matching the identifier
		/// </summary>
		/// <param name="identifier">The identifier</param>
		/// <returns>The string</returns>
		public static string GetString(string identifier)
		{
			// Before Initialize, lookups return an empty string instead of throwing, so localized
			// attributes read before initialization show empty text.
			if (_resources == null) return string.Empty;	// Not initialized
			// May return null when the identifier is not in the resources; callers handle that.
			return _resources.GetString(identifier);
		}

		/// <summary>
		/// Gets the image matching the identifier
		/// </summary>
		/// <param name="identifier">The identifier</param>
		/// <returns>The image</returns>
		public static System.Drawing.Image GetImage(string identifier)
		{
			// Unlike GetString, this has no initialization check and requires Initialize to have
			// been called.
			return (System.Drawing.Bitmap)_resources.GetObject(identifier);
		}

		#endregion
	}
}
