namespace Veltelio.Postprocessor.Controls.OutputView
{
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// Represents the graphical model of the debug output.
  /// </summary>
  public class domDebugGraphicalModel
  {
    /// <summary>
    /// Initialises a new instance of the <see cref="domDebugGraphicalModel"/> class.
    /// </summary>
    public domDebugGraphicalModel()
    {
      Moves = new domGraphMoveList();
      BoundingBox = new domBoundingBox();
      // The default block is degenerate, with both points set to the default vector.
      BoundBlock = new domBoundBlock();
    }

    /// <summary>
    /// Accepts the specified a_visitor.
    /// </summary>
    /// <param name="a_visitor">The visitor.</param>
    public void Accept(IDebugGraphicalModelVisitor a_visitor)
    {
      if (a_visitor.VisitStart(this))
      {
        Moves.Accept(a_visitor);
        a_visitor.VisitEnd(this);
      }
    }

    /// <summary>
    /// Gets the moves.
    /// </summary>
    /// <value>
    /// The moves.
    /// </value>
    public domGraphMoveList Moves { get; private set; }

    /// <summary>
    /// Gets the bound block.
    /// </summary>
    /// <value>
    /// The bound block.
    /// </value>
    public domBoundBlock BoundBlock { get; private set; }

    /// <summary>
    /// Gets the bounding box.
    /// </summary>
    /// <value>
    /// The bounding box.
    /// </value>
    public domBoundingBox BoundingBox { get; private set; }

    /// <summary>
    /// Sets the view block by two vector points
    /// </summary>
    /// <param name="a_vec1">The vector 1.</param>
    /// <param name="a_vec2">The vector 2.</param>
    public void SetBlock(domVector3D a_vec1, domVector3D a_vec2)
    {
      // Replaces the block, but the bounding box only grows, so earlier extents are kept.
      BoundBlock = new domBoundBlock(a_vec1, a_vec2);
      BoundingBox.Extend(a_vec1);
      BoundingBox.Extend(a_vec2);
    }

    /// <summary>
    /// Adds the move.
    /// </summary>
    /// <param name="a_move">The move.</param>
    public void AddMove(domGraphMoveBase a_move)
    {
      if (Moves.Count == 0)
      {
        // A first move that ends exactly at the zero vector is dropped; after the first move has
        // been added, zero-length end points are accepted.
        if (a_move.EndPoint.Length == 0f)
        {
          return;
        }
      }
      Moves.Add(a_move);
      // Only end points extend the box, so arc bulges between points are not included.
      BoundingBox.Extend(a_move.EndPoint);
    }
  }
}
