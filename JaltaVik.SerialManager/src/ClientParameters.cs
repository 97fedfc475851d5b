/*
 * Defines a serializable per-client settings record and the property-grid support for a collection
 * of them. A modal editor opens a ClientParametersEditor dialog filled with the current items and
 * returns its items only when the dialog ends with OK. An expandable converter always shows one
 * localized label as the displayed text.
 */
using BrightJade.Serial;
using PluginCore.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms.Design;
using System.Windows.Forms.PropertyGridInternal;

namespace JaltaVik.SerialManager
{
    /// <summary>
    /// 客户端属性General(Behavior)
    /// </summary>
    [Serializable]
    public class ClientParameters
    {
        /// <summary>
        /// 客户端ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 客户端名称
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// 端口打开时自动运行
        /// </summary>
        public bool IsAutoOpen { get; set; }        
    }

    /// <summary>
    /// 编辑服务列表
    /// </summary>
    class ClientParametersCollectionModalEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Without a context or a target instance the base style is used, so no dialog button
            // appears.
            if (context == null || context.Instance == null)
                return base.GetEditStyle(context);

            return UITypeEditorEditStyle.Modal;
        }
        
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A missing context, instance or provider leaves the value unchanged.
            if (context == null || context.Instance == null || provider == null)
                return value;

            IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            ClientParametersEditor editor = new ClientParametersEditor();

            // The value is cast to IEnumerable<ClientParameters>, so any other type throws here.
            editor.SetItems((IEnumerable<ClientParameters>)value);

            // On Cancel, or any result other than OK, the original value is returned untouched.
            if (service.ShowDialog(editor) == System.Windows.Forms.DialogResult.OK)
                return editor.GetItems();

            return value;
        }
    }

    class ClientParametersConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Ignores value and destinationType and returns the same localized text for every
            // conversion.
            return JaltaVik.SerialManager.Resources.LocaleHelper.GetString("UI.ServiceList");
        }
    }
}
