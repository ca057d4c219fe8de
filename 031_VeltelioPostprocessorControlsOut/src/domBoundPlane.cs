namespace Veltelio.Postprocessor.Controls.OutputView
{
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// Part of the PostDB option file model.
  /// </summary>
  public class domBoundPlane
  {
    /// <summary>
    /// Initialises a new instance of the <see cref="domBoundPlane"/> class.
    /// </summary>
    /// <param name="a_corners">The a_corners.</param>
    /// <param name="a_vectorNormal">The a_vector normal.</param>
    public domBoundPlane(domVector3D[] a_corners, domVector3D a_vectorNormal)
    {
      // The normal of the plance.
      this.VectorNormal = a_vectorNormal;
      // The corners array is stored by reference, not copied.
      this.Corners = a_corners;
    }

    #region Properties
    /// <summary>
    /// Gets the normal of the plance.
    /// </summary>
    public domVector3D VectorNormal { get; private set; }

    /// <summary>
    /// Gets the corners.
    /// </summary>
    /// <value>
    /// The corners.
    /// </value>
    public domVector3D[] Corners { get; private set; }
    #endregion
  }
}
