/*
 * Treats the description given to the attribute as a resource key and shows the localized text
 * that LocaleHelper returns for it.
 */
using System;
using System.Text;
using System.Resources;
using System.ComponentModel;


namespace JaltaVik.ServoManager.Resources
{
    /// <summary>
    /// 本地化的描述
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
	internal class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private bool initialized;

		public LocalizedDescriptionAttribute(string description) : base(description){}

		public override string Description
		{
			get
			{
				// The lookup runs only on the first read and is then cached, so a locale loaded
				// later is not picked up; a null result is stored as an empty string.
				if (!initialized)
				{
					string description = base.Description;
					this.DescriptionValue = LocaleHelper.GetString(description);
					if (this.DescriptionValue == null) this.DescriptionValue = string.Empty;
					this.initialized = true;
				}
				return this.DescriptionValue;
			}
		}	
	}
}
