namespace Veltelio.Postprocessor.Controls.OutputView
{
  using System.Collections.Generic;
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// Part of the PostDB option file model.
  /// Represents a list of Graph moves
  /// </summary>
  public class domGraphMoveList : List<domGraphMoveBase>
  {
    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="a_visitor">The visitor.</param>
    public void Accept(IDebugGraphicalModelVisitor a_visitor)
    {
      // A false VisitStart skips every move and the VisitEnd call.
      if (a_visitor.VisitStart(this))
      {
        ForEach(o => o.Accept(a_visitor));
        a_visitor.VisitEnd(this);
      }
    }
  }
}
