/*
 * Exposes a read-only set of general postprocessor settings to COM clients by wrapping another
 * IGeneralRO and forwarding each property getter to it. The class carries a fixed COM GUID, and
 * with ClassInterfaceType.None and IGeneralRO as the default interface, COM callers reach it
 * through the IGeneralRO members rather than through a generated class interface. Nothing is
 * cached: each read goes to the wrapped object at that moment, so callers see whatever it
 * currently holds, and there are no setters to change it.
 */
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>Wrapper-class for show a DomGeneral to a COM environment</summary>
  [ComVisible(true)]
  [Guid("D9A63943-8255-404e-9158-F48F1D9593B4")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IGeneralRO))]
  public class domGeneralComWrapper : IGeneralRO
  {
    /// <summary>
    /// The wrapped settings object. It is set once in the constructor, never replaced, and supplies
    /// every value this class returns.
    /// </summary>
    private IGeneralRO m_general;

    /// <summary>
    /// The argument is stored as is, with no null check; a null wrapped object surfaces as a
    /// NullReferenceException on the first property read, not here.
    /// </summary>
    public domGeneralComWrapper(IGeneralRO a_general)
    {
      m_general = a_general;
    }

    #region IGeneral Members

    /// <summary>
    /// Each getter in this region is a one-line pass-through to the member of the same name on
    /// m_general, with no conversion of units, case or format, so the meaning of every setting is
    /// defined entirely by the wrapped implementation.
    /// </summary>
    public string BlockEnd
    {
      get { return m_general.BlockEnd; }
    }

    public string BlockItemSeparator
    {
      get { return m_general.BlockItemSeparator; }
    }

    /// <summary>
    /// The numeric types follow IGeneralRO as they stand: the increment, limits and feedrates are
    /// doubles, while OutputBlockNumberEach is an int, and none of them is rounded or clamped here.
    /// </summary>
    public double BlockNumberIncrement
    {
      get { return m_general.BlockNumberIncrement; }
    }

    public int OutputBlockNumberEach
    {
      get { return m_general.OutputBlockNumberEach; }
    }

    public double BlockNumberMax
    {
      get { return m_general.BlockNumberMax; }
    }

    public double BlockNumberMin
    {
      get { return m_general.BlockNumberMin; }
    }

    public bool BlockNumberOutput
    {
      get { return m_general.BlockNumberOutput; }
    }

    public bool BlockNumberOutputForNestedTexts
    {
      get { return m_general.BlockNumberOutputForNestedTexts; }
    }

    public bool BlockNumberOutputForTables
    {
      get { return m_general.BlockNumberOutputForTables; }
    }

    public bool CommentsEnabled
    {
      get { return m_general.CommentsEnabled; }
    }

    public bool CommentsEnableMultiLine
    {
      get { return m_general.CommentsEnableMultiLine; }
    }

    public bool CommentsEnableTranslation
    {
      get { return m_general.CommentsEnableTranslation; }
    }

    public string CommentsEnd
    {
      get { return m_general.CommentsEnd; }
    }

    public string CommentsStart
    {
      get { return m_general.CommentsStart; }
    }

    public eTextCase CommentsCase
    {
      get { return m_general.CommentsCase; }
    }

    public string TranslateTo
    {
      get { return m_general.TranslateTo; }
    }

    public string DateFormat
    {
      get { return m_general.DateFormat; }
    }

    public string DecimalSeparator
    {
      get { return m_general.DecimalSeparator; }
    }

    public string DurationFormat
    {
      get { return m_general.DurationFormat; }
    }

    public string ExponentLetter
    {
      get { return m_general.ExponentLetter; }
    }

    public double FeedrateMaxCutting
    {
      get { return m_general.FeedrateMaxCutting; }
    }

    public double FeedrateMinBlockCycleTime
    {
      get { return m_general.FeedrateMinBlockCycleTime; }
    }

    public double FeedrateMaxInverseTime
    {
      get { return m_general.FeedrateMaxInverseTime; }
    }

    public double FeedrateMaxRapid
    {
      get { return m_general.FeedrateMaxRapid; }
    }

    public double FeedrateMin
    {
      get { return m_general.FeedrateMin; }
    }

    public double SpindleSpeedMax
    {
      get { return m_general.SpindleSpeedMax; }
    }

    public double FeedrateRestrictiveCoeff
    {
      get { return m_general.FeedrateRestrictiveCoeff; }
    }

    public bool FeedrateUseAdvInverseTime
    {
      get { return m_general.FeedrateUseAdvInverseTime; }
    }

    public bool UseFeedModeFromCLDATA
    {
      get { return m_general.UseFeedModeFromCLDATA; }
    }

    public string OutputFileExtension
    {
      get { return m_general.OutputFileExtension; }
    }

    public string TimeFormat
    {
      get { return m_general.TimeFormat; }
    }

    public bool TrimLeadingSpaces
    {
      get { return m_general.TrimLeadingSpaces; }
    }

    /// <summary>
    /// Angular and linear units each come as two separate settings with different enum types,
    /// UnitsX and OptfileUnitsX; both are passed through independently, and this class does not
    /// relate one to the other.
    /// </summary>
    public eUnitsAngular UnitsAngular
    {
      get { return m_general.UnitsAngular; }
    }

    public eOptfileUnitsAngular OptfileUnitsAngular
    {
      get { return m_general.OptfileUnitsAngular; }
    }

    public eUnitsLinear UnitsLinear
    {
      get { return m_general.UnitsLinear; }
    }

    public eAccessToXml AccessToXml
    {
      get { return m_general.AccessToXml; }
    }

    public eOptfileUnitsLinear OptfileUnitsLinear
    {
      get { return m_general.OptfileUnitsLinear; }
    }

    public bool JoinUpAfterToolChange
    {
      get { return m_general.JoinUpAfterToolChange; }
    }

    public bool JoinUpBeforeToolChange
    {
      get { return m_general.JoinUpBeforeToolChange; }
    }

    public bool JoinUpNoToolChange
    {
      get { return m_general.JoinUpNoToolChange; }
    }

    public double SplitCriterionThreshold
    {
      get { return m_general.SplitCriterionThreshold; }
    }

    public eSplitCriterion SplitCriterion
    {
      get { return m_general.SplitCriterion; }
    }

    public eSplitMode SplitMode
    {
      get { return m_general.SplitMode; }
    }

    public string SplitPartPostfix
    {
      get { return m_general.SplitPartPostfix; }
    }

    public bool UseSplitPostfixForFirstFile
    {
      get { return m_general.UseSplitPostfixForFirstFile; }
    }

    public eTextCase TextCase
    {
      get { return m_general.TextCase; }
    }

    public bool AllowRepeatedToolChange
    {
      get { return m_general.AllowRepeatedToolChange; }
    }

    public string OutputNameTemplate
    {
      get { return m_general.OutputNameTemplate; }
    }

    public int SplitPartNumberWidth
    {
      get { return m_general.SplitPartNumberWidth; }
    }

    public bool ProbingSupport
    {
      get { return m_general.ProbingSupport; }
    }

    public bool TurningSupport
    {
      get { return m_general.TurningSupport; }
    }

    public string ErrorFileHeader
    {
      get { return m_general.ErrorFileHeader; }
    }

    public bool UseModelLocation
    {
      get { return m_general.UseModelLocation; }
    }

    public string EOFString
    {
      get { return m_general.EOFString; }
    }

    public eTurningProgramPoint TurningProgramPoint
    {
      get { return m_general.TurningProgramPoint; }
    }

    #endregion
  }
}
