namespace Veltelio.Postprocessor.Controls.OutputView
{
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// Part of the PostDB option file model.
  /// Represents a graph move
  /// </summary>
  public abstract class domGraphMoveBase
  {
    /// <summary>
    /// Prevents a default instance of the <see cref="domGraphMoveBase"/> class from being created.
    /// </summary>
    protected domGraphMoveBase()
    {
    }

    /// <summary>
    /// Initialises a new instance of the <see cref="domGraphMoveBase"/> class.
    /// </summary>
    /// <param name="a_endVector">The end vector.</param>
    public domGraphMoveBase(domVector3D a_endVector)
    {
      // The move stores only its end point. Its start is the end point of the move before it in
      // the list.
      EndPoint = a_endVector;
    }

    /// <summary>
    /// Gets or sets the end point.
    /// </summary>
    /// <value>
    /// The end point.
    /// </value>
    public domVector3D EndPoint { get; set; }

    /// <summary>
    /// Gets the type.
    /// </summary>
    /// <value>
    /// The type.
    /// </value>
    public virtual eMoveType Type { get { return eMoveType.Unknown; } }

    #region Visitor
    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="a_visitor">The visitor.</param>
    public abstract void Accept(IDebugGraphicalModelVisitor a_visitor);
    #endregion
  }
}
