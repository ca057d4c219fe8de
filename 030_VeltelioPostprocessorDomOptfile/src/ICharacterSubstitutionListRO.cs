namespace Veltelio.Postprocessor.Dom.Optfile {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Представляет список элементов подстановки символов
  /// </summary>
  [ComVisible(true)]
  [Guid("123152F8-915E-4A77-971B-29AFC8912D71")]
  public interface ICharacterSubstitutionListRO
  {
    /// <summary>
    /// Следует ли удалить при подстановке названий на
    /// английском языке международные символы
    /// </summary>
    bool RemoveInternationalCharacters
    {
      // This flag applies when names are substituted in English.
      get;
    }

    /// <summary>
    /// Возвращает число подстановок в коллекции
    /// </summary>
    int Count
    {
      // The number of entries. Use ContainsKey before Get to test whether a key exists.
      get;
    }

    /// <summary>
    /// Проверяет наличие подстановки по id
    /// </summary>
    bool ContainsKey(string key);

    /// <summary>
    /// Возвращает подстановку по id
    /// </summary>
    ICharacterSubstitutionRO Get(string key);
  }
}
