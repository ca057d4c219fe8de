/*
 * A comparer tree node for a DOM object. Copying hands the node's PropertyObject, its Optfile and
 * the opposite node's PropertyObject to PropertyObject.Copy, and each modification command that
 * Copy calls back with is run through the application's modification manager.
 */
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
using Veltelio.Postprocessor.Dom.ComparerApplication;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
  /// <summary>
  /// Summary description for guiComparerNodeDomObject.
  /// </summary>
  public class guiComparerNodeDomObject : guiComparerNodeBase
  {
    #region Constructors

    public guiComparerNodeDomObject(string a_text, bool a_isLeft, domComparerApplication a_application) :
      base(a_text, a_isLeft, a_application)
    {
    }

    #endregion // Constructors

    #region IComparerHierarchyNode Members

    public override void CopyElement()
    {
      PropertyObject.Copy(Optfile, OppositeNode.PropertyObject, 
        (eModificationCommand mcId, object[] parameters) =>
      {
        Dom.Application.domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, mcId, parameters);
      });
    }

    /// <summary>
    /// Removal is empty for this node kind, so a remove request leaves both sides unchanged.
    /// </summary>
    public override void RemoveElement()
    {
    }

    #endregion // IComparerHierarchyNode Members
  }
}
