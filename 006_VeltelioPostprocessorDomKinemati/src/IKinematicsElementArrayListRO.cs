using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Read-only view of a list of kinematics elements.
  /// </summary>
  [Guid("4B56F3A2-F7B9-40D4-81DE-84106F034F55"), ComVisible(true)] public interface IKinematicsElementArrayListRO
  {
    int Count { get; }
    object Get(int index);
  }
}
