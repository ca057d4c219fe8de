/*
 * Wraps an optfile's formatting settings and string variables so that they can be shown, compared
 * and merged property by property. The top-level wrapper builds its five section wrappers once, in
 * its constructor. Three of them read the same General object, one reads the character
 * substitutions and one reads the string variables. Getters read the live model objects. Setters
 * never assign fields: they pass the value to domModificationManagerEx.ExecuteCommand with the
 * inherited Modifier and a command enum value. The string variable and command wrappers also
 * implement Copy and Remove, which issue commands for moving items between two optfiles.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
  public class domFormatSettingsWrapper : domWrapperBase
  {
    #region Construction

    /// <summary>
    /// The three General-based section wrappers share one domGeneral reference and do not copy it,
    /// so a change made through any one of them shows up in the getters of the others.
    /// </summary>
    public domFormatSettingsWrapper(domOptfile a_optFile)
    {
      m_general = new domGeneralWrapper(a_optFile.General);
      m_blocks = new domBlocksWrapper(a_optFile.General);
      m_NCComments = new domNCCommentsWrapper(a_optFile.General);
      m_substitutions = new domSubstitutionListWrapper(a_optFile.CharacterSubstitutions);
      m_stringVariables = new domStringVariableListWrapper(a_optFile.StringVariableList);
    }

    #endregion // Construction

    #region Properties

    /// <summary>
    /// DisplayName comes from System.ComponentModel. Property grids and TypeDescriptor use it as
    /// the label in place of the property name.
    /// </summary>
    [DisplayName("General")]
    public domGeneralWrapper General
    {
      // Returns the instance built in the constructor, so repeated reads give the same object.
      get { return m_general; }
    }

    [DisplayName("Blocks")]
    public domBlocksWrapper Blocks
    {
      get { return m_blocks; }
    }

    [DisplayName("NCComments")]
    public domNCCommentsWrapper NCComments
    {
      get { return m_NCComments; }
    }

    [DisplayName("Substitutions")]
    public domSubstitutionListWrapper Substitutions
    {
      get { return m_substitutions; }
    }

    [DisplayName("String Variables")]
    public domStringVariableListWrapper StringVariables
    {
      get { return m_stringVariables; }
    }
    #endregion // Properties

    #region Fields

    private domGeneralWrapper m_general;
    private domBlocksWrapper m_blocks;
    private domNCCommentsWrapper m_NCComments;
    private domSubstitutionListWrapper m_substitutions;
    private domStringVariableListWrapper m_stringVariables;

    #endregion // Fields

    #region Inner Classes

    /// <summary>
    /// Groups the block numbering and block formatting fields of domGeneral. Every setter passes
    /// only the new value to its command, with no target object, because each optfile has a single
    /// General section.
    /// </summary>
    public class domBlocksWrapper : domWrapperBase
    {
      #region Construction

      public domBlocksWrapper(domGeneral a_obj)
      {
        m_obj = a_obj;
      }

      #endregion // Construction
      #region Properties

      [Comparable, AllowMerge, DisplayName("Output Block Number")]
      public bool BlockNumberOutput
      {
        get { return m_obj.BlockNumberOutput; }
        // The setter does no checking of its own, including no check that the minimum is below the
        // maximum. The value goes unchanged into the command, and the getter shows only what that
        // command wrote to domGeneral.
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberOutput, value);
        }
      }

      [AllowMerge, Comparable, DisplayName("Output Block Number For Tables")]
      public bool BlockNumberOutputForTables
      {
        get { return m_obj.BlockNumberOutputForTables; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberOutputForTables, value);
        }
      }

      [AllowMerge, Comparable, DisplayName("Output Block Number For Nested Texts")]
      public bool BlockNumberOutputForNestedTexts
      {
        get { return m_obj.BlockNumberOutputForNestedTexts; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberOutputForNestedTexts, value);
        }
      }

      /// <summary>
      /// The start number, the maximum and the increment are doubles, while the every-N-th setting
      /// below is an int. The value given to each command keeps that type.
      /// </summary>
      [Comparable, AllowMerge, DisplayName("Number of Start Block")]
      public double BlockNumberMin
      {
        get { return m_obj.BlockNumberMin; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberMin, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Maximum Block Number")]
      public double BlockNumberMax
      {
        get { return m_obj.BlockNumberMax; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberMax, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Block Increment")]
      public double BlockNumberIncrement
      {
        get { return m_obj.BlockNumberIncrement; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberIncrement, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Output block number each N-th block")]
      public int OutputBlockNumberEach
      {
        get { return m_obj.OutputBlockNumberEach; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.OutputBlockNumberEach, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Block End String")]
      public string BlockEnd
      {
        get { return m_obj.BlockEnd; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockEnd, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Block Items Separator")]
      public string BlockItemSeparator
      {
        get { return m_obj.BlockItemSeparator; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemSeparator, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Trim Leading Spaces")]
      public bool TrimLeadingSpaces
      {
        get { return m_obj.TrimLeadingSpaces; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TrimLeadingSpaces, value);
        }
      }
      #endregion // Properties
      #region Fields

      private domGeneral m_obj;

      #endregion // Fields
    }

    /// <summary>
    /// Holds the text formats of domGeneral, such as time, date and duration formats, separators,
    /// text case and translation target. It uses the same pattern as the block wrapper: it reads
    /// the model directly and writes through commands.
    /// </summary>
    public class domGeneralWrapper : domWrapperBase
    {
      #region Construction

      public domGeneralWrapper(domGeneral a_obj)
      {
        m_obj = a_obj;
      }

      #endregion // Construction
      #region Properties

      [Comparable, AllowMerge, DisplayName("Time Format")]
      public string TimeFormat
      {
        get { return m_obj.TimeFormat; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TimeFormat, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Text Case")]
      public eTextCase TextCase
      {
        get { return m_obj.TextCase; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TextCase, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Date Format")]
      public string DateFormat
      {
        get { return m_obj.DateFormat; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.DateFormat, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Duration Format")]
      public string DurationFormat
      {
        get { return m_obj.DurationFormat; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.DurationFormat, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Decimal Separator")]
      public string DecimalSeparator
      {
        get { return m_obj.DecimalSeparator; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.DecimalSeparator, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Exponent String")]
      public string ExponentLetter
      {
        get { return m_obj.ExponentLetter; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ExponentLetter, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Translate to")]
      public string TranslateTo
      {
        get { return m_obj.TranslateTo; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TranslateTo, value);
        }
      }

      #endregion // Properties
      #region Fields

      private domGeneral m_obj;

      #endregion // Fields
    }

    /// <summary>
    /// Several names here do not match their model or command names. CommentsEnabled uses the
    /// CommentsEnable command, CommentsEnableMultiLine uses CommentsEnableMultiline, and
    /// CommentsTextCase reads CommentsCase. Renaming one side needs the matching change on the
    /// other.
    /// </summary>
    public class domNCCommentsWrapper : domWrapperBase
    {
      #region Construction

      public domNCCommentsWrapper(domGeneral a_obj)
      {
        m_obj = a_obj;
      }

      #endregion // Construction
      #region Properties

      [Comparable, AllowMerge, DisplayName("Enable NC Comments")]
      public bool CommentsEnabled
      {
        get { return m_obj.CommentsEnabled; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommentsEnable, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Comment Start")]
      public string CommentsStart
      {
        get { return m_obj.CommentsStart; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommentsStart, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Comment End")]
      public string CommentsEnd
      {
        get { return m_obj.CommentsEnd; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommentsEnd, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Enable Multiline Comments")]
      public bool CommentsEnableMultiLine
      {
        get { return m_obj.CommentsEnableMultiLine; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommentsEnableMultiline, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Comment Text Case")]
      public eTextCase CommentsTextCase
      {
        // The model property is named CommentsCase, not CommentsTextCase.
        get { return m_obj.CommentsCase; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommentsCase, value);
        }
      }

      #endregion // Properties
      #region Fields

      private domGeneral m_obj;

      #endregion // Fields
    }

    /// <summary>
    /// Wraps the character substitution list. The list itself is exposed read-only for comparison,
    /// while the international-character flag can also be merged.
    /// </summary>
    public class domSubstitutionListWrapper : domWrapperBase
    {
      #region Construction

      public domSubstitutionListWrapper(domCharacterSubstitutionList a_obj)
      {
        m_obj = a_obj;
      }

      #endregion // Construction
      #region Properties

      [Comparable, DisplayName("Substitution List")]
      public domWrapperList<domSubstitutionWrapper> SubstitutionList
      {
        get
        {
          // A new wrapper list is built on every read, sorted by Id. For example, entries with Ids
          // "b" and "a" come out as "a", "b". An empty Values collection gives an empty list. The
          // wrappers are not cached, so two reads return different objects, and editing the
          // returned list does not change m_obj.
          return new domWrapperList<domSubstitutionWrapper>(
            (from o in m_obj.Values select new domSubstitutionWrapper(o)).OrderBy(o => o.Id));
        }
      }

      [Comparable, AllowMerge, DisplayName("Remove International Characters")]
      public bool RemoveInternationalCharacters
      {
        get { return m_obj.RemoveInternationalCharacters; }
        set
        {
          domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.RemoveInternationalCharacters, value);
        }
      }

      #endregion // Properties
      #region Fields

      private domCharacterSubstitutionList m_obj;

      #endregion // Fields
    }

    #endregion // Inner Classes
  }

  /// <summary>
  /// Presents the model's string variables as a wrapper list by overriding List. It sits outside
  /// the format settings class but is built by that class's constructor.
  /// </summary>
  public class domStringVariableListWrapper : domWrapperList<domStringVariableWrapper>
  {
    public domStringVariableListWrapper(domStringVariableList a_obj)
    {
      m_obj = a_obj;
    }

    public override List<domStringVariableWrapper> List
    {
      get
      {
        // Rebuilt on every access. The values are wrapped and sorted by Id using OrderBy, which
        // keeps input order for equal keys. No wrapper is stored, so callers see current model
        // contents but lose object identity between reads.
        return new List<domStringVariableWrapper>(
          (from o in m_obj.Values select new domStringVariableWrapper(o)).OrderBy(o => o.Id));
      }
    }

    #region Fields

    private domStringVariableList m_obj;

    #endregion // Fields
  }

  /// <summary>
  /// A string variable is merged as a whole item through Copy and Remove, not field by field,
  /// because neither Id nor Value has a setter.
  /// </summary>
  [AllowMerge]
  public class domStringVariableWrapper : domWrapperBase
  {
    #region Construction

    public domStringVariableWrapper(domStringVariable a_obj)
    {
      m_obj = a_obj;
    }

    #endregion // Construction
    #region Properties

    /// <summary>
    /// Id is the key that Copy looks up in the target optfile's StringVariableList.
    /// </summary>
    [ListElementIdentifier]
    public string Id
    {
      get { return m_obj.Id; }
    }

    [Comparable, AllowMerge, ItemValue]
    public string Value
    {
      get { return m_obj.Value; }
    }

    #endregion // Properties
    #region Methods

    /// <summary>
    /// Writes this variable into the target optfile through the supplied executor, not through
    /// Modifier. If the target already has the Id, only its value is replaced; otherwise a new
    /// variable is added. For example, with this wrapper holding X = "1", a target holding X = "2"
    /// ends with "1", and a target without X gains X = "1".
    /// </summary>
    public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
    {
      if (a_optfile.StringVariableList.ContainsKey(Id))
      {
        // The command receives the target file's existing variable object, not m_obj, so the
        // variable is changed in place in the target.
        a_execMC.Invoke(eModificationCommand.StringVariableValue, a_optfile.StringVariableList[Id], Value);
      }
      else
      {
        // A new domStringVariable is built so that the target does not receive the source file's
        // object.
        a_execMC.Invoke(eModificationCommand.StringVariableAdd, new domStringVariable(Id, Value));
      }
    }

    /// <summary>
    /// Removes the wrapped variable from its own optfile with the StringVariableRemove command,
    /// through this wrapper's Modifier.
    /// </summary>
    public override void Remove(params object[] a_params)
    {
      domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.StringVariableRemove, m_obj);
    }

    #endregion // Methods
    #region Fields

    private domStringVariable m_obj;

    #endregion // Fields
  }

  /// <summary>
  /// Wraps one command of an optfile. Its setters and Remove pass m_obj as the command target,
  /// unlike the General settings above, which have a single implicit target.
  /// </summary>
  [AllowMerge]
  public class domCommandWrapper : domWrapperBase
  {
    #region Construction

    public domCommandWrapper(domCommandBase a_obj)
    {
      m_obj = a_obj;
    }

    #endregion // Construction
    #region Properties

    [Comparable]
    public IEnumerable<domWrapperBase> Blocks
    {
      get
      {
        // The cast lets LINQ run over Blocks, and each block is wrapped by the shared factory.
        // Because of "as", a factory result that is not a domBlockWrapper becomes null in the
        // sequence. Select is deferred, so new wrappers are made on every enumeration.
        return ((IEnumerable<domBlock>)m_obj.Blocks).Select(o => domWrapperFactory.Instance.CreateWrapper(o) as domBlockWrapper);
      }
    }

    [Comparable, AllowMerge, DisplayName("State")]
    public eCommandState State
    {
      get { return m_obj.State; }
      set
      {
        // The command carries both the command object and the new state, so the modification
        // system knows which command to change.
        domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommandState, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Script Function")]
    public string Advanced
    {
      get { return m_obj.Advanced; }
      set
      {
        domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommandAdvanced, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Notes")]
    public string Notes
    {
      // Notes is shown under that name but maps to the model's Description and the
      // CommandDescription command.
      get { return m_obj.Description; }
      set
      {
        domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommandDescription, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Disallowed Message")]
    public string DisallowedMessage
    {
      get { return m_obj.DisallowedMessage; }
      set
      {
        domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommandDisallowedMessage, m_obj, value);
      }
    }

    #endregion // Properties
    #region Methods

    public override void Remove(params object[] a_params)
    {
      // Passes the parent together with the command so that the removal command can take it out of
      // its owning collection.
      domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommandRemove, m_obj.Parent, m_obj);
    }

    public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
    {
      // Copying puts the wrapped command into a clipboard object built by the clipboard factory,
      // then pastes it through the executor. Unlike the string variable Copy, it does not first
      // look for a matching item in the target, so each call pastes another copy.
      a_execMC.Invoke(eModificationCommand.ClipboardPaste, domClipboardFactory.Instance.CreateClipboard(m_obj));
    }

    /// <summary>
    /// Gives callers the underlying domCommandBase. The string variable wrapper in this file does
    /// not override this property.
    /// </summary>
    public override object WrappedObject
    {
      get { return m_obj; }
    }

    #endregion // Methods
    #region Fields

    private domCommandBase m_obj;

    #endregion // Fields
  }
}
