/*
 * Gives an empty body to every visitor callback, so a subclass overrides only the tuple kinds it
 * cares about. Both Start callbacks return false. A visitor that leaves them alone never descends
 * into block lists or block item lists and never gets their End calls.
 */
namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domComparisonTupleVisitorBase : IComparisonTupleVisitor
  {
    #region IComparisonTupleVisitor Members

    public virtual void VisitOptfileTuple(domOptfileTuple a_obj)
    {
    }

    public virtual void VisitCommandTuple(domCommandTuple a_obj)
    {
    }

    public virtual void VisitStructureTuple(domStructureTuple a_obj)
    {
    }

    public virtual void VisitTableTuple(domTableTuple a_obj)
    {
    }

    public virtual void VisitTextTuple(domTextTuple a_obj)
    {
    }

    public virtual void VisitHelpDocumentTuple(domHelpDocumentTuple a_obj)
    {
    }

    public virtual void VisitHelpImageTuple(domHelpImageTuple a_obj)
    {
    }

    public virtual void VisitScriptTuple(domScriptTuple a_obj)
    {
    }

    public virtual bool VisitBlockListStart(domBlockListTuple a_obj)
    {
      // Override this to return true to receive the child tuples and VisitBlockListEnd.
      return false;
    }

    public virtual void VisitBlockListEnd(domBlockListTuple a_obj)
    {
    }
    
    public virtual bool VisitBlockItemListTupleStart(domBlockItemListTuple a_obj)
    {
      return false;
    }

    public virtual void VisitBlockItemListTupleEnd(domBlockItemListTuple a_obj)
    {
      
    }

    public virtual void VisitBlockItemTuple(domBlockItemTuple a_obj)
    {
    }

    #endregion
  }
}
