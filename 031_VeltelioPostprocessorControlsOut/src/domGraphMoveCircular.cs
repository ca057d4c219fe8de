namespace Veltelio.Postprocessor.Controls.OutputView
{
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// Part of the PostDB option file model.
  /// Represents a circular move
  /// </summary>
  public class domGraphMoveCircular : domGraphMoveBase
  {
    /// <summary>
    /// Private so that every circular move gets an end point through the public constructor.
    /// </summary>
    private domGraphMoveCircular()
    {
    }

    /// <summary>
    /// Initialises a new instance of the <see cref="domGraphMoveCircular"/> class.
    /// </summary>
    /// <param name="a_endVector">The end vector.</param>
    public domGraphMoveCircular(domVector3D a_endVector)
      : base(a_endVector)
    {
    }

    #region Properties
    /// <summary>
    /// Gets or sets the centre.
    /// </summary>
    /// <value>
    /// The centre.
    /// </value>
    public domVector3D Centre { get; set; }

    /// <summary>
    /// Gets or sets the vector normal.
    /// </summary>
    /// <value>
    /// The vector normal.
    /// </value>
    public domVector3D VectorNormal { get; set; }

    /// <summary>
    /// Gets the type.
    /// </summary>
    /// <value>
    /// The type.
    /// </value>
    public override eMoveType Type
    {
      get { return eMoveType.Circular; }
    }
    #endregion

    #region Visitor
    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="a_visitor">The visitor.</param>
    public override void Accept(IDebugGraphicalModelVisitor a_visitor)
    {
      // There are no child elements, so the VisitStart result only decides whether VisitEnd is
      // called.
      if (a_visitor.VisitStart(this))
      {
        a_visitor.VisitEnd(this);
      }
    }
    #endregion
  }
}
