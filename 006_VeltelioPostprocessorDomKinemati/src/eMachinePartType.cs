using FN=Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  #region enum eMachinePartType

  /// <summary>
  /// Содержит типы частей станка.
  /// </summary>
  public enum eMachinePartType
  {
    /// <summary>
    /// Тип не определен.
    /// </summary>
    None,
    /// <summary>
    /// Статическая часть станка.
    /// </summary>
    Static,
    /// <summary>
    /// Головка станка.
    /// </summary>
    Head,
    /// <summary>
    /// Стол станка.
    /// </summary>
    Table
  }
  #endregion
}
