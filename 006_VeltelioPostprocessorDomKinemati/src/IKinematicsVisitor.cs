/*
 * Callbacks for a depth-first walk of the kinematics tree. The root Start comes first, then the
 * static element list, the table chain and the head chain, then the root End. Each chain visits
 * its attach point and then its axis list. Each axis visits its own geometry element list between
 * its Start and End.
 */
namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Visitor of the kinematics domain objects. A Start method that returns false skips the
  /// children of the object and its End method.
  /// </summary>
  public interface IKinematicsVisitor
  {
    bool VisitKinematicsStart(IKinematicsRO a_obj);
    void VisitKinematicsEnd(IKinematicsRO a_obj);
    bool VisitStaticElementListStart(IKinematicsElementArrayListRO a_obj);
    void VisitStaticElementListEnd(IKinematicsElementArrayListRO a_obj);
    bool VisitGeometryElementListStart(IKinematicsElementArrayListRO a_obj);
    void VisitGeometryElementListEnd(IKinematicsElementArrayListRO a_obj);
    void VisitGeometryElement(IGeometryElementRO a_obj);
    bool VisitAxisListStart(IKinematicsElementArrayListRO a_obj);
    void VisitAxisListEnd(IKinematicsElementArrayListRO a_obj);
    bool VisitAxisRotaryStart(IAxisRotaryRO a_obj);
    void VisitAxisRotaryEnd(IAxisRotaryRO a_obj);
    bool VisitAxisLinearStart(IAxisRO a_obj);
    void VisitAxisLinearEnd(IAxisRO a_obj);
    bool VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj);
    void VisitKinematicChainHeadEnd(IKinematicChainHeadRO a_obj);
    bool VisitKinematicChainTableStart(IKinematicChainTableRO a_obj);
    void VisitKinematicChainTableEnd(IKinematicChainTableRO a_obj);
    /// <summary>
    /// Attach points get a single call with no Start or End and no children.
    /// </summary>
    void VisitAttachPointHead(IAttachPointHeadRO a_obj);
    void VisitAttachPointTable(IAttachPointRO a_obj);
  }
}
