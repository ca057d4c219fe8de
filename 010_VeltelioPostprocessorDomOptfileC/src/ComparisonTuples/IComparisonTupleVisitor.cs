/*
 * Declares the callbacks each comparison tuple's Accept calls back into, one per tuple kind. Leaf
 * tuples get a single Visit call. Block lists and block item lists get a Start and End pair around
 * their children.
 */
namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public interface IComparisonTupleVisitor
  {
    void VisitOptfileTuple(domOptfileTuple a_obj);
    void VisitCommandTuple(domCommandTuple a_obj);
    void VisitStructureTuple(domStructureTuple a_obj);
    void VisitTableTuple(domTableTuple a_obj);
    void VisitTextTuple(domTextTuple a_obj);
    void VisitHelpDocumentTuple(domHelpDocumentTuple a_obj);
    void VisitHelpImageTuple(domHelpImageTuple a_obj);
    void VisitScriptTuple(domScriptTuple a_obj);
    /// <summary>
    /// A false return from either Start method makes the tuple skip its children and its End call.
    /// </summary>
    bool VisitBlockListStart(domBlockListTuple a_obj);
    void VisitBlockListEnd(domBlockListTuple a_obj);
    bool VisitBlockItemListTupleStart(domBlockItemListTuple a_obj);
    void VisitBlockItemListTupleEnd(domBlockItemListTuple a_obj);
    void VisitBlockItemTuple(domBlockItemTuple a_obj);
  }
}
