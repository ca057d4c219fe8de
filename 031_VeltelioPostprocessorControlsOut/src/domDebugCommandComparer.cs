namespace Veltelio.Postprocessor.Controls.OutputView
{
  using System.Linq;
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// Used for elements comparison.Uses builtin generic <see cref="domSequenceComparor{T}"/>.
  /// <seealso cref="domSequenceComparor{T}"/>
  /// </summary>
  public class domDebugCommandComparer : domSequenceComparor<dbgCommand>
  {
    #region Constructors
    /// <summary>
    /// Prevents a default instance of the <see cref="domDebugCommandComparer"/> class from being created.
    /// </summary>
    protected domDebugCommandComparer()
    {
    }
    #endregion

    #region Operations
    /// <summary>
    /// Creates this instance.
    /// </summary>
    /// <returns>new domDebugCommandComparer</returns>
    public static domDebugCommandComparer Create()
    {
      return new domDebugCommandComparer();
    }
    #endregion
    #region domSequenceComparor Members
    /// <summary>
    /// Compares the identifiers. 
    /// </summary>
    /// <param name="a_first">A_first.</param>
    /// <param name="a_second">A_second.</param>
    /// <returns>true if the elements are the same</returns>
    protected override bool CompareIdentifier(dbgCommand a_first, dbgCommand a_second)
    {
      // Only the names decide whether two commands count as the same element; Ids and contents
      // play no part in this check.
      return a_first.Name == a_second.Name;
    }
    #endregion
  }
}
