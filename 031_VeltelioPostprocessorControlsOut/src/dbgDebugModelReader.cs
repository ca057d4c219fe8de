/*
 * Reads a post-processor debug database (SQLite) together with its companion text output file and
 * rebuilds a tree of debug commands, blocks and block items from them. ReadCommands opens the
 * database and a FileStream on the text file, then for each row of 'responses' ReadSingleCommand
 * pushes the command on m_parentElements, ReadBlockList walks its 'blocks' rows, and
 * ReadSingleElement sends each 'block_items' row to a reader that pulls its text from the stream
 * by offset and length. Nested commands and structures push themselves on the same stack, so
 * CurrentParentCommand decides where each new element lands. Running fields such as
 * TextLineNumber, m_blockIndex and m_absoluteBlockPosition carry state from one read to the next,
 * so the readers depend on this call order. The other public methods open the connection as needed
 * to read graph points, bounds, parameter values and line-to-command maps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  /// <summary>
  /// Pairs one debug database with the optfile that defines its keys; the optfile's Commands,
  /// Parameters, Structures, Tables and Texts maps turn the codes stored in the database into
  /// display names.
  /// </summary>
  [System.Runtime.Remoting.Contexts.Synchronization]
  public class dbgDebugModelReader : System.ComponentModel.Component
  {
    public dbgDebugModelReader(Veltelio.Postprocessor.Dom.Optfile.domOptfile a_optFile, string a_dbPath)
    {
      m_optFile = a_optFile;

      // A path counts as a network path only when it starts with exactly two backslashes, e.g.
      // "\\server\share\a.dppdbg" gives 2, while a local drive path gives 0 and three leading
      // backslashes give 3.
      bool b_isNetwork = a_dbPath.TakeWhile(c => c == '\\').Count() == 2; //Is Path network?

      // The network flag is passed as the connection constructor's second argument; the connection
      // is only created here and is opened later by each reading method.
      m_dbConnection = new System.Data.SQLite.SQLiteConnection(string.Format("Data Source={0};", a_dbPath), b_isNetwork);

      // The text file path is the database path with its last ".dppdbg" removed, e.g.
      // "part.nc.dppdbg" gives "part.nc"; a path without ".dppdbg" makes LastIndexOf return -1 and
      // Remove throw.
      m_textFileInfo = new System.IO.FileInfo(a_dbPath.Remove(a_dbPath.LastIndexOf(".dppdbg"), 7));
    }

    #region Types and constants

    /// <summary>
    /// Provides sinchronization to the static objects
    /// </summary>
    protected static object s_sync = 0;
    #endregion

    #region Properties

    /// <summary>
    /// Return textFileInfo.
    /// </summary>
    /// <value>The text file info.</value>
    /// <returns>FileInfo</returns>
    public System.IO.FileInfo TextFileInfo
    {
      get 
      {
        return m_textFileInfo;
      }
    }

    /// <summary>
    /// Top of the parent stack, the element new children belong to, or null while nothing has been
    /// pushed.
    /// </summary>
    private dbgParentElementBase CurrentParentElement
    {
      get
      {
        if (m_parentElements.Count == 0)
        {
          return null;
        }

        return m_parentElements.Peek();
      }
    }

    /// <summary>
    /// Calculates the number of total commands (active, inactive or unknown).
    /// Direct access to the property maybe inefficient
    /// </summary>
    /// <value>Total count of commands</value>
    public int TotalCommandCount
    {
      get
      {
        if (m_dbConnection == null) // Check for is initialised
        {
          return 0;
        }

        // Counted once and cached, with -1 meaning not read yet, so later calls return the first
        // count even if the database changes; it counts every row of 'responses', including rows
        // ReadCommands skips as deleted or inactive.
        if (m_totalCommandCount == -1) // If value wasn't initialised yet
        {
          // The connection is opened only if it is closed and closed again only in that case, so a
          // caller already holding it open keeps it open.
          bool b_openedHere = false;

          if (m_dbConnection.State == System.Data.ConnectionState.Closed)
          {
            m_dbConnection.Open();
            b_openedHere = true;
          }

          try
          {
            var record = ExecuteSQL("SELECT COUNT(rowid) FROM 'responses';").FirstOrDefault();

            if (record != null)
            {
              m_totalCommandCount = record.GetInt32(0);
            }
            else
            {
              m_totalCommandCount = 0;
            }
          }
          finally
          {
            if (b_openedHere)
            {
              m_dbConnection.Close();
            }
          }
        }

        return m_totalCommandCount;
      }
    }

    /// <summary>
    /// Taken from the 'general' row with id '0' each time ReadCommands starts; 1 until then.
    /// </summary>
    public int NestingLevel
    {
      get
      {
        return m_iNestingLevel;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Decodes up to a_length bytes at byte offset a_start of the text file with the system default
    /// encoding; a short read near the end of the file yields fewer characters rather than trailing
    /// zeros, and a missing file yields an empty string.
    /// </summary>
    private string GetTextFromStream(long a_start, int a_length)
    {
      if (!File.Exists(m_textFileInfo.FullName))
      {
        return string.Empty;
      }

      byte[] textBytes = new byte[a_length];
      int readCount = ReadBytesFromStream(ref textBytes, a_start, a_length);

      return System.Text.Encoding.Default.GetString(textBytes, 0, readCount);
    }

    /// <summary>
    /// Reads through m_stream, which ReadCommands opens, so it works only while a ReadCommands
    /// enumeration is running. The start is clamped into the file: with a 100-byte file a start of
    /// 150 becomes 99 and a start of -5 becomes 0. Locking the static s_sync keeps each
    /// seek-and-read pair together across all instances.
    /// </summary>
    private int ReadBytesFromStream(ref byte[] a_bytes, long a_start, int a_length)
    {
      a_start = Math.Min(m_textFileInfo.Length - 1, a_start);
      a_start = Math.Max(0, a_start);
      int readCount = 0;

      if (!m_textFileInfo.Exists)
      {
        return readCount;
      }

      lock (s_sync)
      {
        m_stream.Position = a_start;
        readCount = m_stream.Read(a_bytes, 0, a_length);
      }

      return readCount;
    }

    /// <summary>
    /// Read info needed for the graphic output.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<GraphInfoList> ReadGraphInfo()
    {
      // Keys are read by position: index 0, the empty key, stands for the command id column, so
      // index i matches column i of 'graph' for x through nz. The dictionary also carries values
      // between rows: a column that is not a double keeps the previous row's value, e.g. row 1
      // with x = 5.0 and row 2 with NULL in x both report 5.0; before any double arrives the value
      // is 0.0.
      Dictionary<string, object> graphValues = new Dictionary<string, object> {{string.Empty, 0.0},
                                                                               {"x", 0.0},
                                                                               {"y", 0.0},
                                                                               {"z", 0.0},
                                                                               {"cx", 0.0},
                                                                               {"cy", 0.0},
                                                                               {"cz", 0.0},
                                                                               {"nx", 0.0},
                                                                               {"ny", 0.0},
                                                                               {"nz", 0.0}};

      // As an iterator this opens the connection at the first MoveNext and closes it when
      // enumeration ends or the enumerator is disposed, so callers should enumerate to the end or
      // dispose it.
      try
      {
        m_dbConnection.Open();

        foreach (var record in (this.ExecuteSQL("SELECT * FROM graph")))
        {
          GraphInfoList result = new GraphInfoList();

          result.CommandId = record.GetString(0);

          for (int i = 1; i < 10; ++i)
          {
            string valueName = graphValues.Keys.ElementAt(i);
            object newValue = record.GetValue(i);

            if (newValue is double)
            {
              graphValues[valueName] = newValue;
            }

            result.Add(valueName, graphValues[valueName]);
          }

          yield return result;
        }
      }
      finally
      {
        m_dbConnection.Close();
      }
    }

    /// <summary>
    /// Read the bounds values from db file
    /// </summary>
    /// <returns>GraphInfoList</returns>
    public GraphInfoList ReadBoundInfo()
    {
      GraphInfoList result = new GraphInfoList();

      m_dbConnection.Open();

      // Each of the six bounds is a separate query on 'general', and First throws if its row is
      // missing.
      result.Add("xmin", ExecuteSQL("SELECT value FROM general WHERE id = 'xmin'").First().GetDouble(0));

      result.Add("ymin", ExecuteSQL("SELECT value FROM general WHERE id = 'ymin'").First().GetDouble(0));

      result.Add("zmin", ExecuteSQL("SELECT value FROM general WHERE id = 'zmin'").First().GetDouble(0));

      result.Add("xmax", ExecuteSQL("SELECT value FROM general WHERE id = 'xmax'").First().GetDouble(0));

      result.Add("ymax", ExecuteSQL("SELECT value FROM general WHERE id = 'ymax'").First().GetDouble(0));

      result.Add("zmax", ExecuteSQL("SELECT value FROM general WHERE id = 'zmax'").First().GetDouble(0));

      m_dbConnection.Close();

      return result;
    }

    /// <summary>
    /// Finds opfile satellite by optfile id.
    /// When none found returns the main optfile
    /// </summary>
    /// <param name="a_id">Optfile Id</param>
    /// <returns>domOptfile</returns>
    private domOptfile FindOptfile(string a_id)
    {
      // A satellite whose Id matches is returned; with no match the main optfile is returned.
      return (m_optFile.OptfileSatellites.Values.FirstOrDefault(o => o.Id == a_id) ?? m_optFile) as domOptfile;
    }

    /// <summary>
    /// Lazy: the command runs only when the result is enumerated, and command and reader are
    /// disposed when that enumeration ends. Nothing here opens the connection, so it must already
    /// be open when enumeration starts.
    /// </summary>
    private IEnumerable<DbDataRecord> ExecuteSQL(string a_expression, params SQLiteParameter[] a_parameters)
    {      
      using (System.Data.SQLite.SQLiteCommand sqlCommand = new System.Data.SQLite.SQLiteCommand(a_expression, m_dbConnection))
      {
        sqlCommand.Parameters.AddRange(a_parameters);

        using (System.Data.SQLite.SQLiteDataReader reader = sqlCommand.ExecuteReader())
        {
          var itr = reader.GetEnumerator();

          while (itr.MoveNext())
          {
            yield return itr.Current as DbDataRecord;
          }
        }
      }//using
    }

    /// <summary>
    /// Returns the first column of the first row as a long, or 0 when it is NULL; the cast expects
    /// SQLite to return an integer, as COUNT does.
    /// </summary>
    private long ExecuteSQLScalar(string a_expression)
    {
      using (System.Data.SQLite.SQLiteCommand sqlCommand = new System.Data.SQLite.SQLiteCommand(a_expression, m_dbConnection))
      {
        try
        {
          object res = sqlCommand.ExecuteScalar();

          if (res is System.DBNull)
          {
            return 0;
          }

          return (long)res;
        }
        catch (Exception e)
        {
          throw e;
        }
      }
    }

    /// <summary>
    /// Gets the id of the Optfile.
    /// Returns empty string when none found
    /// </summary>
    /// <param name="a_dbRecord">A_db record.</param>
    /// <returns>System.String. If none found - returns string.Empty</returns>
    private string GetOptfileId(DbDataRecord a_dbRecord)
    {
      // The last optfile row id and its name are cached, so rows with optfile 3, 3, 4 run the
      // lookup only twice; the -1 start value forces a lookup on the first call.
      int optfileId = a_dbRecord.GetInt32(0);

      if (m_currentOptfileIndex != optfileId)
      {
        m_currentOptfileIndex = optfileId;

        m_currentOptfileId = ExecuteSQL(string.Format("Select name from optfiles where rowid = {0}", m_currentOptfileIndex)).First().GetString(0);
      }

      return m_currentOptfileId;
    }

    /// <summary>
    /// Columns of 'responses' as read here: 0 optfile row id, 1 command key, 2 advanced function, 3
    /// active flag (1 = active), 4 line count, 6 first text line, 7 the rowid appended by 'SELECT
    /// *, rowid'. A key missing from the optfile returns null, except "PC", which becomes a
    /// "Permanent Comment" command.
    /// </summary>
    public dbgCommand ReadSingleCommand(DbDataRecord a_dbRecord, bool a_b_readInactiveCommands)
    {
      dbgCommand cmd = null;

      string commandName_key = a_dbRecord.GetString(1);
      string commandName = string.Empty;

      if (!m_optFile.Commands.ContainsKey(commandName_key))
      {
        if (commandName_key != "PC")
        {
          return cmd;
        }
        else
        {
          commandName = "Permanent Comment";
        }
      }
      else
      {
        commandName = m_optFile.Commands[commandName_key].Name;
      }

      var optfileId = GetOptfileId(a_dbRecord);

      // With an empty optfile name the command keeps the optfile of the previous command.
      if (!string.IsNullOrEmpty(optfileId))
      {
        m_curOptfile = FindOptfile(optfileId);
      }

      // TextLineNumber is still the value left by the last block read, not one taken from this
      // row.
      cmd = dbgCommand.Create(commandName_key, commandName, TextLineNumber);
      cmd.FirstLineNumber = a_dbRecord.GetInt32(6);
      cmd.AdvancedFunction = a_dbRecord.GetString(2);
      cmd.LinesCount = a_dbRecord.GetInt32(4);
      cmd.CommandState = a_dbRecord.GetInt32(3) == 1 ? eCommandState.Active : eCommandState.Inactive;
      cmd.Optfile = m_curOptfile;
      cmd.RowId = (int)a_dbRecord.GetInt64(7);

      // Pushing the command makes it CurrentParentCommand for ReadBlockList and every reader below
      // it; the pop afterwards leaves the stack as it was for the next command.
      m_parentElements.Push(cmd);

      ReadBlockList(cmd, a_b_readInactiveCommands);

      m_parentElements.Pop();

      return cmd;
    }

    public long Position
    {
      get
      {
        return m_position;
      }
    }

    /// <summary>
    /// Yields the commands with zero-based indices a_firstCmd to a_lastCmd, holding the text stream
    /// and the connection open for the duration of the enumeration.
    /// </summary>
    public virtual IEnumerable<dbgCommand> ReadCommands(long a_firstCmd, long a_lastCmd, int a_startPosition, bool a_readInactiveCommands)
    {      
      try
      {
        m_stream = new FileStream(m_textFileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
        m_absoluteBlockPositionIncrement = 0;

        if (m_dbConnection.State == System.Data.ConnectionState.Closed)
        {
          m_dbConnection.Open();

          this.ExecuteSQL("PRAGMA count_changes = false");
          this.ExecuteSQL("PRAGMA journal_mode = OFF");
          this.ExecuteSQL("PRAGMA synchronous = OFF");
          this.ExecuteSQL("PRAGMA temp_store = MEMORY");
          this.ExecuteSQL("PRAGMA locking_mode = EXCLUSIVE");
          this.ExecuteSQL("PRAGMA cache_size = 8000");
        }

        // The nesting level is stored as a double in 'general' and truncated to int.
        m_iNestingLevel = (int)ExecuteSQL("SELECT value FROM general WHERE id = '0'").First().GetDouble(0);

        // -1 means no upper bound: the total row count stands in for the last index.
        if (a_lastCmd == -1)
        {
          a_lastCmd = this.ExecuteSQLScalar("SELECT count(*) FROM 'responses'");
        }

        // Resets the running positions and the parent stack so a new walk does not inherit state
        // from an earlier one.
        m_absoluteBlockPosition = a_startPosition;
        m_position = 0;
        m_parentElements.Clear();
        dbgCommand cmd = null;

        // Row ids start at 1 and command indices at 0, hence the +1. The LIMIT counts rows, not
        // yielded commands, so skipped rows use up the range: first 0 and last 9 read rowids 1 to
        // 10 and may yield fewer than ten commands.
        foreach (DbDataRecord record in this.ExecuteSQL(string.Format("SELECT *, rowid FROM 'responses' WHERE rowid >= {0} LIMIT 0, {1}", a_firstCmd + 1, a_lastCmd - a_firstCmd + 1)))
        {          
          // Column 5 set to 1 marks a deleted row.
          if (record.GetInt32(5) == 1)
          {
            continue;
          }

          if (!a_readInactiveCommands && record.GetInt32(3) == 0) //reading inactive commands is enabled
          {
            continue;
          }

          // A null command (unknown key) is still yielded once and then ends the enumeration.
          yield return cmd = ReadSingleCommand(record, a_readInactiveCommands);

          if (cmd == null)
          {
            break;
          }
        }//foreach command
      }
      finally
      {
        // Runs when enumeration ends or the enumerator is disposed; the connection is closed here
        // even if it was already open before the call.
        m_dbConnection.Close();

        m_stream.Dispose();
      }
    }

    /// <summary>
    /// Walks backwards from command a_cmdNumber, and since a name already present is never
    /// overwritten, the latest value wins, e.g. Feed 100 at command 10 beats Feed 50 at command 8.
    /// Stops after command 1 or once a_values has as many entries as DebugTooltipParameters; the
    /// do-while reads a_cmdNumber once even when it is below 1.
    /// </summary>
    public void ReadStatesValues(Dictionary<string, string> a_values, int a_cmdNumber)
    {
      m_dbConnection.Open();
      
      do
      {
        ReadStatesValuesForCommand(a_values, a_cmdNumber);

        --a_cmdNumber;
      }
      while ((a_cmdNumber >= 1) && (a_values.Count < m_optFile.DebugTooltipParameters.Count));

      m_dbConnection.Close();
    }

    private void ReadStatesValuesForCommand(Dictionary<string, string> a_values, int a_cmdNumber)
    {
      //read all the parameters for this command.
      foreach (var record in ExecuteSQL(string.Format("SELECT * FROM 'parameter_values' WHERE command = {0}", a_cmdNumber)))
      {
        // In 'parameter_values' column 1 is the parameter code and column 2 its value; codes
        // unknown to the optfile are ignored and values are stored under the parameter's display
        // name.
        var paramCode = record.GetString(1);

        if (m_optFile.Parameters.ContainsKey(paramCode))
        {
          var paramVal = record.GetString(2);

          var parameter = m_optFile.Parameters[paramCode];

          if (!a_values.ContainsKey(parameter.Name))
          {
            a_values.Add(parameter.Name, paramVal);
          }
        }
      }
    }

    /// <summary>
    /// Running text line number: set from each block row by ReadSingleBlock and
    /// ReadParentElementBase and read when the next commands, blocks and elements are created.
    /// </summary>
    public int TextLineNumber { get; set; }
   
    /// <summary>
    /// Sends each 'blocks' row of the command to the reader for its type (column 2), skipping
    /// unknown types. Elements go to CurrentParentCommand, resolved from the parent stack, so the
    /// caller must push the command first.
    /// </summary>
    private void ReadBlockList(dbgCommand a_command, bool a_b_readInactiveCommands)
    {
      eBlockType blockType = eBlockType.Unknown;

      foreach (var record in ExecuteSQL(string.Format("SELECT *, rowid FROM 'blocks' WHERE command = {0}", a_command.RowId)))
      {
        // The increment is per block: ReadSingleElement raises it to the tallest item and
        // ReadSingleBlock adds it to m_absoluteBlockPosition.
        m_absoluteBlockPositionIncrement = 0;
        blockType = (eBlockType)record.GetInt32(2);

        switch (blockType)
        {
          case eBlockType.Block:
            ReadSingleBlock(record);
            break;

          case eBlockType.NestedCommand:
            ReadNestedCommand(CurrentParentCommand, record, a_b_readInactiveCommands);
            break;

          case eBlockType.Table:
            ReadTable(CurrentParentCommand, record);
            break;

          case eBlockType.NestedText:
            ReadNestedText(CurrentParentCommand, record);
            break;          
        }
      }

      // A command that read no blocks gets one empty block. blockType holds the last row's type,
      // or Unknown when there were no rows; only a trailing nested command skips the one-line
      // position bump.
      if (CurrentParentCommand.Blocks.Count == 0)
      {
        if (blockType != eBlockType.NestedCommand)
        {
          ++m_absoluteBlockPosition;
        }

        CurrentParentCommand.Blocks.Add(dbgBlock.Create(CurrentParentCommand, TextLineNumber));
      }
    }

    /// <summary>
    /// When the parent element not a command - gets its parent that is a command
    /// </summary>
    /// <value>The parent command.</value>
    private dbgCommand CurrentParentCommand
    {
      // Walks from the stack top up the ParentElement chain to the first dbgCommand, e.g. a
      // structure whose parent is a command yields that command; null when the stack is empty or
      // the chain ends without a command.
      get
      {
        dbgParentElementBase tempElement = null;

        if (CurrentParentElement != null)
        {
          tempElement = CurrentParentElement;

          while (!(tempElement is dbgCommand))
          {
            tempElement = tempElement.ParentElement;

            if (tempElement == null)
            {
              break;
            }
          }
        }

        return tempElement as dbgCommand;
      }
    }

    /// <summary>
    /// Reads single block record and adds child elements of all available types.
    /// </summary>
    /// <param name="a_dbRecord">A_db record.</param>
    private void ReadSingleBlock(DbDataRecord a_dbRecord)
    {
      // Block row columns as used here: 3 block index, 4 text line number, 5 the key that links
      // its 'block_items' rows.
      long blockStart = a_dbRecord.GetInt64(5);

      m_blockIndex = a_dbRecord.GetInt32(3);
      TextLineNumber = a_dbRecord.GetInt32(4);

      dbgBlock curBlock = (dbgBlock.Create(CurrentParentCommand, TextLineNumber));
      CurrentParentCommand.Blocks.Add(curBlock);

      foreach (var record in (ExecuteSQL(string.Format("SELECT *, rowid FROM 'block_items' WHERE block = {0}", blockStart))))
      {
        ReadSingleElement(record);
      }

      // Advances the absolute position by the line count of the tallest item, e.g. items of 1, 3
      // and 2 lines add 3.
      m_absoluteBlockPosition += m_absoluteBlockPositionIncrement;
    }

    private void ReadSimpleText(DbDataRecord a_dbRecord)
    {
      // 'block_items' columns used by the item readers: 1 text offset, 2 text length, 4 name key,
      // 5 line number.
      long textStart = a_dbRecord.GetInt32(1);
      int textLength = a_dbRecord.GetInt32(2);
      string text = GetTextFromStream(textStart, textLength);
      dbgCommand cmd = m_parentElements.Peek() as dbgCommand;

      // When the stack top is a command, a trailing newline (two characters) is dropped, and if
      // that command has no block yet a block with line -1 is created for the text and the method
      // returns. All other text goes to the last block of the current command; text under a
      // structure keeps its newline.
      if ((cmd != null) && (text.EndsWith(Environment.NewLine)))
      {
        text = text.Substring(0, text.Length - 2);

        if (cmd.Blocks.Count == 0)
        {
          cmd.Blocks.Add(dbgBlock.Create(cmd, -1));
          cmd.Blocks[0].Add(dbgStaticText.Create(text, CurrentParentElement, textStart));
          return;
        }
      }

      CurrentParentCommand.Blocks.Last().Add(dbgStaticText.Create(text, CurrentParentElement, textStart));
    }

    private void ReadNestedCommand(dbgCommand a_command, DbDataRecord a_dbRecord, bool a_b_readInactiveCommands)
    {
      string commandName_key = string.Empty;
      int commandLineNumber = a_dbRecord.GetInt32(3);
      string blockNestCmdAdvFunc = string.Empty;
      // Column 1 of the block row is the 'responses' rowid of the nested command; only the first
      // matching row is used. Column 3 is its command line number and column 4 its first line
      // number.
      string blockNestedCommandCode = a_dbRecord.GetString(1);
      int rowId = 0;

      foreach (var record in (ExecuteSQL("SELECT *, rowid FROM 'responses' WHERE rowid = @rowid", new SQLiteParameter("@rowid", blockNestedCommandCode))))
      {
        commandName_key = record.GetString(1);
        rowId = (int)record.GetInt64(7);
        blockNestCmdAdvFunc = record.GetString(2);
        break;
      }

      // Skipping depends on the state in the optfile definition, not on the response row's active
      // flag.
      if ((m_optFile.Commands[commandName_key].State == eCommandState.Inactive) && !a_b_readInactiveCommands)
      {
        return;
      }

      dbgBlock curBlock = dbgBlock.Create(CurrentParentElement as dbgCommand, TextLineNumber);
      CurrentParentCommand.Blocks.Add(curBlock);

      dbgNestedCommand child = dbgNestedCommand.Create(commandName_key, m_optFile.Commands[commandName_key].Name, commandLineNumber, TextLineNumber);
      CurrentParentCommand.Blocks.Last().Add(child);

      child.Optfile = m_curOptfile;
      child.AdvancedFunction = blockNestCmdAdvFunc;

      child.ParentElement = CurrentParentElement;
      // The child becomes the stack top so the blocks ReadBlockList reads below nest under it; it
      // is popped once they are read.
      m_parentElements.Push(child);// <------------------------Adding parental element

      child.CommandState = m_optFile.Commands[commandName_key].State;
      child.FirstLineNumber = a_dbRecord.GetInt32(4);
      child.RowId = rowId;

      ReadBlockList(child, a_b_readInactiveCommands);

      // With the child still on the stack, the new block takes the text line of the first block of
      // the command CurrentParentCommand now resolves to.
      if (CurrentParentCommand.Blocks.Count > 0)
      {
        curBlock.TextLineNumber = CurrentParentCommand.Blocks.First().TextLineNumber;
      }

      m_parentElements.Pop();
    }

    /// <summary>
    /// Adds a structure to the current block and pushes it, so items up to the matching
    /// StructureEnd get it as parent element; column 4 is its key and column 1 is passed to Create.
    /// </summary>
    private void ReadStructureStart(DbDataRecord a_dbRecord)
    {
      string structureName_key = a_dbRecord.GetString(4);
      int indexInArray = -1;

      string optString = string.Empty;

      if (!string.IsNullOrEmpty(optString))
      {
        indexInArray = Convert.ToInt32(optString);
      }

      dbgStructure child = dbgStructure.Create(structureName_key, m_optFile.Structures[structureName_key].Name, indexInArray, a_dbRecord.GetInt32(1));
      child.ParentElement = CurrentParentElement;
      m_parentElements.Push(child);

      CurrentParentCommand.Blocks.Last().Add(child);
    }

    /// <summary>
    /// Pops whatever is on top of the stack, so structure start and end rows must pair up within a
    /// block.
    /// </summary>
    private void ReadStructureEnd(DbDataRecord a_dbRecord)
    {
      m_parentElements.Pop();
    }    

    /// <summary>
    /// As in ReadNestedText, the first item of the block supplies key and text, a new block is
    /// added for the element, and an empty key leaves the name empty instead of looking it up.
    /// </summary>
    private void ReadTable(dbgCommand a_command, DbDataRecord a_dbRecord)
    {
      string commandValue = string.Empty;
      string commandName_key = ReadParentElementBase(a_command, a_dbRecord, out commandValue);

      CurrentParentCommand.Blocks.Add(dbgBlock.Create(CurrentParentCommand, TextLineNumber));
      string name = string.Empty;

      if (!string.IsNullOrEmpty(commandName_key))
      {
        name = m_optFile.Tables[commandName_key].Name;
      }

	    dbgTable child = dbgTable.Create(commandName_key, name, commandValue, m_blockIndex, -1, TextLineNumber, CurrentParentElement);
      CurrentParentCommand.Blocks.Last().Add(child);
    }

    private void ReadNestedText(dbgCommand a_command, DbDataRecord a_dbRecord)
    {
      string commandValue = string.Empty;
      string commandName_key = ReadParentElementBase(a_command, a_dbRecord, out commandValue);

      CurrentParentCommand.Blocks.Add(dbgBlock.Create(CurrentParentCommand, TextLineNumber));
	    string name = string.Empty;

      if (!string.IsNullOrEmpty(commandName_key))
      {
        name = m_optFile.Texts[commandName_key].Name;
      }

      dbgNestedText child = dbgNestedText.Create(commandName_key, name, commandValue, m_blockIndex, -1, TextLineNumber, CurrentParentElement);
      CurrentParentCommand.Blocks.Last().Add(child);
    }

    /// <summary>
    /// Reads the base parameters for command - nested text and table
    /// </summary>
    /// <param name="a_command">The command to extract parent elements from.</param>
    /// <param name="a_dbRecord">A_db record.</param>
    /// <param name="a_sValue">out parameter - the text of the element.</param>
    /// <returns>Name of the element - name_key</returns>
    private string ReadParentElementBase(dbgCommand a_command, DbDataRecord a_dbRecord, out string a_sValue)
    {
      // Sets m_blockIndex and TextLineNumber from the block row, then reads only the first of its
      // 'block_items' rows; with no items, key and text come back empty. The element counts as one
      // line in m_absoluteBlockPosition.
      m_blockIndex = a_dbRecord.GetInt32(3);
      TextLineNumber = a_dbRecord.GetInt32(4);

      string name_key = string.Empty;
      string text = string.Empty;
      int textLength;
      long textStart;

      foreach (var record in ExecuteSQL(string.Format("SELECT *, rowid FROM 'block_items' WHERE block = {0}", a_dbRecord.GetInt64(5))))
      {        
        textStart = record.GetInt32(1);
        textLength = record.GetInt32(2);
        name_key = record.GetString(4);
        text = GetTextFromStream(textStart, textLength);

        break;
      }

      ++m_absoluteBlockPosition;
      a_sValue = text;

      return name_key;
    }

    private void ReadText(DbDataRecord a_dbRecord)
    {
      // Column 5 is the item's own line number; ReadComment reads the same columns.
      int lineNumber = a_dbRecord.GetInt32(5);
      long textStart = a_dbRecord.GetInt32(1);
      int textLength = a_dbRecord.GetInt32(2);
      string text = GetTextFromStream(textStart, textLength);

      CurrentParentCommand.Blocks.Last().Add(dbgText.Create(text, m_blockIndex, lineNumber, textStart, CurrentParentElement));
    }

    private void ReadComment(DbDataRecord a_dbRecord)
    {
      int lineNumber = a_dbRecord.GetInt32(5);
      long textStart = a_dbRecord.GetInt32(1);
      int textLength = a_dbRecord.GetInt32(2);
      string text = GetTextFromStream(textStart, textLength);

      CurrentParentCommand.Blocks.Last().Add(dbgComment.Create(text, m_blockIndex, lineNumber, textStart, CurrentParentElement));
    }

    private void ReadParameter(DbDataRecord a_dbRecord)
    {
      string optValue = string.Empty;
      long textStart = a_dbRecord.GetInt32(1);
      int textLength = a_dbRecord.GetInt32(2);
      string name_key = a_dbRecord.GetString(4);
      string text = GetTextFromStream(textStart, textLength);
      int lineNumber = a_dbRecord.GetInt32(5);

      // The display name comes from the optfile's Parameters by the key in column 4.
      CurrentParentCommand.Blocks.Last().Add(dbgParameter.Create(name_key, m_optFile.Parameters[name_key].Name, text, m_blockIndex, lineNumber, optValue, textStart, CurrentParentElement));
    }

    /// <summary>
    /// Reads single debugBlockRecord of any type
    /// </summary>
    /// <param name="a_dbRecord">A_db record.</param>
    private void ReadSingleElement(DbDataRecord a_dbRecord)
    {
      // Column 0 selects the item type; unknown types add nothing.
      switch ((eBlockItemType)a_dbRecord.GetInt32(0)) //BlockItems : type
      {
        case eBlockItemType.Text:
          ReadText(a_dbRecord);
          break;

        case eBlockItemType.Parameter:
          ReadParameter(a_dbRecord);
          break;

        case eBlockItemType.SimpleText:
          ReadSimpleText(a_dbRecord);
          break;

        case eBlockItemType.Comment:
          ReadComment(a_dbRecord);
          break;

        case eBlockItemType.StructureStart:
          ReadStructureStart(a_dbRecord);
          break;

        case eBlockItemType.StructureEnd:
          ReadStructureEnd(a_dbRecord);
          break;
      }

      // After each item, the last element of the current block is measured and the block increment
      // raised to its line count when larger; the cast requires that element to implement
      // IValuate.
      IDebugBlockItem lastChild = CurrentParentCommand.Blocks.Last().LastOrDefault();
      if ((lastChild != null))
      {
        m_absoluteBlockPositionIncrement = Math.Max(m_absoluteBlockPositionIncrement, GeneralControls.uicStringHelper.GetLinesCount(((IValuate)lastChild).Value));
      }
    }

    public void InitialiseLinePositions(List<long> a_preloadedData, Dictionary<int, int> a_absoluteNumderByTextLineNumber, bool a_readInactiveCommands)
    {
      a_preloadedData.Clear();
      a_absoluteNumderByTextLineNumber.Clear();

      if (m_dbConnection.State == System.Data.ConnectionState.Closed)
      {
        m_dbConnection.Open();
      }

      foreach (var record in (this.ExecuteSQL("SELECT *, rowid FROM 'responses'")))
      {
        if (record.GetInt32(5) == 1)
        {
          // Do not process deleted rows.
          continue;
        }

        if (!a_readInactiveCommands && record.GetInt32(3) == 0)
        {
          //Skip inactive if "show disabled" == false
          continue;
        }

        int lineCount = record.GetInt32(4);
        long cmdIndex = record.GetInt64(7) - 1;
        int textLineN = record.GetInt32(6);

        for (int i = 0; i < lineCount; ++i)
        {
          // With ReadEmptyCommands false, an already mapped text line gets no new row and this
          // command takes over the last row; a mapped line means at least one row exists, so Count
          // - 1 is valid.
          if (!ReadEmptyCommands && a_absoluteNumderByTextLineNumber.ContainsKey(textLineN + i))
          {
            a_preloadedData[a_preloadedData.Count - 1] = cmdIndex;
          }
          else
          {
            a_preloadedData.Add(cmdIndex);
          }

          // A later command covering the same text line takes over its mapping.
          if (!a_absoluteNumderByTextLineNumber.ContainsKey(textLineN + i))
          {
            a_absoluteNumderByTextLineNumber.Add(textLineN + i, a_preloadedData.Count - 1);
          }
          else
          {
            a_absoluteNumderByTextLineNumber[textLineN + i] = a_preloadedData.Count - 1;
          }
        }//for commands lines
      }

      m_dbConnection.Close();
    }
    #endregion

    #region Properties
   
    /// <summary>
    /// True here, so each command line gets its own row in InitialiseLinePositions; a subclass
    /// returning false merges commands that share text lines.
    /// </summary>
    protected virtual bool ReadEmptyCommands
    {
      get
      {
        return true;
      }
    }
    #endregion

    #region Data members

    private FileInfo m_textFileInfo = null;
    /// <summary>
    /// -1 means TotalCommandCount has not been read yet.
    /// </summary>
    private int m_totalCommandCount = -1;

    /// <summary>
    /// Open commands, nested commands and structures during a read; the top decides where new
    /// elements are attached.
    /// </summary>
    private Stack<dbgParentElementBase> m_parentElements = new Stack<dbgParentElementBase>();

    private Veltelio.Postprocessor.Dom.Optfile.domOptfile m_optFile = null;
    /// <summary>
    /// Open only while ReadCommands is being enumerated.
    /// </summary>
    protected FileStream m_stream = null;

    /// <summary>
    /// Optfile of the latest command with a non-empty optfile name, stamped on the commands and
    /// nested commands that follow.
    /// </summary>
    private Veltelio.Postprocessor.Dom.Optfile.domOptfile m_curOptfile = null;
    private SQLiteConnection m_dbConnection = null;

    protected int m_iNestingLevel = 1;
    /// <summary>
    /// Cache key for GetOptfileId; -1 forces the first lookup.
    /// </summary>
    private int m_currentOptfileIndex = -1;
    /// <summary>
    /// Line count of the tallest item in the block being read.
    /// </summary>
    private int m_absoluteBlockPositionIncrement = 0;
    private long m_position = 0;
    private string m_currentOptfileId = string.Empty;
    #endregion

    /// <summary>
    /// Index of the latest block row, stamped on the texts, comments, parameters, tables and nested
    /// texts created from it.
    /// </summary>
    private int m_blockIndex = 0;

    /// <summary>
    /// Running absolute line position of the blocks read, starting at the a_startPosition given to
    /// ReadCommands.
    /// </summary>
    private int m_absoluteBlockPosition = 0;
  }
}
