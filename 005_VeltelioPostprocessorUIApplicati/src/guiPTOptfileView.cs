using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Document view of the plain text an option file was imported from, so the lines the
    /// importer reports can be looked up. Edits change only this text.
    /// </summary>
    public class guiPTOptfileView : guiTextViewBase
    {
        public guiPTOptfileView(domOptfile a_optfile, string a_sText) : base(a_optfile)
        {
            Text = a_optfile.Name;
            m_textView.Document.Text = a_sText;
        }

        public override void ExecuteCommand(ICommand command)
        {
            m_textView.Document.ExecuteCommand(command, true);
        }

        public override void Accept(IDocumentVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }
    }
}
