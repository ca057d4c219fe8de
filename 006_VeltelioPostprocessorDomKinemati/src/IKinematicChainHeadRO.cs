using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Read-only view of the head chain.
  /// </summary>
  [Guid("53B803F4-3024-476B-B467-C3941B8C2D1B"), ComVisible(true)] public interface IKinematicChainHeadRO
  {
    IAttachPointHeadRO AttachPoint { get; }
    IKinematicsElementArrayListRO Axes { get; }
  }
}
