namespace Veltelio.Postprocessor.Dom.Optfile {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Представляет подстановку для символа.
  /// </summary>
  [ComVisible(true)]
  [Guid("FBEA0815-1D92-4AC6-AC00-FEA3DEBA04E9")]
  public interface ICharacterSubstitutionRO
  {
    /// <summary>
    /// Номер элемента
    /// </summary>
    string Id
    {
      // Id is a string key, the same key that ContainsKey and Get on the list take.
      get;
    }

    /// <summary>
    /// Подстановка для символа
    /// </summary>
    string Value
    {
      // The text output in place of the character.
      get;
    }
  }
}
