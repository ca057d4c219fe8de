/*
 * Opens a modal dialog for a multi-line property value. GetEditStyle asks the grid for a button
 * that opens a dialog. EditValue builds a form with a multiline text box and OK and Cancel
 * buttons, and shows it through the grid's editor service. The edited text is returned only on OK;
 * otherwise the incoming value is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Edits a multi-line text of the property grid (the special notes of the option file
    /// information) in a dialog.
    /// </summary>
    public class guiSpecialNotesEditor : UITypeEditor
    {
        #region Methods

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext a_context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext a_context, IServiceProvider a_provider, object a_value)
        {
            IWindowsFormsEditorService service = a_provider == null ? null
                : (IWindowsFormsEditorService)a_provider.GetService(typeof(IWindowsFormsEditorService));
            // With no provider or no editor service, nothing is shown and the value stays as it
            // was.
            if (service == null)
            {
                return a_value;
            }
            using (Form form = new Form())
            {
                TextBox text = new TextBox();
                text.Multiline = true;
                text.AcceptsReturn = true;
                text.ScrollBars = ScrollBars.Both;
                text.Dock = DockStyle.Fill;
                // The grid shows the notes on one line; the notes themselves are read from the proxy's item.
                guiSettingsInfoGeneralProxy proxy = a_context == null ? null : a_context.Instance as guiSettingsInfoGeneralProxy;
                // For a guiSettingsInfoGeneralProxy the text comes from Item.SpecialNotes.
                // Otherwise Convert.ToString turns a null value into an empty string.
                text.Text = proxy != null ? proxy.Item.SpecialNotes : Convert.ToString(a_value);
                Button ok = new Button();
                ok.Text = Strings.sOK;
                ok.DialogResult = DialogResult.OK;
                Button cancel = new Button();
                cancel.Text = Strings.sCancel;
                cancel.DialogResult = DialogResult.Cancel;
                FlowLayoutPanel buttons = new FlowLayoutPanel();
                // With right-to-left flow, the first button added (Cancel) sits at the right edge
                // and OK sits to its left.
                buttons.FlowDirection = FlowDirection.RightToLeft;
                buttons.Dock = DockStyle.Bottom;
                // The panel is the button's height plus an 8 pixel margin.
                buttons.Height = ok.Height + 8;
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                // The title is the property's display name, or empty when there is no context or
                // descriptor.
                form.Text = a_context == null || a_context.PropertyDescriptor == null ? string.Empty : a_context.PropertyDescriptor.DisplayName;
                form.Size = new Size(400, 300);
                form.StartPosition = FormStartPosition.CenterParent;
                // The Fill text box is added before the Bottom panel, so the panel is laid out
                // first and the text box fills the rest.
                form.Controls.Add(text);
                form.Controls.Add(buttons);
                // With no accept button, Enter stays in the text box as a line break. Escape still
                // closes the form through the cancel button.
                form.AcceptButton = null;
                form.CancelButton = cancel;
                if (service.ShowDialog(form) == DialogResult.OK)
                {
                    // The text is read before the using block disposes the form.
                    return text.Text;
                }
            }
            return a_value;
        }

        #endregion Methods
    }
}
