using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Read-only view of a rotary axis.
  /// </summary>
  [Guid("D821EE3E-DCD9-4CEC-92EA-6F16B0AA1136"), ComVisible(true)] public interface IAxisRotaryRO : IAxisRO
  {
    Point3D Origin { get; }
  }
}
