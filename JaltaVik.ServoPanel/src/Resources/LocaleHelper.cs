/*
 * Looks up localized strings in a ResourceManager that Initialize picks by locale, and gives two
 * component-model attributes that use their constructor text as a resource key. Each attribute
 * resolves its key on the first read of its DisplayName or Description and keeps that result, so
 * Initialize has to run before those properties are first read.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Reflection;

using PluginCore.Localization;

namespace JaltaVik.ServoPanel.Resources
{
    /// <summary>Helper class to support resources localization.</summary>
    class LocaleHelper
    {
        /// <summary>
        /// Stays null until Initialize runs.
        /// </summary>
        static ResourceManager _resources;

        public static Boolean IsInitialize
        {
            get { return _resources != null; }
        }

        public static void Initialize(LocaleVersion locale)
        {
            // Resource base names follow the locale enum name. For example, en_US resolves to
            // JaltaVik.ServoPanel.Resources.en_US.
            _resources = new ResourceManager("JaltaVik.ServoPanel.Resources." + locale.ToString(), Assembly.GetExecutingAssembly());
        }

        public static String GetString(String identifier)
        {
            // Before Initialize, lookups return an empty string instead of throwing.
            if (_resources == null) return String.Empty;
            // ResourceManager.GetString gives null for a key it does not hold, so callers can get
            // null here; the attributes below turn that into an empty string.
            return _resources.GetString(identifier);
        }
    }

    /// <summary>Implementation of LocalizedDisplayNameAttribute.</summary>
    [AttributeUsage(AttributeTargets.All)]
    class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        bool initialized;

        public LocalizedDisplayNameAttribute(String displayName) : base(displayName) { }

        public override string DisplayName
        {
            get
            {
                // The lookup runs once; a read before Initialize caches the empty string, and
                // later reads keep returning it.
                if (!this.initialized)
                {
                    // base.DisplayName still returns the constructor argument here, which is the
                    // resource key.
                    string s = base.DisplayName;
                    DisplayNameValue = LocaleHelper.GetString(s);
                    if (DisplayNameValue == null) DisplayNameValue = String.Empty;
                    initialized = true;
                }
                return DisplayNameValue;
            }
        }
    }

    /// <summary>Implementation of LocalizedDescriptionAttribute.</summary>
    [AttributeUsage(AttributeTargets.All)]
    class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        bool initialized;

        public LocalizedDescriptionAttribute(string description) : base(description) { }

        public override string Description
        {
            get
            {
                if (!initialized)
                {
                    // As with the display name, the constructor text is the key, resolved on the
                    // first read and then cached.
                    string s = base.Description;
                    DescriptionValue = LocaleHelper.GetString(s);
                    if (DescriptionValue == null) DescriptionValue = String.Empty;
                    initialized = true;
                }
                return DescriptionValue;
            }
        }
    }
}
