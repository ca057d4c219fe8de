using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Document view of a text of the option file. Edits run the "text change" command of the base;
  /// the text's own change notification brings each change into the editor, so undo and redo
  /// show there too.
  /// </summary>
  public class guiTextView : guiTextViewBase<domText>
  {
    public guiTextView(domText a_obj) : base(a_obj)
    {
      Text = a_obj.Name;
      UpdateTextControl();
    }

    private void UpdateTextControl()
    {
      m_textView.Document.Text = TextHolder.Text;
    }

    public override void InitializeNotificationHandlers()
    {
      Handlers.Add(eContext.Text, eAction.Text, a_notification =>
      {
        // A range edit carries the text, the new text and the range; a whole new text only the
        // text element.
        if (a_notification.Parameters.Length > 1)
          TextChangedHandler(a_notification);
        else if (!m_isTextChanging && TextHolder.Equals(a_notification.Parameters[0]))
          UpdateTextControl();
      });
    }

    public override void Accept(IDocumentVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }
  }
}
