/*
 * Read-only, COM-visible view of a whole machine: its MTD type and path, the linear overtravel
 * bypass flag, and the head and table chains; domKinematics implements it.
 */
using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Read-only view of the machine kinematics.
  /// </summary>
  [Guid("054A19FD-1652-4A2E-9600-86982A0B766F"), ComVisible(true)] public interface IKinematicsRO
  {
    eMtdType MtdType { get; }
    string MtdPath { get; }
    bool BypassLinearAxisOvertravelChecks { get; }
    IKinematicChainHeadRO Head { get; }
    IKinematicChainTableRO Table { get; }
  }
}
