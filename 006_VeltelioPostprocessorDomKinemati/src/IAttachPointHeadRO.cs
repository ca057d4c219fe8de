using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Read-only view of the head attach point.
  /// </summary>
  [Guid("B81FCDAD-468C-43A6-907C-958E29D885F8"), ComVisible(true)] public interface IAttachPointHeadRO : IAttachPointRO
  {
    Point3D Direction { get; }
    Point3D Orientation { get; }
  }
}
