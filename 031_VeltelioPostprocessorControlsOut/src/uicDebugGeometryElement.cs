namespace Veltelio.Postprocessor.Controls.OutputView
{
  using System.Collections.Generic;
  using System.Drawing;
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// Part of the PostDB option file model.
  /// Helper class. Considered Uic specific.
  /// Hold geometry collections.
  /// </summary>
  public class uicDebugGeometryElement
  {
    /// <summary>
    /// Prevents a default instance of the <see cref="uicDebugGeometryElement"/> class from being created.
    /// </summary>
    private uicDebugGeometryElement()
    {
    }

    /// <summary>
    /// Initialises a new instance of the <see cref="uicDebugGeometryElement"/> class.
    /// </summary>
    /// <param name="a_type">The type of GL geometry element.</param>
    public uicDebugGeometryElement(eDebugElementType a_type)
    {
      // The surface list starts empty and not null. Color and DrawMode keep their defaults until
      // they are set.
      Type = a_type;
      SurfaceList = new List<domSurface>();
    }

    #region Properties
    /// <summary>
    /// Gets or sets the list of surfaces.
    /// </summary>
    /// <value>
    /// The surface list.
    /// </value>
    public List<domSurface> SurfaceList { get; set; }
    #endregion

    /// <summary>
    /// Gets or sets the color of the all surfaces part of this geometry element.
    /// </summary>
    /// <value>
    /// The color.
    /// </value>
    public Color Color { get; set; }

    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>
    /// The type.
    /// </value>
    public eDebugElementType Type { get; set; }

    /// <summary>
    /// Gets or sets the draw mode.
    /// </summary>
    /// <value>
    /// The draw mode.
    /// </value>
    public int DrawMode { get; set; }
  }
}
