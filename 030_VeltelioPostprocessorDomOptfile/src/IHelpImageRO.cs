/*
 * Adds a System.Drawing Image getter to the name and identifier inherited from INamedRO and
 * IIdentifiedRO.
 */
namespace Veltelio.Postprocessor.Dom.Optfile {
  using Veltelio.Postprocessor.Dom.Fundamental;
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Представляет help-изображения, прилагаемое к файлу постпроцессора
  /// </summary>
  [ComVisible(true)]
  [Guid("861A6414-2C8A-47cd-994F-2EC245A160B6")]
  public interface IHelpImageRO : INamedRO, IIdentifiedRO {
    Image Image {
      get;
    }
  }
}
