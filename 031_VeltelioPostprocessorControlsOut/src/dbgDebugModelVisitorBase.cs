/*
 * Base visitor with empty members: each VisitStart returns false and each VisitEnd and Visit does
 * nothing, so a derived visitor overrides only the element types it handles.
 */
using System;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  /// <summary>
  /// Base class for the visitor pattern implementation
  /// </summary>
  public class dbgDebugModelVisitorBase : System.ContextBoundObject, IDebugModelVisitor
  {
    #region IDebugModelVisitor Members

    /// <summary>
    /// VisitStart and VisitEnd pairs cover container elements (model, command, block, nested
    /// command, structure), while single Visit calls cover leaf items such as texts, parameters,
    /// tables, comments and scripts.
    /// </summary>
    public virtual bool VisitStart(dbgDataModelDebug a_obj)
    {
      return false;
    }

    public virtual void VisitEnd(dbgDataModelDebug a_obj)
    {
    }

    public virtual bool VisitStart(dbgCommand a_obj)
    {
      return false;
    }

    public virtual void VisitEnd(dbgCommand a_obj)
    {
    }

    public virtual bool VisitStart(dbgBlock a_obj)
    {
      return false;//default implementation
    }

    public virtual void VisitEnd(dbgBlock a_obj)
    {
    }

    public virtual bool VisitStart(dbgNestedCommand a_obj)
    {
      return false;
    }

    public virtual void VisitEnd(dbgNestedCommand a_obj)
    {
    }

    public virtual void Visit(dbgStaticText a_obj)
    {
    }

    public virtual void Visit(dbgText a_obj)
    {
    }

    public virtual void Visit(dbgParameter a_obj)
    {
    }

    public virtual void Visit(dbgTable a_obj)
    {
    }

    public virtual void Visit(dbgNestedText a_obj)
    {
    }

    public virtual void Visit(dbgComment a_obj)
    {
    }

    public virtual void Visit(dbgScript a_obj)
    {
    }

    public virtual bool VisitStart(dbgStructure a_obj)
    {
      return false;
    }

    public virtual void VisitEnd(dbgStructure a_obj)
    {
    }

    #endregion
  }
}
