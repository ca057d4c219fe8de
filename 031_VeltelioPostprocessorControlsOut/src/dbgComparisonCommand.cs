namespace Veltelio.Postprocessor.Controls.OutputView
{
  /// <summary>
  /// Part of the PostDB option file model.
  /// </summary>
  public class dbgComparisonCommand : dbgCommand
  {
    private bool m_hasDifference = false;

    /// <summary>
    /// Default constructor
    /// </summary>
    public dbgComparisonCommand()
    {
    }

    /// <summary>
    /// Initialises an instance of the <see cref="dbgComparisonCommand"/> from a <see cref="dbgCommand"/> object.
    /// </summary>
    /// <param name="a_base">The base command.</param>
    public dbgComparisonCommand(dbgCommand a_base)
    {
      // A null base gives an empty comparison command with default fields instead of throwing.
      if (a_base != null)
      {
        m_advancedFunction = a_base.AdvancedFunction;
        m_blockIndex = a_base.BlockIndex;
        // Blocks and ToolTipStates are shared with the base command and not copied, so changes to
        // one are seen through the other.
        m_blocks = a_base.Blocks;
        m_commandState = a_base.CommandState;
        m_id = a_base.Id;
        m_linesCount = a_base.LinesCount;
        m_name = a_base.Name;
        m_parentElement = a_base.ParentElement;
        m_position = a_base.Position;
        m_toolTipStates = a_base.ToolTipStates;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance has difference.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance has difference; otherwise, <c>false</c>.
    /// </value>
    public bool HasDifference
    {
      get { return m_hasDifference; }
      // Set by whoever runs the comparison; the command itself never computes it.
      set { m_hasDifference = value; }
    }
  }
}
