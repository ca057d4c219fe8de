namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Global output settings: block numbering, comment delimiters and casing, date, time and
    /// duration formats, feedrate and spindle limits, units, output file naming and splitting, and
    /// feature flags. Because the interface is dual, COM clients can bind through IDispatch or
    /// through the vtable.
    /// </summary>
    [ComVisible(true), Guid("7C9F62F1-AC5B-4809-9D8A-EFB4DA8E08D7"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGeneralRO
    {
        string BlockEnd { get; }

        string BlockItemSeparator { get; }

        /// <summary>
        /// The increment and the limits for block numbers are doubles, so non-integer steps can be
        /// represented, whereas OutputBlockNumberEach below is an int.
        /// </summary>
        double BlockNumberIncrement { get; }

        double BlockNumberMax { get; }

        double BlockNumberMin { get; }

        bool BlockNumberOutput { get; }

        bool BlockNumberOutputForNestedTexts { get; }

        bool BlockNumberOutputForTables { get; }

        bool CommentsEnabled { get; }

        bool CommentsEnableMultiLine { get; }

        bool CommentsEnableTranslation { get; }

        string CommentsEnd { get; }

        string CommentsStart { get; }

        eTextCase CommentsCase { get; }

        string TranslateTo { get; }

        eTextCase TextCase { get; }

        string DateFormat { get; }

        string DecimalSeparator { get; }

        string DurationFormat { get; }

        string ExponentLetter { get; }

        double SpindleSpeedMax { get; }

        double FeedrateMaxCutting { get; }

        double FeedrateMaxInverseTime { get; }

        double FeedrateMaxRapid { get; }

        double FeedrateMin { get; }

        double FeedrateRestrictiveCoeff { get; }

        bool FeedrateUseAdvInverseTime { get; }

        string OutputFileExtension { get; }

        string TimeFormat { get; }

        bool TrimLeadingSpaces { get; }

        bool JoinUpAfterToolChange { get; }

        bool JoinUpBeforeToolChange { get; }

        eUnitsAngular UnitsAngular { get; }

        eUnitsLinear UnitsLinear { get; }

        eAccessToXml AccessToXml { get; }
        
        /// <summary>
        /// OptfileUnitsLinear and OptfileUnitsAngular use their own enums, separate from the
        /// UnitsLinear and UnitsAngular values above.
        /// </summary>
        eOptfileUnitsLinear OptfileUnitsLinear { get; }

        eOptfileUnitsAngular OptfileUnitsAngular { get; }

        /// <summary>
        /// SplitCriterionThreshold is a double that goes with SplitCriterion and SplitMode.
        /// SplitPartPostfix, UseSplitPostfixForFirstFile and SplitPartNumberWidth are the other
        /// split settings, and the last of them is declared further down.
        /// </summary>
        double SplitCriterionThreshold { get; }
        
        eSplitCriterion SplitCriterion { get; }
        
        eSplitMode SplitMode { get; }
        
        string SplitPartPostfix { get; }
        
        bool UseSplitPostfixForFirstFile { get; }

        bool AllowRepeatedToolChange { get; }

        bool JoinUpNoToolChange { get; }

        /// <summary>
        /// OutputNameTemplate is declared apart from OutputFileExtension and the split settings, so
        /// all of them must be read together to know the output names.
        /// </summary>
        string OutputNameTemplate { get; }

        int OutputBlockNumberEach { get; }

        int SplitPartNumberWidth { get; }

        bool ProbingSupport { get; }

        bool TurningSupport { get; }

        string ErrorFileHeader { get; }

        bool UseModelLocation { get; }

        double FeedrateMinBlockCycleTime { get; }

        string EOFString { get; }

        eTurningProgramPoint TurningProgramPoint { get; }

        bool UseFeedModeFromCLDATA { get; }
    }
}
