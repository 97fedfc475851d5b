/*
 * Loads localized strings and images from an embedded resource set chosen by locale. It also
 * supplies property-grid attributes that treat their constructor text as a resource key and
 * resolve it through LocaleHelper on first read. LocaleHelper.Initialize must run before any
 * lookup, because the shared ResourceManager stays null until then.
 */
using PluginCore.Localization;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Drawing;

namespace JaltaVik.SerialManager.Resources
{
    class LocaleHelper
	{
        static ResourceManager resources;

        public static void Initialize(PluginCore.Localization.LocaleVersion locale)
        {
            // The base name joins this namespace and the locale's enum name, so each locale needs
            // a matching embedded resource in this assembly.
            resources = new ResourceManager("JaltaVik.SerialManager.Resources." + locale.ToString(),
                Assembly.GetExecutingAssembly());
        }
        public static String GetString(String identifier)
        {
            return resources.GetString(identifier);
        }
        public static Image GetImage(String identifier)
        {
            // A missing key gives null, which the cast passes through; a stored object that is not
            // a Bitmap throws.
            return (Bitmap)resources.GetObject(identifier);
        }
	}

	[AttributeUsage(AttributeTargets.All)]
	class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{ }

		protected override string GetLocalizedString(string key)
		{
			return LocaleHelper.GetString(key);
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		private bool initialized;

		public LocalizedDisplayNameAttribute(string displayName)
			: base(displayName)
		{ }

		public override string DisplayName
		{
			get
			{
				if (!this.initialized)
				{
					string displayNameKey = base.DisplayName;
					// The first read swaps the stored key for its translation, and a missing key
					// leaves an empty display name. The flag stops later reads from looking the
					// key up again.
					DisplayNameValue = LocaleHelper.GetString(displayNameKey);
					if (DisplayNameValue == null)
						DisplayNameValue = string.Empty;
					this.initialized = true;
				}
				return base.DisplayName;
			}
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool initialized;

		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{ }

		public override string Description
		{
			get
			{
				if (!this.initialized)
				{
					string descriptionKey = base.Description;
					DescriptionValue = LocaleHelper.GetString(descriptionKey);
					if (DescriptionValue == null)
						DescriptionValue = string.Empty;
					this.initialized = true;
				}
				return base.Description;
			}
		}
	}
}
