namespace Veltelio.Postprocessor.Controls.OutputView
{
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// Part of the PostDB option file model.
  /// Represents a rapid move
  /// </summary>
  public class domGraphMoveRapid : domGraphMoveBase
  {
    /// <summary>
    /// Private so that a rapid move always has an end point.
    /// </summary>
    private domGraphMoveRapid()
    {
    }

    /// <summary>
    /// Initialises a new instance of the <see cref="domGraphMoveRapid" /> class.
    /// </summary>
    /// <param name="a_endVector">The end vector.</param>
    public domGraphMoveRapid(domVector3D a_endVector)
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
      get { return eMoveType.Rapid; }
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
