namespace Veltelio.Postprocessor.Controls.OutputView
{
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// Part of the PostDB option file model.
  /// Represents a linear move
  /// </summary>
  public class domGraphMoveLinear : domGraphMoveBase
  {
    /// <summary>
    /// Private so that a linear move always has an end point.
    /// </summary>
    private domGraphMoveLinear()
    {
    }

    /// <summary>
    /// Initialises a new instance of the <see cref="domGraphMoveLinear"/> class.
    /// </summary>
    /// <param name="a_endVector">The end vector.</param>
    public domGraphMoveLinear(domVector3D a_endVector)
      : base(a_endVector)
    {
    }

    /// <summary>
    /// Gets the type.
    /// </summary>
    /// <value>
    /// The type.
    /// </value>
    public override eMoveType Type
    {
      get { return eMoveType.Linear; }
    }

    #region Visitor
    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="a_visitor">The visitor.</param>
    public override void Accept(IDebugGraphicalModelVisitor a_visitor)
    {
      // A leaf move; VisitEnd runs only when VisitStart returns true.
      if (a_visitor.VisitStart(this))
      {
        a_visitor.VisitEnd(this);
      }
    }
    #endregion
  }
}
