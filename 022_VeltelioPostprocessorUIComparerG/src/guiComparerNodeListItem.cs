/*
 * A comparer tree node for a list item. Removing passes the node's own PropertyObject to its
 * Remove. Copying asks PropertyObject.Copy to copy toward the opposite node, and the callback
 * sends a clipboard through the paste wizard, then runs a ClipboardPaste command only if a
 * non-empty clipboard comes back.
 */
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.UI.ApplicationGui;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
  /// <summary>
  /// Summary description for guiComparerNodeListItem.
  /// </summary>
  public class guiComparerNodeListItem : guiComparerNodeBase
  {
    #region Constructors

    public guiComparerNodeListItem(string a_text, bool a_isLeft, domComparerApplication a_application) :
      base(a_text, a_isLeft, a_application)
    {
    }

    #endregion // Constructors

    #region IComparerHierarchyNode Members

    public override void RemoveElement()
    {
      PropertyObject.Remove(new object[] { PropertyObject });
    }

    public override void CopyElement()
    {
      PropertyObject.Copy(m_application.Optfile, OppositeNode.PropertyObject,
        (eModificationCommand mcId, object[] parameters) =>
      {
        // The callback ignores mcId and reads parameters[0] as a domClipboard; a value of any
        // other type reaches the wizard as null.
        domClipboard clipboard = guiPasteWizard.Paste(m_application.Optfile,
          null, parameters[0] as domClipboard);
        // A null result or an Empty format skips the paste, so nothing is executed on the
        // modification manager.
        if ((clipboard != null) && (clipboard.Format != eClipboardFormat.Empty))
        {
          Dom.Application.domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.ClipboardPaste, new object[] { 
            m_application.Optfile, clipboard });
        }
      });
    }

    #endregion // IComparerHierarchyNode Members
  }
}
