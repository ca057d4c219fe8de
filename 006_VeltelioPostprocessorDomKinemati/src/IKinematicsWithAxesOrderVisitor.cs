namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Visitor that receives the axes in the order of domKinematics.AxisChain: the table axes from
  /// the innermost outwards, then the head axes.
  /// </summary>
  public interface IKinematicsWithAxesOrderVisitor : IKinematicsVisitor
  {
  }
}
