/*
 * Treats the display name given to the attribute as a resource key and shows the localized name
 * that LocaleHelper returns for it.
 */
using System;
using System.Text;
using System.Resources;
using System.ComponentModel;


namespace JaltaVik.ServoManager.Resources
{
    /// <summary>
    /// 本地化的显示名称
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
	internal class LocalizedDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
	{
		private bool initialized;

		public LocalizedDisplayNameAttribute(string displayName) : base(displayName) {}

		public override string DisplayName
		{
			get
			{
				// The name is resolved once and cached. If LocaleHelper is not initialized at the
				// first read, its empty string is kept for the life of the attribute.
				if (!initialized)
				{
					string displayName = base.DisplayName;
					this.DisplayNameValue = LocaleHelper.GetString(displayName);
					if (this.DisplayNameValue == null) this.DisplayNameValue = string.Empty;
					this.initialized = true;
				}
				return this.DisplayNameValue;
			}
		}
	}
    
}
