namespace Veltelio.Postprocessor.Dom.Optfile {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Форматирует сообщения об ошибках, формируемые при обработке
  /// информации об обработке.
  /// </summary>
  [ComVisible(true)]
  [Guid("651284CF-CD0A-4ead-BE15-91CF56B89631")]
  public interface IMessageFormatter
  {
    /// <summary>
    /// Преобразовывает аргумент в отформатированное сообщение
    /// </summary>
    string FormatMessageText(string a_sMessage);

  }
}
