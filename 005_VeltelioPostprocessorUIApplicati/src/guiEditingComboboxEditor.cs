using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Drop-down editor of a proxy property whose values the proxy lists (its combo values under the
    /// property's name); the chosen text is turned into the property's value by the proxy's
    /// ConvertComboResultToType.
    /// </summary>
    public class guiEditingComboboxEditor : UITypeEditor
    {
        #region Methods

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext a_context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext a_context, IServiceProvider a_provider, object a_value)
        {
            guiProxyOfBlockItemBase proxy = a_context == null ? null : a_context.Instance as guiProxyOfBlockItemBase;
            IWindowsFormsEditorService service = a_provider == null ? null
                : (IWindowsFormsEditorService)a_provider.GetService(typeof(IWindowsFormsEditorService));
            if (proxy == null || service == null)
            {
                return a_value;
            }
            string propertyName = a_context.PropertyDescriptor.Name;
            ListBox box = CreateListBox(proxy.GetComboValues(propertyName), service);
            service.DropDownControl(box);
            if (box.SelectedItem == null)
            {
                return a_value;
            }
            return proxy.ConvertComboResultToType(propertyName, (string)box.SelectedItem);
        }

        /// <summary>
        /// The list shown in the drop-down; a click closes it.
        /// </summary>
        protected virtual ListBox CreateListBox(guiProxyComboValues a_list, IWindowsFormsEditorService a_svc)
        {
            ListBox box = new ListBox();
            box.BorderStyle = BorderStyle.None;
            box.FormattingEnabled = true;
            if (a_list != null)
            {
                box.Items.AddRange(a_list.ToArray());
            }
            box.Click += (a_sender, a_args) => a_svc.CloseDropDown();
            return box;
        }

        #endregion Methods
    }
}
