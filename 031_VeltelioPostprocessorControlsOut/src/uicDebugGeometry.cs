/*
 * Maps each debug element type to at most one geometry element.
 */
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class uicDebugGeometry : Dictionary<eDebugElementType, uicDebugGeometryElement>
  {
  }
}
