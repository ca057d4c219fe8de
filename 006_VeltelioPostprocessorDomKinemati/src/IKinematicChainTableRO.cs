using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Read-only view of the table chain.
  /// </summary>
  [Guid("9E50DF0E-9E5C-4A7B-B1A6-9AB2F0CA7298"), ComVisible(true)] public interface IKinematicChainTableRO
  {
    IAttachPointRO AttachPoint { get; }
    IKinematicsElementArrayListRO Axes { get; }
  }
}
