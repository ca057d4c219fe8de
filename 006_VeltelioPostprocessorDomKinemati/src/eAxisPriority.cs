namespace Veltelio.Postprocessor.Dom.Kinematics
{
  #region enum eAxisPriority

  /// <summary>
  /// Priority of a machine axis.
  /// </summary>
  public enum eAxisPriority
  {
    /// <summary>
    /// Normal priority.
    /// </summary>
    Normal
  }
  #endregion
}
