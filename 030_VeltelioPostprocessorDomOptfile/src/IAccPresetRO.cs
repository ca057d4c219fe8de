namespace Veltelio.Postprocessor.Dom.Optfile {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Описывает настройки привязки для подтипа обработки
  /// </summary>
  [ComVisible(true)]
  [Guid("60F3A6CD-35FC-4B53-A328-A6FE132F92E7")]
  public interface IAccPresetRO
  {
    /// <summary>
    /// Имя набора параметров
    /// </summary>
    string Name
    {
      get;
    }

    /// <summary>
    /// Надо ли вводить компенсацию режущего инструмента
    /// </summary>
    bool RTCP
    {
      get;
    }

    /// <summary>
    /// Надо ли вводить компенсацию длины режущего инструмента
    /// </summary>
    bool ToolLengthCompensation
    {
      get;
    }

    /// <summary>
    /// Надо ли вводить компенсацию положения плоскости изделия (G54x)
    /// </summary>
    bool WorkplaneTransformation
    {
      get;
    }
  }
}
