using FN=Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  #region enum eMtdType

  /// <summary>
  /// Тип станка.
  /// </summary>
  public enum eMtdType
  {
    /// <summary>
    /// Тип станка не определен.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133312")]
    None,
    /// <summary>
    /// Станок с тремя осями.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133304")]
    Mtd3Axis,
    /// <summary>
    /// Станок с четырьмя осями.
    /// Поворотная ось - ось головки.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133305")]
    Mtd4AxisHead,
    /// <summary>
    /// Станок с четырьмя осями.
    /// Поворотная ось - ось стола.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133306")]
    Mtd4AxisTable,
    /// <summary>
    /// Станок с пятью осями.
    /// Обе поворотные оси - оси головки.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133307")]
    Mtd5AxisHeadHead,
    /// <summary>
    /// Станок с пятью осями.
    /// Поворотные оси - ось стола и ось головки.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133308")]
    Mtd5AxisTableHead,
    /// <summary>
    /// Станок с пятью осями.
    /// Обе поворотные оси - оси стола.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133309")]
    Mtd5AxisTableTable,
    /// <summary>
    /// Внешний (созданный пользователем) тип станка.
    /// </summary>
    [FN.DescriptionLocalisedAttribute("s71133303")]
    External,
    /// <summary>
    /// Five-axis manipulator.
    /// </summary>
    FiveAxesManipulator,
    /// <summary>
    /// Machine with two heads.
    /// </summary>
    TwoHeads,
    /// <summary>
    /// Four-axis lathe.
    /// </summary>
    FourAxisLathe,
    /// <summary>
    /// Machine with two spindles.
    /// </summary>
    DualSpindle
  }
  #endregion
}
