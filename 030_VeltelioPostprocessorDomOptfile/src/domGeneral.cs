/*
 * Holds the general section of an optfile's settings as private fields with built-in defaults,
 * exposed as read/write properties and through IGeneralRO. Every setter stores the new value and
 * then reports the change through Notify(CreateNotification(action, payload)), so observers of the
 * element learn of each edit. Four setters (OutputBlockNumberEach, ProbingSupport, SplitCriterion
 * and SplitMode) act only when the value differs. The last three of those then send a second
 * CLEARTABLES_EDIT notification. Visitors reach the element through Accept, while Clone and
 * Context complete the domElement contract.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Notify, CreateNotification and the generic Clone&lt;T&gt; used throughout come from the
    /// domElement base, typed here to the domOptfile document and the IOptfileVisitor visitor.
    /// </summary>
    public class domGeneral : domElement<domOptfile, IOptfileVisitor>, IGeneralRO
    {
        #region Member Data

        /// <summary>
        /// The string settings start as empty strings rather than null, so the getters of a new
        /// instance never return null.
        /// </summary>
        private string m_BlockEnd = string.Empty;
        private string m_BlockItemSeparator = string.Empty;
        /// <summary>
        /// Block numbering values are doubles, while the each-count is an int. The defaults are an
        /// increment of 1, a minimum of 1, a maximum of 9999 and an each-count of 1.
        /// </summary>
        private double m_BlockNumberIncrement = 1;
        private int m_outputBlockNumberEach = 1;
        private double m_BlockNumberMax = 9999;
        private double m_BlockNumberMin = 1;
        private bool m_BlockNumberOutput = true;
        private bool m_blockNumberOutputForTables = false;
        private bool m_blockNumberOutputForNestedTexts = false;
        /// <summary>
        /// Date and time start as descriptive names rather than format patterns, while the duration
        /// format starts from the DefaultDurationFormat pattern.
        /// </summary>
        private string m_DateFormat = "Short System Date";
        private string m_DecimalSeparator = ".";
        private string m_DurationFormat = DefaultDurationFormat;
        private string m_ExponentLetter = "e";
        /// <summary>
        /// Feed limits start at 30000 for cutting, 60000 for rapid and 1 for the minimum. The
        /// spindle speed maximum and the inverse-time maximum also start at 30000.
        /// </summary>
        private double m_FeedrateMaxCutting = 30000;
        private double m_FeedrateMaxRapid = 60000;
        private double m_FeedrateMin = 1;
		private double m_spindleSpeedMax = 30000.0;
        private double m_FeedrateMinBlockCycleTime = 0;
        private double m_FeedrateMaxInverseTime = 30000;
        private bool m_FeedrateUseAdvInverseTime = false;
        private bool m_UseFeedModeFromCLDATA = false;
        private double m_FeedrateRestrictiveCoeff = 1.0;
        private string m_OutputFileExtension = "tap";
        /// <summary>
        /// The initial header comes from the Strings resource class rather than from a literal.
        /// </summary>
        private string m_errorFileHeader = Strings.s71220001;
        /// <summary>
        /// The default output name is a template with %-prefixed tokens. The OutputNameTemplate
        /// setter trims whatever replaces it.
        /// </summary>
        private string m_OutputNameTemplate = "%cldata_%optfile";
        private string m_TimeFormat = "System Time";
        private bool m_TrimLeadingSpaces = false;
        /// <summary>
        /// Each unit setting exists twice, once as the general enum and once as the optfile enum.
        /// These are independent fields, so setting one never updates the other.
        /// </summary>
        private eUnitsAngular m_UnitsAngular = eUnitsAngular.Degrees;
        private eOptfileUnitsAngular m_optfileUnitsAngular = eOptfileUnitsAngular.Degrees;
        private eUnitsLinear m_UnitsLinear = eUnitsLinear.Metric;
        private eOptfileUnitsLinear m_optfileUnitsLinear = eOptfileUnitsLinear.Metric;
        private bool m_commentsEnabled = true;
        private string m_commentsStart = string.Empty;
        private string m_commentsEnd = string.Empty;
        private bool m_commentsEnableMultiLine = false;
        private bool m_commentsEnableTranslation = true;
        private string m_translateTo = "None";
        /// <summary>
        /// These fields have no initializer, so both text-case settings start at the zero value of
        /// eTextCase.
        /// </summary>
        private eTextCase m_commentsCase;
        private eTextCase m_textCase;
        private eAccessToXml m_accessToXml = eAccessToXml.None;
        private bool m_bJoinUpAfterToolChange = true;
        private bool m_bJoinUpBeforeToolChange = true;
        private bool m_bJoinUpNoToolChange = true;
        private bool m_bProbingSupport = false;
        /// <summary>
        /// The default split postfix also contains a %-token, but its setter stores replacements
        /// untrimmed.
        /// </summary>
        private string m_sSplitPartPostfix = "_%part";
        /// <summary>
        /// None is the starting criterion, so a new configuration has no split criterion chosen
        /// yet.
        /// </summary>
        private eSplitCriterion m_eSplitCriterion = eSplitCriterion.None;
        private eSplitMode m_eSplitMode = eSplitMode.SplitNCProgram;
        /// <summary>
        /// The threshold is stored as a double despite the i prefix, so a fractional threshold such
        /// as 1.5 is kept exactly as given.
        /// </summary>
        private double m_iSplitCriterionThreshold = 1.0;
        private bool m_bUseSplitPostfixForFirstFile = false;
        private bool m_bAllowRepeatedToolChange = true;
        /// <summary>
        /// The C# literal "\\r\\n" holds four characters (backslash, r, backslash, n), not a
        /// carriage return and line feed.
        /// </summary>
        private string m_sEOFString = "\\r\\n";
        private bool m_bTurningSupport = false;
        private bool m_bUseModelLocation = true;
        private eTurningProgramPoint m_TurningProgramPoint = eTurningProgramPoint.ToolCentre;
        /// <summary>
        /// The width defaults to 1, and the setter accepts any int without a range check.
        /// </summary>
        private int m_splitPartNumberWidth = 1;

        #endregion

        #region Constructors

        /// <summary>
        /// All defaults come from the field initializers, so a new instance needs no further calls
        /// before use.
        /// </summary>
        public domGeneral()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// This is double dispatch: the visitor's VisitGeneral overload receives this element, so a
        /// visitor walking the optfile handles the general section without type tests.
        /// </summary>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitGeneral(this);
        }

        #endregion

        #region Properties

        [Comparable]
        public string BlockEnd
        {
            get { return m_BlockEnd; }
            set
            {
                // Most setters follow this pattern: assign first, then notify with the property's
                // eAction and the new value as payload. Listeners that read the property during
                // the notification therefore already see the new value. Assigning the same value
                // again still notifies.
                m_BlockEnd = value;
                Notify(CreateNotification(eAction.BlockEnd, value));
            }
        }

        [Comparable]
        public string BlockItemSeparator
        {
            get { return m_BlockItemSeparator; }
            set
            {
                m_BlockItemSeparator = value;
                Notify(CreateNotification(eAction.BlockItemSeparator, value));
            }
        }

        [Comparable]
        public double BlockNumberIncrement
        {
            get { return m_BlockNumberIncrement; }
            set
            {
                m_BlockNumberIncrement = value;
                Notify(CreateNotification(eAction.BlockNumberIncrement, value));
            }
        }

        [Comparable]
        public int OutputBlockNumberEach
        {
            get { return m_outputBlockNumberEach; }
            set
            {
                // Unlike most setters, this one guards on change. Assigning the current value,
                // such as 1 on a new instance, sends nothing. The action id is
                // EDIT_OI_BLOCKNUMBEREACH rather than one named after the property.
                if (m_outputBlockNumberEach != value)
                {
                    m_outputBlockNumberEach = value;
                    Notify(CreateNotification(eAction.EDIT_OI_BLOCKNUMBEREACH, value));
                }
            }
        }

        [Comparable]
        public double BlockNumberMax
        {
            get { return m_BlockNumberMax; }
            set
            {
                m_BlockNumberMax = value;
                Notify(CreateNotification(eAction.BlockNumberMax, value));
            }
        }

        [Comparable]
        public double BlockNumberMin
        {
            get { return m_BlockNumberMin; }
            set
            {
                m_BlockNumberMin = value;
                Notify(CreateNotification(eAction.BlockNumberMin, value));
            }
        }

        [Comparable]
        public bool BlockNumberOutput
        {
            get { return m_BlockNumberOutput; }
            set
            {
                m_BlockNumberOutput = value;
                Notify(CreateNotification(eAction.BlockNumberOutput, value));
            }
        }

        [Comparable]
        public bool BlockNumberOutputForTables
        {
            get { return m_blockNumberOutputForTables; }
            set
            {
                m_blockNumberOutputForTables = value;
                Notify(CreateNotification(eAction.BlockNumberOutputForTables, value));
            }
        }

        [Comparable]
        public bool BlockNumberOutputForNestedTexts
        {
            get { return m_blockNumberOutputForNestedTexts; }
            set
            {
                m_blockNumberOutputForNestedTexts = value;
                Notify(CreateNotification(eAction.BlockNumberOutputForNestedTexts, value));
            }
        }

        [Comparable]
        public string DateFormat
        {
            get { return m_DateFormat; }
            set
            {
                m_DateFormat = value;
                Notify(CreateNotification(eAction.DateFormat, value));
            }
        }

        [Comparable]
        public string DecimalSeparator
        {
            get { return m_DecimalSeparator; }
            set
            {
                m_DecimalSeparator = value;
                Notify(CreateNotification(eAction.DecimalSeparator, value));
            }
        }

        public static string DefaultDurationFormat
        {
            // The value is static and rebuilt on each read. It also initializes m_DurationFormat,
            // so changing this string affects only instances created afterwards, not stored
            // values.
            get { return "hh 'hours' m 'min' s 'sec'"; }
        }

        [Comparable]
        public string DurationFormat
        {
            get { return m_DurationFormat; }
            set
            {
                m_DurationFormat = value;
                Notify(CreateNotification(eAction.DurationFormat, value));
            }
        }

        [Comparable]
        public string ExponentLetter
        {
            get { return m_ExponentLetter; }
            set
            {
                m_ExponentLetter = value;
                Notify(CreateNotification(eAction.ExponentLetter, value));
            }
        }

        [Comparable]
        public double FeedrateMaxCutting
        {
            get { return m_FeedrateMaxCutting; }
            set
            {
                m_FeedrateMaxCutting = value;
                Notify(CreateNotification(eAction.FeedrateMaxCutting, value));
            }
        }

        [Comparable]
        public double FeedrateMaxRapid
        {
            get { return m_FeedrateMaxRapid; }
            set
            {
                m_FeedrateMaxRapid = value;
                Notify(CreateNotification(eAction.FeedrateMaxRapid, value));
            }
        }
        [Comparable]
        public double FeedrateMin
        {
            get { return m_FeedrateMin; }
            set
            {
                m_FeedrateMin = value;
                Notify(CreateNotification(eAction.FeedrateMin, value));
            }
        }

	    /// <summary>
	    /// Unlike the feedrate properties around it, this one carries no [Comparable] attribute.
	    /// </summary>
	    public double SpindleSpeedMax
	    {
	        get
	        {
                return m_spindleSpeedMax;
	        }

	        set
	        {
                m_spindleSpeedMax = value;
	            Notify(CreateNotification(eAction.SpindleSpeedMax, value));
	        }
	    }

        [Comparable]
        public double FeedrateMinBlockCycleTime
        {
            get { return m_FeedrateMinBlockCycleTime; }
            set
            {
                m_FeedrateMinBlockCycleTime = value;
                Notify(CreateNotification(eAction.FeedrateMinBlockCycleTime, value));
            }
        }

        [Comparable]
        public double FeedrateMaxInverseTime
        {
            get { return m_FeedrateMaxInverseTime; }
            set
            {
                m_FeedrateMaxInverseTime = value;
                Notify(CreateNotification(eAction.FeedrateMaxInverseTime, value));
            }
        }

        [Comparable]
        public bool FeedrateUseAdvInverseTime
        {
            get { return m_FeedrateUseAdvInverseTime; }
            set
            {
                m_FeedrateUseAdvInverseTime = value;
                Notify(CreateNotification(eAction.FeedrateUseAdvInverseTime, value));
            }
        }

        [Comparable]
        public bool UseFeedModeFromCLDATA
        {
            get { return m_UseFeedModeFromCLDATA; }
            set
            {
                m_UseFeedModeFromCLDATA = value;
                Notify(CreateNotification(eAction.UseFeedModeFromCLDATA, value));
            }
        }

        [Comparable]
        public double FeedrateRestrictiveCoeff
        {
            get { return m_FeedrateRestrictiveCoeff; }
            set
            {
                m_FeedrateRestrictiveCoeff = value;
                Notify(CreateNotification(eAction.FeedrateRestrictiveCoeff, value));
            }
        }

        [Comparable]
        public string OutputFileExtension
        {
            get { return m_OutputFileExtension; }
            set
            {
                m_OutputFileExtension = value;
                Notify(CreateNotification(eAction.OutputFileExtension, value));
            }
        }

        [Comparable]
        public string ErrorFileHeader
        {
            get { return m_errorFileHeader; }
            set
            {
                m_errorFileHeader = value;
                Notify(CreateNotification(eAction.ErrorFileHeader, value));
            }
        }

        public string OutputNameTemplate
        {
            get { return m_OutputNameTemplate; }
            set
            {
                // Trim removes surrounding whitespace, so "  %cldata_%optfile " is stored as
                // "%cldata_%optfile". A null value throws NullReferenceException before anything
                // is stored or notified.
                m_OutputNameTemplate = value.Trim();
                // Here the payload is the element itself rather than the new string, so listeners
                // read the trimmed value back from the element.
                Notify(CreateNotification(eAction.OutputNameTemplate, this));
            }
        }

        [Comparable]
        public string TimeFormat
        {
            get { return m_TimeFormat; }
            set
            {
                m_TimeFormat = value;
                Notify(CreateNotification(eAction.TimeFormat, value));
            }
        }

        [Comparable]
        public bool TrimLeadingSpaces
        {
            get { return m_TrimLeadingSpaces; }
            set
            {
                m_TrimLeadingSpaces = value;

                // The assignment comes before the notification, as in the other setters, so
                // listeners see the updated flag.
                Notify(CreateNotification(eAction.TrimLeadingSpaces, value));
            }
        }

        [Comparable]
        public eUnitsAngular UnitsAngular
        {
            get { return m_UnitsAngular; }
            set
            {
                m_UnitsAngular = value;
                Notify(CreateNotification(eAction.UnitsAngular, value));
            }
        }

        [Comparable]
        public eOptfileUnitsAngular OptfileUnitsAngular
        {
            get { return m_optfileUnitsAngular; }
            set
            {
                m_optfileUnitsAngular = value;
                Notify(CreateNotification(eAction.OptfileUnitsAngular, value));
            }
        }

        [Comparable]
        public eUnitsLinear UnitsLinear
        {
            get { return m_UnitsLinear; }
            set
            {
                m_UnitsLinear = value;
                Notify(CreateNotification(eAction.UnitsLinear, value));
            }
        }

        [Comparable]
        public eOptfileUnitsLinear OptfileUnitsLinear
        {
            get { return m_optfileUnitsLinear; }
            set
            {
                m_optfileUnitsLinear = value;
                Notify(CreateNotification(eAction.OptfileUnitsLinear, value));
            }
        }

        [Comparable]
        public bool CommentsEnabled
        {
            get { return m_commentsEnabled; }
            set 
            {
                m_commentsEnabled = value;
                Notify(CreateNotification(eAction.CommentsEnabled, value));
            }
        }

        [Comparable]
        public string CommentsStart
        {
            get { return m_commentsStart; }
            set 
            {
                m_commentsStart = value;
                // Comment start and end use EDIT_CO_ action ids, not property-named ones, and any
                // listener must match those ids.
                Notify(CreateNotification(eAction.EDIT_CO_COMMENTSSTART, value));
            }
        }

        [Comparable]
        public string CommentsEnd
        {
            get { return m_commentsEnd; }
            set 
            {
                m_commentsEnd = value;
                Notify(CreateNotification(eAction.EDIT_CO_COMMENTSEND, value));
            }
        }

        [Comparable]
        public bool CommentsEnableMultiLine
        {
            get { return m_commentsEnableMultiLine; }
            set
            {
                m_commentsEnableMultiLine = value;
                Notify(CreateNotification(eAction.CommentsEnableMultiLine, value));
            }
        }

        [Comparable]
        public bool CommentsEnableTranslation
        {
            get { return m_commentsEnableTranslation; }
            set
            {
                m_commentsEnableTranslation = value;
                Notify(CreateNotification(eAction.CommentsEnableTranslation, value));
            }
        }

        [Comparable]
        public eTextCase CommentsCase
        {
            get { return m_commentsCase; }
            set
            {
                m_commentsCase = value;
                Notify(CreateNotification(eAction.CommentsCase, value));
            }
        }

        [Comparable]
        public string TranslateTo
        {
            get { return m_translateTo; }
            set
            {
                m_translateTo = value;
                Notify(CreateNotification(eAction.TranslateTo, value));
            }
        }

        [Comparable]
        public eTextCase TextCase
        {
            get { return m_textCase; }
            set
            {
                m_textCase = value;
                Notify(CreateNotification(eAction.TextCase, value));
            }
        }

        [Comparable]
        public eAccessToXml AccessToXml
        {
            get { return m_accessToXml; }
            set 
            {
                m_accessToXml = value;
                Notify(CreateNotification(eAction.AccessToXml, value));
            }
        }

        [Comparable]
        public bool JoinUpAfterToolChange
        {
            get { return m_bJoinUpAfterToolChange; }
            set 
            {
                m_bJoinUpAfterToolChange = value;
                Notify(CreateNotification(eAction.JoinUpAfterToolChange, value));
            }
        }

        [Comparable]
        public bool JoinUpBeforeToolChange
        {
            get { return m_bJoinUpBeforeToolChange; }
            set 
            {
                m_bJoinUpBeforeToolChange = value;
                Notify(CreateNotification(eAction.JoinUpBeforeToolChange, value));
            }
        }

        [Comparable]
        public bool JoinUpNoToolChange
        {
            get { return m_bJoinUpNoToolChange; }
            set 
            {
                m_bJoinUpNoToolChange = value;
                Notify(CreateNotification(eAction.JoinUpNoToolChange, value));
            }
        }

        public bool ProbingSupport
        {
            get { return m_bProbingSupport; }
            set
            {
                // Only a real change stores the value, notifies ProbingSupport and then notifies
                // CLEARTABLES_EDIT, in that order. Assigning the current value does nothing.
                if (m_bProbingSupport != value)
                {
                    m_bProbingSupport = value;
                    Notify(CreateNotification(eAction.ProbingSupport, value));
                    // This uses the Notify overload that takes a bare action, with no notification
                    // object and no payload.
                    Notify(eAction.CLEARTABLES_EDIT);
                }
            }
        }

        [Comparable]
        public eSplitCriterion SplitCriterion
        {
            get { return m_eSplitCriterion; }
            set
            {
                // The same change guard applies: the SplitCriterion notification is sent first,
                // then CLEARTABLES_EDIT, and only when the criterion actually differs.
                if (m_eSplitCriterion != value)
                {
                    m_eSplitCriterion = value;
                    Notify(CreateNotification(eAction.SplitCriterion, value));
                    Notify(eAction.CLEARTABLES_EDIT);
                }
            }
        }

        public string SplitPartPostfix
        {
            get { return m_sSplitPartPostfix; }
            set
            {
                // The value is stored as given, without the trimming that OutputNameTemplate
                // applies.
                m_sSplitPartPostfix = value;
                Notify(CreateNotification(eAction.SplitPartPostfix, value));
            }
        }

        public bool UseSplitPostfixForFirstFile
        {
            get { return m_bUseSplitPostfixForFirstFile; }
            set
            {
                m_bUseSplitPostfixForFirstFile = value;
                Notify(CreateNotification(eAction.UseSplitPostfixForFirstFile, value));
            }
        }

        [Comparable]
        public eSplitMode SplitMode
        {
            get { return m_eSplitMode; }
            set
            {
                // Changing the split mode follows the same order as SplitCriterion: store, notify
                // SplitMode, then CLEARTABLES_EDIT. An unchanged value is ignored.
                if (m_eSplitMode != value)
                {
                    m_eSplitMode = value;
                    Notify(CreateNotification(eAction.SplitMode, value));
                    Notify(eAction.CLEARTABLES_EDIT);
                }
            }
        }

        [Comparable]
        public double SplitCriterionThreshold
        {
            get { return m_iSplitCriterionThreshold; }
            set
            {
                // No change guard applies here, so assigning the same threshold notifies again.
                m_iSplitCriterionThreshold = value;
                Notify(CreateNotification(eAction.SplitCriterionThreshold, value));
            }
        }

        [Comparable]
        public bool AllowRepeatedToolChange
        {
            get { return m_bAllowRepeatedToolChange; }
            set
            {
                m_bAllowRepeatedToolChange = value;
                Notify(CreateNotification(eAction.AllowRepeatedToolChange, value));
            }
        }

        [Comparable]
        public string EOFString
        {
            get { return m_sEOFString; }
            set
            {
                m_sEOFString = value;
                Notify(CreateNotification(eAction.EOFString, value));
            }
        }

        public bool TurningSupport
        {
            get { return m_bTurningSupport; }
            set
            {
                m_bTurningSupport = value;
                Notify(CreateNotification(eAction.TurningSupport, value));
            }
        }

        public eTurningProgramPoint TurningProgramPoint
        {
            get { return m_TurningProgramPoint; }
            set
            {
                m_TurningProgramPoint = value;
                // The notification uses the EDIT_IEO_TURNINGPROGRAMPOINT action id rather than a
                // property-named one.
                Notify(CreateNotification(eAction.EDIT_IEO_TURNINGPROGRAMPOINT, value));
            }
        }

        public bool UseModelLocation
        {
            get { return m_bUseModelLocation; }
            set
            {
                m_bUseModelLocation = value;
                Notify(CreateNotification(eAction.UseModelLocation, value));
            }
        }

        public int SplitPartNumberWidth
        {
            get { return m_splitPartNumberWidth; }
            set
            {
                m_splitPartNumberWidth = value;
                Notify(CreateNotification(eAction.SplitPartNumberWidth, value));
            }
        }

        #endregion

        #region IElement Members

        public override object Clone()
        {
            // Cloning delegates to the base generic clone typed as domGeneral, and the result is
            // returned as object to match the override.
            return base.Clone<domGeneral>();
        }

        public override eContext Context
        {
            // This always returns eContext.General, independent of any setting on the instance.
            get { return eContext.General; }
        }

        #endregion
    }
}
