namespace Veltelio.Postprocessor.Controls.OutputView
{
  using System.Collections.Generic;

  /// <summary>
  /// Part of the PostDB option file model.
  /// Represents a list of debug block items
  /// </summary>
  public class dbgBlockItemList : List<IDebugBlockItem>
  {
    #region Constructors
    /// <summary>
    /// Initialises a new instance of the <see cref="dbgBlockItemList"/> class.
    /// </summary>
    public dbgBlockItemList()
    {
    }
    #endregion
  }
}
