using FN=Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  #region enum eAxisType

  /// <summary>
  /// Тип рабочей оси станка.
  /// </summary>
  public enum eAxisType
  {
    /// <summary>
    /// Тип оси не определен.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133304")]
    None,
    /// <summary>
    /// Линейная рабочая ось станка.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133311")]
    Linear,
    /// <summary>
    /// Вращательная рабочая ось станка.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133314")]
    Rotary
  }
  #endregion
}
