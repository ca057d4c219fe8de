namespace Veltelio.Postprocessor.Dom.Optfile {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Описывает настройки
  ///   механизма автоматического определения типа механизма
  ///   привязки к кинематике станка
  /// </summary>
  [ComVisible(true)]
  [Guid("763045C1-7BCC-416E-8F0D-5A4C06152D11")]
  public interface IAccRO
  {
    /// <summary>
    /// Включен ли механизм
    /// </summary>
    bool Enabled
    {
      get;
    }

    /// <summary>
    /// Точка привязки обработки к кинематике станка
    /// </summary>
    eMachineAttachPoint MachineAttachPoint
    {
      get;
    }

    /// <summary>
    /// Использовать ли для типа обработки 3 оси координаты резца
    /// в системе координат ППИ (в противном случае
    /// бралась точка привязки станка).
    /// </summary>
    bool Mapo3AxisToolTip
    {
      get;
    }

    /// <summary>
    /// Настройки для обработки 3-X (плоской) обработки
    /// </summary>
    IAccPresetRO Preset3axis
    {
      get;
    }

    /// <summary>
    /// Тип обработки 3-X (плоской) обработки
    /// </summary>
    eAccPresetType Preset3axisType
    {
      get;
    }

    /// <summary>
    /// Настройки для обработки 3+2 обработки
    /// </summary>
    IAccPresetRO Preset3plus2
    {
      get;
    }

    /// <summary>
    /// Тип обработки 3+2 обработки
    /// </summary>
    eAccPresetType Preset3plus2axisType
    {
      get;
    }

    /// <summary>
    /// Настройки для обработки 5-осевой обработки
    /// </summary>
    IAccPresetRO Preset5axis
    {
      get;
    }

    /// <summary>
    /// Тип обработки 5-осевой обработки
    /// </summary>
    eAccPresetType Preset5axisType
    {
      get;
    }
    bool SmartAxisModeDetection
    {
      get;
    }
  }
}
