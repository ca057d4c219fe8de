using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Document view of the HTML source of a help document. Edits run the "text change" command of
  /// the base; the document's change notification brings each change into the editor.
  /// </summary>
  public class guiHelpDocumentView : guiTextViewBase<domHelpDocument>
  {
    public guiHelpDocumentView(domHelpDocument a_obj) : base(a_obj)
    {
      Text = a_obj.Name;
      UpdateTextControl();
    }

    private void UpdateTextControl()
    {
      m_textView.Document.Text = TextHolder.HtmlText;
    }

    public override void InitializeNotificationHandlers()
    {
      Handlers.Add(eContext.HelpDocument, eAction.TextChanged, TextChangedHandler);

      Handlers.Add(eContext.HelpDocument, eAction.DocumentHelpChanged, a_notification =>
      {
        if (!m_isTextChanging && TextHolder.Equals(a_notification.Parameters[0]))
          UpdateTextControl();
      });
    }

    public override void Accept(IDocumentVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }
  }
}
