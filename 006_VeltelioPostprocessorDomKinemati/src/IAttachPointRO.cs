using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Read-only view of an attach point.
  /// </summary>
  [Guid("D8FCC11E-1241-4ACF-BF70-7DCBA632DBAA"), ComVisible(true)] public interface IAttachPointRO
  {
    Point3D Origin { get; }
  }
}
