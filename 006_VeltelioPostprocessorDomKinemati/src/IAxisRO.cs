/*
 * Read-only, COM-visible view of one machine axis: its name, type, direction, travel limits,
 * initial and home positions and the unlimited-travel flag; domAxisBase implements it.
 */
using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Read-only view of a machine axis.
  /// </summary>
  [Guid("7EF33AA2-C613-45F0-B853-FEEA9DC11EA1"), ComVisible(true)] public interface IAxisRO
  {
    string Name { get; }
    eAxisType Type { get; }
    Point3D Direction { get; }
    double MinValue { get; }
    double MaxValue { get; }
    double InitValue { get; }
    double Home { get; }
    bool IsUnlimited { get; }
  }
}
