namespace Veltelio.Postprocessor.Dom.Optfile {
  using Veltelio.Postprocessor.Dom.Fundamental;
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Состояние одного из членов группы параметров
  /// </summary>
  [ComVisible(true)]
  [Guid("2E69BCF9-C2AF-4DB6-AE3C-4F0162678279")]
  public interface IGroupStateRO
    : IIdentifiedRO
  {
    /// <summary>
    /// Признак того, что параметр является защищенным
    /// </summary>
    bool IsProtected
    {
      // Whether this member is protected.
      get;
    }

    /// <summary>
    /// The member's value as text.
    /// </summary>
    string Value
    {
      get;
    }

    /// <summary>
    /// Реальный номер члена
    /// </summary>
    int Index
    {
      // The actual index of the member, which may differ from its place in the list.
      get;
    }
  }
}
