using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Document view of a command's block list in plain-text form. Each edit runs "PT command
    /// editor command wrapper internal", which edits the text and parses it into the command's
    /// blocks.
    /// </summary>
    public class guiPTCommandView : guiTextViewBase
    {
        public guiPTCommandView(domCommandBase a_command) : base(a_command)
        {
            Text = a_command.Name;
            domPlainTextVisitorBlockList lVisitor = new domPlainTextVisitorBlockList();
            a_command.Accept(lVisitor);
            m_textView.Document.Text = lVisitor.Text;
        }

        public override void ExecuteCommand(ICommand command)
        {
            Modifier.ExecuteCommand("PT command editor command wrapper internal", Document, command);
        }

        public override void Accept(IDocumentVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }
    }
}
