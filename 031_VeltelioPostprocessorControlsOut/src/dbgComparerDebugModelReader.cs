namespace Veltelio.Postprocessor.Controls.OutputView
{
  using System.Collections.Generic;
  using System.Linq;
  using Veltelio.Postprocessor.Dom.Fundamental;
  using Veltelio.Postprocessor.Dom.Optfile;

  /// <summary>
  /// Part of the PostDB option file model.
  /// </summary>
  public class dbgComparerDebugModelReader : dbgDebugModelReader
  {
    /// <summary>
    /// Initialises a new instance of the <see cref="dbgComparerDebugModelReader" /> class.
    /// </summary>
    /// <param name="a_optfile"></param>
    /// <param name="a_dbPath"></param>
    public dbgComparerDebugModelReader(domOptfile a_optfile, string a_dbPath)
      : base(a_optfile, a_dbPath)
    {
    }

    /// <summary>
    /// Reads the commands.
    /// </summary>
    /// <param name="a_firstCmd">The first command.</param>
    /// <param name="a_lastCmd">The last command.</param>
    /// <param name="a_startPosition">The start position.</param>
    /// <param name="a_readInactiveCommands">if set to <c>true</c> [a_read inactive commands].</param>
    /// <returns>the sequence</returns>
    public override IEnumerable<dbgCommand> ReadCommands(long a_firstCmd, long a_lastCmd, int a_startPosition,
                                                         bool a_readInactiveCommands)
    {
      // Reads through the base with ReadEmptyCommands already false, and then filters again on the
      // text form of each command.
      var cmd = base.ReadCommands(a_firstCmd, a_lastCmd, a_startPosition, a_readInactiveCommands);
      // Drops commands whose ToString is null or empty, so the comparison lines up only commands
      // that produce output.
      var r = cmd.Where(o => !string.IsNullOrEmpty(o.ToString()));
      var l = r.Count();
      // Both counts enumerate the whole sequence, and r enumerates it again when the caller
      // iterates, so the base read can run several times.
      l = cmd.Count();
      return r;
    }

    /// <summary>
    /// Gets a value indicating whether [read empty commands].
    /// </summary>
    /// <value>
    /// <c>true</c> if [read empty commands]; otherwise, <c>false</c>.
    /// </value>
    protected override bool ReadEmptyCommands
    {
      // Comparison reading never asks the base reader for commands that have no content.
      get { return false; }
    }
  }
}
