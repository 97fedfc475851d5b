/*
 * Lets a property's category text serve as a resource key, which is resolved through LocaleHelper
 * when the category is read.
 */
using System;

namespace JaltaVik.ServoManager.Resources
{
    /// <summary>
    /// 本地化的Category类
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
	internal class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category) { }

		protected override string GetLocalizedString(string key)
		{
			return LocaleHelper.GetString(key);
		}	
	}
}
