using Veltelio.Postprocessor.Dom.Fundamental;
namespace Veltelio.Postprocessor.Dom.Optfile48 { 
    /// <summary>
    /// Dom element holding the general options, such as block numbering, feedrate limits,
    /// number, date and time formats, units and comment settings.
    /// </summary>
    public class domGeneral : domElement<domOptfile, IOptfileVisitor> {
        /// <summary>
        /// Field storage and default for general options BlockEnd
        /// </summary>
        private string m_BlockEnd = string.Empty;
        /// <summary>
        /// Field storage for general options BlockItemSeparator
        /// </summary>
        private string m_BlockItemSeparator = string.Empty;
        /// <summary>
        /// Field storage and default for general options BlockNumberIncrement
        /// </summary>
        private double m_BlockNumberIncrement = 1;
        /// <summary>
        /// Field storage and default for general options BlockNumberMax
        /// </summary>
        private double m_BlockNumberMax = 9999;
        /// <summary>
        /// Field storage and default for general options BlockNumberMin
        /// </summary>
        private double m_BlockNumberMin = 1;
        /// <summary>
        /// Field storage and default for general options BlockNumberOutput
        /// </summary>
        private bool m_BlockNumberOutput = true;
        /// <summary>
        /// Field storage and default for general options CommentsEnableMultiLine
        /// </summary>
        private bool m_commentsEnableMultiLine = false;
        /// <summary>
        /// Field storage and default for general options CommentsUppercase
        /// </summary>
        private bool m_commentsUppercase = false;
        /// <summary>
        /// Field storage and default for general options DateFormat
        /// </summary>
        /// <remarks>
        /// Defaults to system date
        /// </remarks>
        private string m_DateFormat = "System Date";
        /// <summary>
        /// Field storage and default for general options DecimalSeparator
        /// </summary>
        private string m_DecimalSeparator = ".";
        /// <summary>
        /// Field storage and default for general options DurationFormat
        /// </summary>
        private eDurationFormat m_DurationFormat = eDurationFormat.HoursMinSec;
        /// <summary>
        /// Field storage and default for general options ExponentLetter
        /// </summary>
        private string m_ExponentLetter = "e";
        /// <summary>
        /// Field storage for flag option FeedrateUseAdvInverseTime
        /// </summary>
        private bool m_FeedrateUseAdvInverseTime;
        /// <summary>
        /// Field storage and default for general options FeedrateMaxCutting
        /// </summary>
        private double m_FeedrateMaxCutting = 30000;
        /// <summary>
        /// Field storage and default for general options FeedrateMaxRapid
        /// </summary>
        private double m_FeedrateMaxRapid = 60000;
        /// <summary>
        /// Field storage and default for general options FeedrateMin
        /// </summary>
        private double m_FeedrateMin = 1;
        /// <summary>
        /// Field storage and default for general options FeedrateMaxInverseTime
        /// </summary>
        private double m_FeedrateMaxInverseTime = 30000;
        /// <summary>
        /// Field storage and default for general options FeedrateRestrictiveCoeff
        /// </summary>
        private double m_FeedrateRestrictiveCoeff = 1.0;
        /// <summary>
        /// Field storage and default for general options OutputFileExtension
        /// </summary>
        private string m_OutputFileExtension = "tap";
        /// <summary>
        /// Field storage for flag option RemoveInternationalCharacters
        /// </summary>
        private bool m_RemoveInternationalCharacters;
        /// <summary>
        /// Field storage and default for general options TimeFormat
        /// </summary>
        /// <remarks>
        /// Defaults to system time
        /// </remarks>
        private string m_TimeFormat = "System Time";
        /// <summary>
        /// Field storage for flag option TrimLeadingSpaces
        /// </summary>
        private bool m_TrimLeadingSpaces;
        /// <summary>
        /// Field storage for general options UnitsAngular
        /// </summary>
        private eUnitsAngular m_UnitsAngular;
        /// <summary>
        /// Field storage for general options UnitsLinear
        /// </summary>
        private eUnitsLinear m_UnitsLinear;
        /// <summary>
        /// Field storage and default for general options CommentsEnabled
        /// </summary>
        private bool m_commentsEnabled = true;
        /// <summary>
        /// Field storage and default for general options CommentsStart
        /// </summary>
        private string m_commentsStart = string.Empty;
        /// <summary>
        /// Field storage and default for general options CommentsEnd
        /// </summary>
        private string m_commentsEnd = string.Empty;
        /// <summary>
        /// Constructs new domGeneral with no parent.
        /// </summary>
        public domGeneral() {
        }
        /// <summary>
        /// Accepts an IOptfileVisitor and performs the appropriate virtual method.
        /// This implements the Element side of the Visitor pattern.
        /// </summary>
        /// <param name="a_visitor">IOptfileVisitor visitor to run over this element</param>
        public override void Accept(IOptfileVisitor a_visitor) {
            // Double dispatch picks the visitor's domGeneral overload, so a visitor gets the
            // concrete type without casting.
            a_visitor.Visit(this);
        }
        /// <summary>
        /// BlockEnd
        /// </summary>
        [Comparable]
        public string BlockEnd
        {
            get { return m_BlockEnd; }
            set
            {
                // No validation or change check is made; assigning the same value again still
                // raises a notification.
                m_BlockEnd = value;
                // The field is stored before Notify runs, so listeners reading BlockEnd during the
                // notification already see the new value.
                Notify(CreateNotification(eAction.BlockEnd, value));
            }
        }
        /// <summary>
        /// BlockItemSeparator
        /// </summary>
        [Comparable]
        public string BlockItemSeparator
        {
            get { return m_BlockItemSeparator; }
            set
            {
                m_BlockItemSeparator = value;
                // Listeners are told of every assignment, including an empty separator, which is
                // also the default.
                Notify(CreateNotification(eAction.BlockItemSeparator, value));
            }
        }
        /// <summary>
        /// BlockNumberIncrement
        /// </summary>
        [Comparable]
        public double BlockNumberIncrement
        {
            get { return m_BlockNumberIncrement; }
            set
            {
                m_BlockNumberIncrement = value;
                // No check is made here that the increment is positive; any double is accepted and
                // passed on to listeners.
                Notify(CreateNotification(eAction.BlockNumberIncrement, value));
            }
        }
        /// <summary>
        /// BlockNumberMax
        /// </summary>
        [Comparable]
        public double BlockNumberMax
        {
            get { return m_BlockNumberMax; }
            set
            {
                m_BlockNumberMax = value;
                // The maximum is not compared with BlockNumberMin, so a maximum below the minimum
                // can be stored; the defaults are 1 and 9999.
                Notify(CreateNotification(eAction.BlockNumberMax, value));
            }
        }
        /// <summary>
        /// BlockNumberMin
        /// </summary>
        [Comparable]
        public double BlockNumberMin
        {
            get { return m_BlockNumberMin; }
            set
            {
                m_BlockNumberMin = value;
                // The minimum is stored independently of BlockNumberMax; the pair is only
                // consistent if callers keep it so.
                Notify(CreateNotification(eAction.BlockNumberMin, value));
            }
        }
        /// <summary>
        /// BlockNumberOutput
        /// </summary>
        [Comparable]
        public bool BlockNumberOutput
        {
            get { return m_BlockNumberOutput; }
            set
            {
                m_BlockNumberOutput = value;
                // The notification carries the boxed bool, so listeners receive the new state
                // rather than a toggle.
                Notify(CreateNotification(eAction.BlockNumberOutput, value));
            }
        }
        /// <summary>
        /// DateFormat
        /// </summary>
        [Comparable]
        public string DateFormat
        {
            get { return m_DateFormat; }
            set
            {
                m_DateFormat = value;
                // The value is free text; the default "System Date" is stored as an ordinary
                // string like any other format.
                Notify(CreateNotification(eAction.DateFormat, value));
            }
        }
        /// <summary>
        /// DecimalSeparator
        /// </summary>
        [Comparable]
        public string DecimalSeparator
        {
            get { return m_DecimalSeparator; }
            set
            {
                m_DecimalSeparator = value;
                // Any string is accepted, including one of several characters or an empty one.
                Notify(CreateNotification(eAction.DecimalSeparator, value));
            }
        }
        /// <summary>
        /// DurationFormat
        /// </summary>
        [Comparable]
        public eDurationFormat DurationFormat
        {
            get { return m_DurationFormat; }
            set
            {
                m_DurationFormat = value;
                // The enum is stored as given; values outside the declared members are not
                // rejected.
                Notify(CreateNotification(eAction.DurationFormat, value));
            }
        }
        /// <summary>
        /// ExponentLetter
        /// </summary>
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
        /// <summary>
        /// FeedrateMaxCutting
        /// </summary>
        [Comparable]
        public double FeedrateMaxCutting
        {
            get { return m_FeedrateMaxCutting; }
            set
            {
                m_FeedrateMaxCutting = value;
                // The cutting maximum is not compared with FeedrateMin or FeedrateMaxRapid; with
                // the defaults the range is 1 to 30000 for cutting and up to 60000 for rapid.
                Notify(CreateNotification(eAction.FeedrateMaxCutting, value));
            }
        }
        /// <summary>
        /// FeedrateMaxRapid
        /// </summary>
        [Comparable]
        public double FeedrateMaxRapid
        {
            get { return m_FeedrateMaxRapid; }
            set
            {
                m_FeedrateMaxRapid = value;
                // The rapid limit is independent of the cutting limit and may be set lower than
                // it.
                Notify(CreateNotification(eAction.FeedrateMaxRapid, value));
            }
        }
        /// <summary>
        /// FeedrateMin
        /// </summary>
        [Comparable]
        public double FeedrateMin
        {
            get { return m_FeedrateMin; }
            set
            {
                m_FeedrateMin = value;
                // The minimum is not checked against either maximum, so setting it above 30000
                // with the defaults leaves an empty range.
                Notify(CreateNotification(eAction.FeedrateMin, value));
            }
        }
        /// <summary>
        /// FeedrateMaxInverseTime
        /// </summary>
        [Comparable]
        public double FeedrateMaxInverseTime
        {
            get { return m_FeedrateMaxInverseTime; }
            set
            {
                m_FeedrateMaxInverseTime = value;
                // The inverse-time maximum has its own action code and is kept apart from
                // FeedrateMaxCutting, although both default to 30000.
                Notify(CreateNotification(eAction.FeedrateMaxInverseTime, value));
            }
        }
        /// <summary>
        /// FeedrateUseAdvInverseTime
        /// </summary>
        [Comparable]
        public bool FeedrateUseAdvInverseTime
        {
            get { return m_FeedrateUseAdvInverseTime; }
            set
            {
                m_FeedrateUseAdvInverseTime = value;
                // The flag has no initializer, so it starts false like the other uninitialised
                // flags in this class.
                Notify(CreateNotification(eAction.FeedrateUseAdvInverseTime, value));
            }
        }
        /// <summary>
        /// FeedrateRestrictiveCoeff
        /// </summary>
        [Comparable]
        public double FeedrateRestrictiveCoeff
        {
            get { return m_FeedrateRestrictiveCoeff; }
            set
            {
                m_FeedrateRestrictiveCoeff = value;
                // The coefficient defaults to 1.0; zero or negative values are not rejected here.
                Notify(CreateNotification(eAction.FeedrateRestrictiveCoeff, value));
            }
        }
        /// <summary>
        /// OutputFileExtension
        /// </summary>
        [Comparable]
        public string OutputFileExtension
        {
            get { return m_OutputFileExtension; }
            set
            {
                m_OutputFileExtension = value;
                // The extension defaults to "tap" and is stored without a leading dot check.
                Notify(CreateNotification(eAction.OutputFileExtension, value));
            }
        }
        /// <summary>
        /// RemoveInternationalCharacters
        /// </summary>
        [Comparable]
        public bool RemoveInternationalCharacters
        {
            get { return m_RemoveInternationalCharacters; }
            set
            {
                m_RemoveInternationalCharacters = value;
                Notify(CreateNotification(eAction.RemoveInternationalCharacters, value));
            }
        }
        /// <summary>
        /// TimeFormat
        /// </summary>
        [Comparable]
        public string TimeFormat
        {
            get { return m_TimeFormat; }
            set
            {
                m_TimeFormat = value;
                // The default "System Time" is an ordinary string value, set the same way as
                // DateFormat.
                Notify(CreateNotification(eAction.TimeFormat, value));
            }
        }
        /// <summary>
        /// TrimLeadingSpaces
        /// </summary>
        [Comparable]
        public bool TrimLeadingSpaces
        {
            get { return m_TrimLeadingSpaces; }
            set
            {
                m_TrimLeadingSpaces = value;
                Notify(CreateNotification(eAction.TrimLeadingSpaces, value));
            }
        }
        /// <summary>
        /// UnitsAngular
        /// </summary>
        [Comparable]
        public eUnitsAngular UnitsAngular
        {
            get { return m_UnitsAngular; }
            set
            {
                m_UnitsAngular = value;
                // The field has no initializer, so it starts at the enum's zero value.
                Notify(CreateNotification(eAction.UnitsAngular, value));
            }
        }
        /// <summary>
        /// UnitsLinear
        /// </summary>
        [Comparable]
        public eUnitsLinear UnitsLinear
        {
            get { return m_UnitsLinear; }
            set
            {
                m_UnitsLinear = value;
                // The field has no initializer, so it starts at the enum's zero value.
                Notify(CreateNotification(eAction.UnitsLinear, value));
            }
        }
        /// <summary>
        /// CommentsEnabled
        /// </summary>
        [Comparable]
        public bool CommentsEnabled
        {
            get { return m_commentsEnabled; }
            set
            {
                m_commentsEnabled = value;
                // Comments default to enabled, unlike the multi-line and uppercase flags, which
                // default to false.
                Notify(CreateNotification(eAction.CommentsEnabled, value));
            }
        }
        /// <summary>
        /// CommentsStart
        /// </summary>
        [Comparable]
        public string CommentsStart
        {
            get { return m_commentsStart; }
            set
            {
                m_commentsStart = value;
                // Start and end markers both default to empty and are stored independently; no
                // pairing is enforced.
                Notify(CreateNotification(eAction.UPDATE_COMMON_SET_COMMENTS_START, value));
            }
        }
        /// <summary>
        /// CommentsEnd
        /// </summary>
        [Comparable]
        public string CommentsEnd
        {
            get { return m_commentsEnd; }
            set
            {
                m_commentsEnd = value;
                Notify(CreateNotification(eAction.UPDATE_COMMON_SET_COMMENTS_END, value));
            }
        }
        /// <summary>
        /// CommentsEnableMultiLine
        /// </summary>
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
        /// <summary>
        /// CommentsUppercase
        /// </summary>
        [Comparable]
        public bool CommentsUppercase
        {
            get { return m_commentsUppercase; }
            set
            {
                m_commentsUppercase = value;
                Notify(CreateNotification(eAction.UPDATE_COMMON_SET_COMMENTS_UPPERCASE, value));
            }
        }
        /// <summary>
        /// Implements deep copy of object member values.
        /// </summary>
        /// <returns></returns>
        public override object Clone() {
            // The generic Clone copies the members; the [Comparable] attributes mark the
            // properties used when comparing elements.
            domGeneral obj = Clone<domGeneral>();
            return obj;
        }
    
    /// <summary>
    /// Gets the Optfile context for the object. Typically this may be used to identify
    /// whether the object needs to form part of the Post or Optfile.
    /// </summary>
    public override eContext Context {
      get {
        // Context identifies this element as part of the common settings rather than the multiaxis
        // or retract groups.
        return eContext.General;
      }
    }
  }
}
