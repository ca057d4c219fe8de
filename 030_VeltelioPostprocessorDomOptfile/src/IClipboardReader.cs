using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  /// Загрузчик обрабатывальщика буфера обмена.
  /// В некоторых ситуациях приходим зависимости от выполняемой среды
  /// </summary>
  public interface IClipboardReader
  {
    /// <summary>
    /// Выполняет загрузку буфера обмена в оптфайл.
    /// Место откуда брать буфер определяется способом реализации интерфейса
    /// </summary>
    /// <returns>Принятые данные</returns>
    domClipboard LoadClipboard();
    /// <summary>
    /// Выполняет загрузку буфера обмена в оптфайл.
    /// Источник дынных явно указан
    /// </summary>
    /// <returns>Принятые данные</returns>
    domClipboard LoadClipboard(String a_xml);
    /// <summary>
    /// Выполняет загрузку буфера обмена в оптфайл.
    /// Источник дынных - провайдер
    /// </summary>
    /// <returns>Принятые данные</returns>
    domClipboard LoadClipboard(IOptfileDataProvider a_dataProvider);
  }
}
