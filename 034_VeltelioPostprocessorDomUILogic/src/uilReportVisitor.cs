/*
 * Builds an HTML report of an option file by visiting its object model and writing tables into
 * separate chapter buffers through a uilHTMLWriter. Every visit handler first points
 * Writer.Chapter at the buffer it fills, so the order of writes inside one chapter follows the
 * traversal order. Report settings decide which chapters are produced, and a setting that is
 * missing from the dictionary counts as switched on. GenerateReport drives the walk: commands,
 * parameters, the optional program sections, info, general, kinematics, arcs and splines, then
 * multiaxis. Chapters are registered with Dictionary.Add, so each chapter id can be created only
 * once per instance.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Main.Processor;
using System.Text.RegularExpressions;
using System.Net;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    
    /// <summary>
    /// Abstract visitor over both the option file model and the kinematics model. Subclasses
    /// inherit the per-chapter HTML buffers that GenerateReport fills.
    /// </summary>
    public abstract class uilReportVisitor : domOptfileVisitor, IKinematicsWithAxesOrderVisitor
    {
        private SortedSet<string> m_standardParams = new SortedSet<string> 
        { 
            "N", "F", "CF", "S", "X", "Y", "Z", "I", "J", "K", "XB", "YB", "ZB", "MM", "CO", "SE", "CU", "SJ", "PL" 
        };
        
        /// <summary>
        /// The constructor order matters: m_parameterCategories must exist before
        /// FillAuxDictionaries, because that method adds one chapter for each parameter category.
        /// </summary>
        protected uilReportVisitor(domOptfile a_optfile, Dictionary<eReportSettings, uilReportContextItem> a_settings)
        {
            m_optfile = a_optfile;

            m_settings = a_settings;
            
            // The writer gets the same settings dictionary, so its table layout can follow the
            // same switches this visitor checks.
            m_writer = new uilHTMLWriter(a_settings);
            
            m_chapters = new Dictionary<eReportChapters, uilChapter>();

            m_parameterCategories = new Dictionary<eParameterCategory, uilChapter>();

            FillAuxDictionaries();
        }
        

        public uilHTMLWriter Writer
        {
            get
            {
                return m_writer;
            }
        }

        private void m_prc_OnError(int a_iErrorCode, string a_sDescription, int a_iStage)
        {
            Writer.Append(string.Format("<span style=\"color:#ff0000 \">{0}</span>", Strings.sError));
        }
        
        /// <summary>
        /// The single HTML writer; whatever chapter is assigned to its Chapter property receives
        /// all later Append, AddRow and AddCell output.
        /// </summary>
        protected uilHTMLWriter m_writer;

        /// <summary>
        /// Report switches keyed by setting id. IsEnabled reads each entry's Value and treats an
        /// absent key as enabled.
        /// </summary>
        protected Dictionary<eReportSettings, uilReportContextItem> m_settings;

        /// <summary>
        /// Output buffers keyed by chapter id. Handlers add their chapter before writing to it;
        /// indexing a chapter that was never added throws KeyNotFoundException.
        /// </summary>
        protected Dictionary<eReportChapters, uilChapter> m_chapters;
        
        /// <summary>
        /// Maps each command category to the chapter that lists its commands.
        /// CheckConditionForComands uses it for every command that is not one of the four fixed
        /// start and end commands.
        /// </summary>
        protected Dictionary<eCommandCategory, eReportChapters> m_AuxCommCategories2ChaptersReflection;
        
        /// <summary>
        /// Maps a chapter to the setting that gates it. AcceptObject, IsChapterOutputted and the
        /// command category check all index it directly, so a chapter passed to them must have an
        /// entry here.
        /// </summary>
        protected Dictionary<eReportChapters, eReportSettings> m_auxChapter2SettingsReflection;

        /// <summary>
        /// Standard parameters are written into these per-category buffers instead of the
        /// ParametersStandard chapter itself.
        /// </summary>
        protected Dictionary<eParameterCategory, uilChapter> m_parameterCategories;

        private Dictionary<domAxisBase, domParameterAxis> m_axis2ParameterRelations = new Dictionary<domAxisBase, domParameterAxis>();

        /// <summary>
        /// Resolves an axis to its machine parameter for the axis name column. It is assigned in
        /// VisitKinematicsStart, so VisitAxisBase works only after that start handler has run.
        /// </summary>
        private Converter<domAxisBase, domParameterAxis> m_axisToParameter;

        protected domOptfile m_optfile;

        /// <summary>
        /// One preview processor is shared by all commands and re-initialised with the option file
        /// before each preview.
        /// </summary>
        protected prcPreviewProcessor m_previewProcessor = new prcPreviewProcessor();

        protected int m_iColumnsInCommandTable;

        protected int m_iColumnsInParametersTable;

        /// <summary>
        /// Fills the two lookup tables. Ten command categories map to their chapters, and every
        /// chapter that can be gated gets its setting. The aux drilling-cycles chapter and the four
        /// start and end command chapters get no gate entry.
        /// </summary>
        private void FillAuxDictionaries()
        {
            m_AuxCommCategories2ChaptersReflection = new Dictionary<eCommandCategory, eReportChapters>();

            m_AuxCommCategories2ChaptersReflection.Add(eCommandCategory.ControllerSwitches, eReportChapters.specificationCommandsControllerSwitches);
            m_AuxCommCategories2ChaptersReflection.Add(eCommandCategory.Move, eReportChapters.specificationCommandsMove);
            m_AuxCommCategories2ChaptersReflection.Add(eCommandCategory.Tool, eReportChapters.specificationCommandsTool);
            m_AuxCommCategories2ChaptersReflection.Add(eCommandCategory.Drilling, eReportChapters.specificationCommandsDrilling);
            m_AuxCommCategories2ChaptersReflection.Add(eCommandCategory.Probing, eReportChapters.specificationCommandsProbing);
            m_AuxCommCategories2ChaptersReflection.Add(eCommandCategory.Arc, eReportChapters.specificationCommandsArc);
            m_AuxCommCategories2ChaptersReflection.Add(eCommandCategory.Spline, eReportChapters.specificationCommandsSpline);
            m_AuxCommCategories2ChaptersReflection.Add(eCommandCategory.Misc, eReportChapters.specificationCommandsMisc);
            m_AuxCommCategories2ChaptersReflection.Add(eCommandCategory.SplittingAndSegmentation, eReportChapters.specificationCommandsSplitting);
            m_AuxCommCategories2ChaptersReflection.Add(eCommandCategory.User, eReportChapters.specificationCommandsUser);

            m_auxChapter2SettingsReflection = new Dictionary<eReportChapters, eReportSettings>();
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalInfoGeneral, eReportSettings.SettingsInfoGeneral);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalInfoRevision, eReportSettings.SettingsInfoRevisions);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalEnvironment, eReportSettings.SettingsEnvironment);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalEnvironmentConfiguration, eReportSettings.SettingsEnvironmentConfiguration);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalEnvironmentInitialisation, eReportSettings.SettingsEnvironmentInitialisation);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalProgramGeneral, eReportSettings.SettingsProgramGeneral);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalProgramFeedrates, eReportSettings.SettingsProgramFeedrates);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalProgramArcsAndSplines, eReportSettings.SettingsProgramArcsAndSplines);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalProgramDrilling, eReportSettings.SettingsProgramDrilling);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalProgramACC, eReportSettings.SettingsProgramACC);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalProgramJoinUp, eReportSettings.SettingsProgramJoinUp);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalProgramMultiaxis, eReportSettings.SettingsProgramMultiaxis);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalProgramErrorResponse, eReportSettings.generalProgramErrorResponse);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalKinematics, eReportSettings.SettingsKinematics);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalFormatGeneral, eReportSettings.SettingsFormatGeneral);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalFormatBlocks, eReportSettings.SettingsFormatBlocks);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalFormatNcComments, eReportSettings.SettingsFormatNcComments);
            m_auxChapter2SettingsReflection.Add(eReportChapters.generalFormatSubstitutions, eReportSettings.SettingsFormatSubstitutions);
            m_auxChapter2SettingsReflection.Add(eReportChapters.specificationCommandsArc, eReportSettings.CommandsArc);
            m_auxChapter2SettingsReflection.Add(eReportChapters.specificationCommandsControllerSwitches, eReportSettings.CommandsControllerSwitches);
            m_auxChapter2SettingsReflection.Add(eReportChapters.specificationCommandsDrilling, eReportSettings.CommandsDrilling);
            m_auxChapter2SettingsReflection.Add(eReportChapters.specificationCommandsMisc, eReportSettings.CommandsMisc);
            m_auxChapter2SettingsReflection.Add(eReportChapters.specificationCommandsSplitting, eReportSettings.CommandsSplitting);
            m_auxChapter2SettingsReflection.Add(eReportChapters.specificationCommandsMove, eReportSettings.CommandsMove);
            m_auxChapter2SettingsReflection.Add(eReportChapters.specificationCommandsProbing, eReportSettings.CommandsProbing);
            m_auxChapter2SettingsReflection.Add(eReportChapters.specificationCommandsSpline, eReportSettings.CommandsSpline);
            m_auxChapter2SettingsReflection.Add(eReportChapters.specificationCommandsTool, eReportSettings.CommandsTool);
            m_auxChapter2SettingsReflection.Add(eReportChapters.specificationCommandsUser, eReportSettings.CommandsUser);
            m_auxChapter2SettingsReflection.Add(eReportChapters.ParametersStandard, eReportSettings.ParametersStandard);
            m_auxChapter2SettingsReflection.Add(eReportChapters.ParametersUser, eReportSettings.ParametersUser);
            m_auxChapter2SettingsReflection.Add(eReportChapters.ParametersUDP, eReportSettings.ParametersUDP);
            m_auxChapter2SettingsReflection.Add(eReportChapters.ParametersMP, eReportSettings.ParametersMP);

            // Pre-creates one buffer for every value of eParameterCategory, so
            // SelectChapterForParameter normally finds its category already present.
            foreach (eParameterCategory category in Enum.GetValues(typeof(eParameterCategory)))
                m_parameterCategories.Add(category, new uilChapter());
        }

        /// <summary>
        /// When the gating setting is on, this creates the chapter, makes it the writer's current
        /// target and returns true. When the setting is off, it returns false and leaves
        /// Writer.Chapter unchanged. A second call with the same id while enabled throws, because
        /// Dictionary.Add rejects duplicates.
        /// </summary>
        private bool IsChapterOutputted(eReportChapters a_chapterId)
        {
            if (IsEnabled(m_auxChapter2SettingsReflection[a_chapterId]))
            {
                m_chapters.Add(a_chapterId, new uilChapter());
                Writer.Chapter = m_chapters[a_chapterId];
                return true;
            }
            return false;
        }

        #region Domain access methods

        /// <summary>
        /// Runs the whole traversal in a fixed order. Because chapters are added with Add, a second
        /// call on the same instance throws at the first duplicate chapter id.
        /// </summary>
        public virtual void GenerateReport()
        {
            m_iColumnsInCommandTable = 1;


            // Created first as a scratch buffer. VisitSupportedCycles appends cycle names to it,
            // and CheckConditionForComands also returns its id to mean that a command is not
            // shown.
            m_chapters.Add(eReportChapters.auxSupportedDrillingCycles, new uilChapter());

            // Commands and parameters are always traversed. Their list start handlers create their
            // chapters, and each item is filtered by settings afterwards.
            m_optfile.Commands.Accept(this);
            m_optfile.Parameters.Accept(this);

            // These four sections are visited only when their gating setting is on. AcceptObject
            // creates the chapter before the visit, so the handlers can index m_chapters without a
            // check.
            AcceptObject(m_optfile.RunTimeEvents, eReportChapters.generalProgramErrorResponse);

            AcceptObject(m_optfile.CharacterSubstitutions, eReportChapters.generalFormatSubstitutions);

            AcceptObject(m_optfile.ACC, eReportChapters.generalProgramACC);

            AcceptObject(m_optfile.CannedCycles, eReportChapters.generalProgramDrilling);

            // Info is visited without a gate: VisitInfoStart always creates the general info
            // chapter and checks only the revision setting itself.
            m_optfile.Info.Accept(this);

            // General is visited unconditionally. VisitGeneral then gates each of its seven
            // sub-chapters with IsChapterOutputted.
            m_optfile.General.Accept(this);
            
            // Kinematics is gated here rather than through AcceptObject, because it is accepted
            // through the IKinematicsWithAxesOrderVisitor interface instead of IOptfileVisitor.
            if (IsEnabled(eReportSettings.SettingsKinematics))
            {
                m_chapters.Add(eReportChapters.generalKinematics, new uilChapter());
                m_optfile.Kinematics.Accept((IKinematicsWithAxesOrderVisitor)this);
            }
            
            AcceptObject(m_optfile.ArcsSplines, eReportChapters.generalProgramArcsAndSplines);

            AcceptObject(m_optfile.Multiaxis, eReportChapters.generalProgramMultiaxis);

        }

        /// <summary>
        /// Creates the chapter and lets the object call back into this visitor only when the
        /// chapter's setting is on. Otherwise the object is skipped entirely and its chapter is
        /// never added.
        /// </summary>
        private void AcceptObject(IAcceptor<IOptfileVisitor> a_obj, eReportChapters a_chapterId)
        {
            if (IsEnabled(m_auxChapter2SettingsReflection[a_chapterId]))
            {
                m_chapters.Add(a_chapterId, new uilChapter());
                a_obj.Accept(this);
            }
        }

        /// <summary>
        /// Falls back to a resource label when the option file name is null or empty.
        /// </summary>
        string GetOptfileName()
        {
            if (!string.IsNullOrEmpty(m_optfile.Name))
            {
                return m_optfile.Name;
            }
            return Strings.sNew;
        }
        /// <summary>
        /// Writes the general info table unconditionally. When revisions are enabled, it also opens
        /// a one-cell scrolling table that VisitRevision appends to and VisitInfoEnd closes. With
        /// revisions disabled it returns false and opens nothing.
        /// </summary>
        public override bool VisitInfoStart(IInfoRO a_info)
        {
            m_chapters.Add(eReportChapters.generalInfoGeneral, new uilChapter());
            
            Writer.Chapter = m_chapters[eReportChapters.generalInfoGeneral];

            Writer.BeginTable();
            
            Writer.AddRow(Strings.s71133073, HtmlText(GetOptfileName()));
            
            // Keeps the first five characters of the creator version and turns commas into dots;
            // for example, "2,5,1,0" becomes "2.5.1".
            Writer.AddRow(string.Format(Strings.s71133035, domApplicationVersion.Name), HtmlText(m_optfile.FileCreatorVersion.Substring(0, 5).Replace(",", ".")));
            
            Writer.AddRow(Strings.s71133054, HtmlText(a_info.MachineToolManufacturer));
            
            Writer.AddRow(Strings.s71133055, HtmlText(a_info.MachineToolModel));
            
            Writer.AddRow(Strings.s71133024, HtmlText(a_info.ControllerManufacturer));
            
            Writer.AddRow(Strings.s71133025, HtmlText(a_info.ControllerSeries));
            
            Writer.AddRow(Strings.s71133027, HtmlText(a_info.CustomerName));
            
            Writer.AddRow(Strings.s71133097, HtmlText(a_info.SpecialNotes));

            Writer.BeginRow();

            Writer.AddCell(Strings.sNotes);

            Writer.AddCell(HtmlText(a_info.CommonNotes));

            Writer.EndTable();

            // The revision chapter is created only here, so it exists only when its setting is on.
            if (IsEnabled(eReportSettings.SettingsInfoRevisions))
            {
                m_chapters.Add(eReportChapters.generalInfoRevision, new uilChapter());
                
                Writer.Chapter = m_chapters[eReportChapters.generalInfoRevision];

                Writer.BeginTable();

                Writer.BeginRow();

                // Opens a cell and div with no closing tags here; VisitInfoEnd writes the matching
                // "</div></td></tr>".
                Writer.Append("<td class=\"scrollp\"><div>\n");

                

            }
            else
            {
                return false;
            }
            return true;
        }
        public override bool VisitRevisionListStart(IOptfileElementArrayListRO a_list)
        {
            return true;
        }
        /// <summary>
        /// Appends one revision as a bold header line of author, date and application, followed by
        /// the notes, inside the open cell from VisitInfoStart.
        /// </summary>
        public override void VisitRevision(IRevisionRO a_revision)
        {
            string revisionAuthor = a_revision.Author;
            // A year of 0 stands for no date, and a resource label in parentheses is shown
            // instead. Otherwise the date is converted to local time and formatted with its
            // default ToString.
            if (a_revision.Date.Year == 0)
            {
                revisionAuthor += " - (" + Strings.s71133026 + ")";
            }
            else
            {
                revisionAuthor += " - " + a_revision.Date.ToLocalTime();
            }
            revisionAuthor += " - " + a_revision.Application;
            // Line feeds are removed from the header text so it stays on one line. Both parts are
            // HTML-encoded before any markup is added.
            string revisionMessage = "<br/><br/>\n<strong>" + HtmlText(revisionAuthor.Replace("\n", "")) + "</strong>\n" + HtmlText(a_revision.Notes);
            // Collapses each run of CRLF pairs into a single break; for example, "a\r\n\r\nb"
            // becomes "a<br/>b". Lone "\n" characters, including the one after </strong>, are left
            // as they are.
            Regex regex = new Regex(@"(\r\n)+", RegexOptions.CultureInvariant);
            string revisionMessageReplaced = regex.Replace(revisionMessage, "<br/>");
            Writer.Append(revisionMessageReplaced);
        }
        /// <summary>
        /// Closes the scrolling cell, its row and the revision table opened in VisitInfoStart.
        /// </summary>
        public override void VisitInfoEnd(IInfoRO a_info)
        {
            Writer.Append("\n</div></td></tr>\n");
            
            Writer.EndTable();
        }
        /// <summary>
        /// Writes up to seven chapters from the general settings. Each block runs only if
        /// IsChapterOutputted created and selected its chapter, so disabled blocks leave no chapter
        /// behind.
        /// </summary>
        public override void VisitGeneral(IGeneralRO a_obj)
        {
            if (IsChapterOutputted(eReportChapters.generalProgramGeneral))
            {
                Writer.BeginTable();

                // The tolerance lives on the multiaxis settings of the parent option file, so the
                // read-only interface is cast to domGeneral to reach Parent. When no specific
                // tolerance is used, a resource label replaces the number.
                if ((a_obj as domGeneral).Parent.Multiaxis.UseSpecificTolerance)
                {
                    Writer.AddRow(Strings.s71133065, (a_obj as domGeneral).Parent.Multiaxis.Tolerance.ToString());
                }
                else
                {
                    Writer.AddRow(Strings.s71133065, Strings.s71133107);
                }

                Writer.AddRow(Strings.s71133080, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eUnitsLinear), a_obj.UnitsLinear));
                
                Writer.AddRow(Strings.sOptionFileLinearUnits, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eOptfileUnitsLinear), a_obj.OptfileUnitsLinear));

                Writer.AddRow(Strings.s71133077, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eUnitsAngular), a_obj.UnitsAngular));

                Writer.AddRow(Strings.sOptionFileAngularUnits, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eOptfileUnitsAngular), a_obj.OptfileUnitsAngular));
                
                Writer.AddRow(Strings.s71133079, HtmlText(a_obj.OutputFileExtension));
                
                Writer.BeginRow();
                
                Writer.AddTitleCellHSpan(Strings.sPerformance, 2);
                
                Writer.EndRow();

                Writer.AddRow(Strings.s71133118, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eAccessToXml), a_obj.AccessToXml));

                Writer.Append(string.Format("<tr class=\"th2\"><th colspan=\"2\">{0}</th></tr>", Strings.sSplitting));

                Writer.AddRow(Strings.sSplitCriterion, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eSplitCriterion), a_obj.SplitCriterion));

                Writer.AddRow(Strings.sSplitMode, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eSplitMode), a_obj.SplitMode));

                Writer.AddRow(Strings.sSplitCriterionThreshold, a_obj.SplitCriterionThreshold.ToString());

                Writer.EndTable();
            }
            // The "General" and "Limits" sub-headings are literal English text, unlike the
            // localised labels around them.
            if (IsChapterOutputted(eReportChapters.generalProgramFeedrates))
            {
                Writer.BeginTable();
                Writer.Append(string.Format("<tr class=\"th2\"><th colspan=\"2\">{0}</th></tr>", "General"));

                Writer.AddRow(Strings.sUseFeedModeFromCLDATA, a_obj.UseFeedModeFromCLDATA.ToString());

                Writer.Append(string.Format("<tr class=\"th2\"><th colspan=\"2\">{0}</th></tr>", "Limits"));

                Writer.AddRow(Strings.sMinimumBlockCycleTime, a_obj.FeedrateMinBlockCycleTime.ToString());

                Writer.AddRow(Strings.s71133061, a_obj.FeedrateMin.ToString());

                Writer.AddRow(Strings.s71133059, a_obj.FeedrateMaxRapid.ToString());

                Writer.AddRow(Strings.s71133057, a_obj.FeedrateMaxCutting.ToString());

                Writer.Append(string.Format("<tr class=\"th2\"><th colspan=\"2\">{0}</th></tr>", Strings.sInverseTimeFeedrates));

                Writer.AddRow(Strings.sMaximumInverseTime, a_obj.FeedrateMaxInverseTime.ToString());

                Writer.AddRow(Strings.sUseAdvancedInverseTime, ConvertBoolToYesNo(a_obj.FeedrateUseAdvInverseTime));

                Writer.AddRow(Strings.sRestrictiveCoefficient, a_obj.FeedrateRestrictiveCoeff.ToString());

                Writer.EndTable();

            }
            if (IsChapterOutputted(eReportChapters.generalProgramJoinUp))
            {
                Writer.BeginTable();
                
                Writer.AddRow(Strings.sBeforeToolChange, ConvertBoolToYesNo(a_obj.JoinUpBeforeToolChange));
                
                Writer.AddRow(Strings.sAfterToolChange, ConvertBoolToYesNo(a_obj.JoinUpAfterToolChange));
                
                Writer.AddRow(Strings.sNoToolChange, ConvertBoolToYesNo(a_obj.JoinUpNoToolChange));
                
                Writer.EndTable();
            }
            if (IsChapterOutputted(eReportChapters.generalFormatGeneral))
            {
                Writer.BeginTable();

                Writer.AddRow(Strings.sDurationFormat, HtmlText(a_obj.DurationFormat));

                Writer.AddRow(Strings.sDecimalSeparator, HtmlText(a_obj.DecimalSeparator));

                Writer.AddRow(Strings.sExponentString, HtmlText(a_obj.ExponentLetter));

                Writer.AddRow(Strings.sTextCase, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eTextCase), a_obj.CommentsCase));

                Writer.EndTable();
            }
            if (IsChapterOutputted(eReportChapters.generalFormatBlocks))
            {
                Writer.BeginTable();

                Writer.AddRow(Strings.s71133078, ConvertBoolToYesNo(a_obj.BlockNumberOutput));

                Writer.AddRow(Strings.sNumberOfStartBlock, a_obj.BlockNumberMin.ToString());

                // A negative maximum is shown as a resource label instead of the number; for
                // example, -1 shows the label, while 9999 shows "9999".
                string blockNumberMax = (a_obj.BlockNumberMax < 0) ? Strings.s71133106: a_obj.BlockNumberMax.ToString();
                Writer.AddRow(Strings.s71133056, blockNumberMax);

                Writer.AddRow(Strings.s71133000, a_obj.BlockNumberIncrement.ToString());

                // Values above 1 are printed as numbers, and 1 or less shows the "always" label;
                // for example, 5 gives "5" and 0 gives the label.
                string blockNumberOutput = (a_obj.OutputBlockNumberEach > 1) ? a_obj.OutputBlockNumberEach.ToString() : Strings.sAlways;
                Writer.AddRow(Strings.s97020001, blockNumberOutput);

                Writer.AddRow(Strings.sBlockEndString, HtmlText(a_obj.BlockEnd));

                Writer.AddRow(Strings.sBlockItemsSeparator, HtmlText(a_obj.BlockItemSeparator));

                Writer.AddRow(Strings.sTrimLeadingSpaces, ConvertBoolToYesNo(a_obj.TrimLeadingSpaces));

                Writer.EndTable();
            }
            if (IsChapterOutputted(eReportChapters.generalFormatNcComments))
            {
                Writer.BeginTable();

                Writer.AddRow(Strings.sEnableNCComments, ConvertBoolToYesNo(a_obj.CommentsEnabled));

                Writer.AddRow(Strings.s71133228, HtmlText(a_obj.CommentsStart));

                Writer.AddRow(Strings.s71133227, HtmlText(a_obj.CommentsEnd));

                Writer.AddRow(Strings.sEnableMultilineComments, ConvertBoolToYesNo(a_obj.CommentsEnableMultiLine));

                Writer.AddRow(Strings.sCommentTextCase, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eTextCase), a_obj.CommentsCase));

                Writer.EndTable();
            }
        }
        /// <summary>
        /// Requires the ACC chapter created by AcceptObject. It always writes the on/off row, and
        /// writes the preset and attach-point tables only when ACC is enabled.
        /// </summary>
        public override void VisitAcc(IAccRO a_obj)
        {
            domAcc acc = a_obj as domAcc;

            // The chapter is selected explicitly because AcceptObject only creates it; it does not
            // point the writer at it.
            Writer.Chapter = m_chapters[eReportChapters.generalProgramACC];
            Writer.BeginTable();

            Writer.AddRow(Strings.s71133014 + ": ", ConvertBoolToOnOff(acc.Enabled));
            Writer.EndTable();
            if (acc.Enabled)
            {
                Writer.AppendLine();
                Writer.BeginTable();
                Writer.BeginRow();
                Writer.AddTitleCell(Strings.s71133104);
                Writer.AddTitleCell(Strings.s71133113);
                Writer.AddTitleCell(Strings.s71133093);
                Writer.AddTitleCell(Strings.s71133103);
                Writer.EndRow();

                // Each preset row lists workplane transformation, RTCP and tool length
                // compensation as yes/no, under the four title cells written just above.
                Writer.AddRow(new string[] { Strings.s71133008, ConvertBoolToYesNo(acc.Preset3axis.WorkplaneTransformation), ConvertBoolToYesNo(acc.Preset3axis.RTCP), ConvertBoolToYesNo(acc.Preset3axis.ToolLengthCompensation) });
                Writer.AddRow(new string[] { "3+2", ConvertBoolToYesNo(acc.Preset3plus2.WorkplaneTransformation), ConvertBoolToYesNo(acc.Preset3plus2.RTCP), ConvertBoolToYesNo(acc.Preset3plus2.ToolLengthCompensation) });
                Writer.AddRow(new string[] { Strings.s71133063, ConvertBoolToYesNo(acc.Preset5axis.WorkplaneTransformation), ConvertBoolToYesNo(acc.Preset5axis.RTCP), ConvertBoolToYesNo(acc.Preset5axis.ToolLengthCompensation) });
                Writer.EndTable();

                Writer.BeginTable();
                Writer.AddRow(Strings.sMachineAttachPoint, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eMachineAttachPoint), acc.MachineAttachPoint));
                Writer.AddRow(Strings.s71256073, ConvertBoolToYesNo(acc.Mapo3AxisToolTip));
                Writer.EndTable();
            }
            Writer.AppendLine();
        }
        /// <summary>
        /// Appends the localised name of every supported cycle followed by ", " to the aux buffer,
        /// in enum order. VisitCannedCyclesEnd later trims the last separator.
        /// </summary>
        public override void VisitSupportedCycles(ISupportedCyclesCollectionRO a_obj)
        {
            foreach (eCycleType cType in System.Enum.GetValues(typeof(eCycleType)))
            {
                if (a_obj[cType])
                {
                    // For example, two supported cycles named A and B leave the buffer as "A, B,
                    // ".
                    m_chapters[eReportChapters.auxSupportedDrillingCycles].Output += domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eCycleType), cType) + ", ";
                }
            }
        }

        public override bool VisitCannedCyclesStart(ICannedCyclesRO a_obj)
        {
            return true;
        }

        /// <summary>
        /// Writes the drilling chapter after the cycle list has been visited. The chapter must
        /// exist already, which AcceptObject ensures for generalProgramDrilling.
        /// </summary>
        public override void VisitCannedCyclesEnd(ICannedCyclesRO a_obj)
        {
            domCannedCycles cannedCycles = a_obj as domCannedCycles;
            Writer.Chapter = m_chapters[eReportChapters.generalProgramDrilling];
            Writer.BeginTable();
            Writer.AddRow(new string[] { Strings.s71133084, Strings.s71133066, Strings.s71133075 }, true);

            // Reads five drilling parameters by fixed key and writes one row each with a resource
            // label, the parameter's sign and the localised name of its origin.
            domParameterDrilling param = cannedCycles.Parameters["CP"];
            Writer.AddRow(Strings.s71133028, param.Sign.ToString(), domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eOrigin), param.Origin));

            param = cannedCycles.Parameters["FD"];
            Writer.AddRow(Strings.s71133029, param.Sign.ToString(), domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eOrigin), param.Origin));

            param = cannedCycles.Parameters["BT"];
            Writer.AddRow(Strings.s71133030, param.Sign.ToString(), domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eOrigin), param.Origin));

            param = cannedCycles.Parameters["DT"];
            Writer.AddRow(Strings.s71133032, param.Sign.ToString(), domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eOrigin), param.Origin));

            param = cannedCycles.Parameters["RT"];
            Writer.AddRow(Strings.s71133031, param.Sign.ToString(), domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eOrigin), param.Origin));

            Writer.EndTable();

            Writer.BeginTable();
            Writer.AddRow(Strings.sMultiAxisDrilling, ConvertBoolToOnOff(cannedCycles.MultiaxisDrilling));
            Writer.EndTable();
            Writer.Append("<h6>" + Strings.s71133102 + "</h6>");
            Writer.BeginTable();
            Writer.BeginRow();
            // The supported-cycle text comes from the aux buffer filled by VisitSupportedCycles.
            // When it is null or empty, a resource label is shown instead.
            string drillingCycles = m_chapters[eReportChapters.auxSupportedDrillingCycles].Output;
            if (string.IsNullOrEmpty(drillingCycles))
            {
                Writer.AddCell(Strings.s71133068);
            }
            else
            {
                // Drops the trailing ", " and ends the list with a full stop; for example, "A, B,
                // " becomes "A, B.".
                Writer.AddCell(drillingCycles.Substring(0, drillingCycles.Length - 2) + ".");
            }
            Writer.EndRow();
            Writer.EndTable();
        }

        /// <summary>
        /// Always writes the remove-international-characters row. With substitutions present, it
        /// starts a second table with its header row and returns true so the items follow.
        /// </summary>
        public override bool VisitCharacterSubstitutionListStart(ICharacterSubstitutionListRO a_list)
        {
            bool result = false;
            Writer.Chapter = m_chapters[eReportChapters.generalFormatSubstitutions];
            Writer.BeginTable();

            domCharacterSubstitutionList list = a_list as domCharacterSubstitutionList;

            Writer.AddRow(Strings.s71133089, ConvertBoolToOnOff(a_list.RemoveInternationalCharacters));
            
            // With no substitutions, the table holding the single option row is closed right away
            // through the end handler, and false is returned.
            if(list.Values.Count > 0)
            {
                Writer.EndTable();
                Writer.BeginTable();

                Writer.AddRow(new string[] { Strings.s71133090, Strings.s71133109 + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" }, true);
                result = true;
            }
            else
            {
                VisitCharacterSubstitutionListEnd(a_list);
            }
            return result;
        }
        /// <summary>
        /// Reselects the substitution chapter before each row, so rows land there whatever
        /// Writer.Chapter pointed at before. Both the id and the value are HTML-encoded.
        /// </summary>
        public override void VisitCharacterSubstitution(ICharacterSubstitutionRO a_item)
        {
            Writer.Chapter = m_chapters[eReportChapters.generalFormatSubstitutions];

            Writer.AddRow(HtmlText(a_item.Id), HtmlText(a_item.Value));
        }
        public override void VisitCharacterSubstitutionListEnd(ICharacterSubstitutionListRO a_list)
        {
            Writer.Chapter = m_chapters[eReportChapters.generalFormatSubstitutions];
            Writer.EndTable();
        }
        public override bool VisitRunTimeEventListStart(IOptfileElementMapListRO a_list)
        {
            Writer.Chapter = m_chapters[eReportChapters.generalProgramErrorResponse];

            Writer.BeginTable();
            return true;
        }
        public override void VisitRunTimeEventListEnd(IOptfileElementMapListRO a_list)
        {
            Writer.EndTable();
        }
        /// <summary>
        /// Events set to Ignore produce no row, so the error-response table lists only events with
        /// another response.
        /// </summary>
        public override void VisitRunTimeEvent(IRunTimeEventRO a_item)
        {
            if (a_item.Value == eRuntimeEventValue.Ignore)
            {
                return;
            }
            Writer.AddRow((a_item as domRunTimeEvent).Description, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eRuntimeEventValue), a_item.Value));
        }

        /// <summary>
        /// The first table has four columns. Two title cells span two rows and one spans two
        /// columns, and the next row supplies the two sub-headings under that spanning cell.
        /// </summary>
        public override void VisitArcsSplines(IArcsSplinesRO a_obj)
        {
            Writer.Chapter = m_chapters[eReportChapters.generalProgramArcsAndSplines];
            Writer.BeginTable();
            Writer.Append("<tr class=\"th2\"><th colspan=\"4\"><div>" + Strings.s71133012 + "</div></th></tr>");

            Writer.BeginRow();
            Writer.AddTitleCellVSpan(Strings.s71133085, 2);
            Writer.AddTitleCellVSpan(Strings.s71133008, 2);
            Writer.AddTitleCellHSpan(Strings.s71133007, 2);
            Writer.EndRow();
            
            Writer.Append("<tr><th><div>" + Strings.s71133112 + "</div></th><th><div>" + Strings.s71133111 + "</div></th></tr>");

            // One row per plane, each giving the on/off state for 3-axis and for the two 3+2
            // variants.
            Writer.AddRow(new string[] { "&nbsp;&nbsp;" + Strings.s71133114, ConvertBoolToOnOff(a_obj.Enabled3AxisXY), ConvertBoolToOnOff(a_obj.Enabled3plus2WpXY), ConvertBoolToOnOff(a_obj.Enabled3plus2MxsXY) });
            Writer.AddRow(new string[] { "&nbsp;&nbsp;" + Strings.s71133115, ConvertBoolToOnOff(a_obj.Enabled3AxisXZ), ConvertBoolToOnOff(a_obj.Enabled3plus2WpXZ), ConvertBoolToOnOff(a_obj.Enabled3plus2MxsXZ) });
            Writer.AddRow(new string[] { "&nbsp;&nbsp;" + Strings.s71133117, ConvertBoolToOnOff(a_obj.Enabled3AxisYZ), ConvertBoolToOnOff(a_obj.Enabled3plus2WpYZ), ConvertBoolToOnOff(a_obj.Enabled3plus2MxsYZ) });
            Writer.EndTable();

            Writer.BeginTable();
            Writer.Append("<tr class='th2'><th colspan='2'><div>" + Strings.sArcConfiguration + "</div></th></tr>");

            Writer.AddRow("&nbsp;&nbsp;" + Strings.s71133088, ConvertBoolToYesNo(a_obj.QuadrantSplit));

            Writer.AddRow("&nbsp;&nbsp;" + Strings.sSupportArbitraryArcs, ConvertBoolToYesNo(a_obj.ArbitraryPlaneArcsSupported));

            Writer.AddRow("&nbsp;&nbsp;" + Strings.sFullCircleSupport, ConvertBoolToYesNo(a_obj.FullCircleSupport));

            Writer.AddRow("&nbsp;&nbsp;" + Strings.sArcPlanarTolerance, a_obj.ArcPlanarTolerance.ToString());

            Writer.AddRow("&nbsp;&nbsp;" + Strings.s71133062, a_obj.MinRadius.ToString());

            Writer.AddRow("&nbsp;&nbsp;" + Strings.s71133058, a_obj.MaxRadius.ToString());

            Writer.AddRow("&nbsp;&nbsp;" + Strings.s71133060, a_obj.MinHeight.ToString());
            
            Writer.AddRow("&nbsp;&nbsp;" + Strings.sLinearisationMethod, a_obj.InternalLinearisation ? Strings.sCalculation : Strings.sFromCldata);
            
            Writer.AddRow("&nbsp;&nbsp;" + Strings.s97018000, ConvertBoolToYesNo(a_obj.HelicalSupport));

            Writer.Append("<tr class='th2'><th colspan='2'><div>" + Strings.s71133098 + "</div></th></tr>");
            Writer.AddRow("&nbsp;&nbsp;" + Strings.s71133076, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eSplineMode), a_obj.SplineMode));
            
            Writer.EndTable();

            
        }
        /// <summary>
        /// Writes the multiaxis settings table into the chapter created by AcceptObject.
        /// </summary>
        public override void VisitMultiaxis(IMultiaxisRO a_obj)
        {
            Writer.Chapter = m_chapters[eReportChapters.generalProgramMultiaxis];
            Writer.BeginTable();
            Writer.Append("<tr class=\"th2\"><th colspan=\"2\"><div>" + Strings.s71133043 + "</div></th></tr>");

            Writer.AddRow("&nbsp;&nbsp;" + Strings.sMultiaxisEulerAngleStyle, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eAngleStyles), a_obj.EulerAngleStyle));
            
            Writer.AddRow("&nbsp;&nbsp;" + Strings.s71133052, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eLinearisation), a_obj.Linearisation));
            
            Writer.AddRow("&nbsp;&nbsp;" + Strings.sResetAxes, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eResetAxes), a_obj.ResetAxes));
            
            Writer.AddRow("&nbsp;&nbsp;Use Constant Surface Speed", a_obj.UseConstantSurfaceSpeed ? Strings.sYes : Strings.sNo);
            
            Writer.AddRow("&nbsp;&nbsp;Use Rotary Axes For Positioning", a_obj.UseRotaryAxesForPositioning ? Strings.sYes : Strings.sNo);

            Writer.AddRow("&nbsp;&nbsp;" + Strings.sCalculationMethod, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eWorkplaneDefinition), a_obj.WorkplaneDefinition));
            
            Writer.AddRow("&nbsp;&nbsp;" + Strings.sIgnoreToolpathWorkplaneShift, a_obj.IgnoreToolpathWorkplaneShift ? Strings.sYes : Strings.sNo);

            Writer.AddRow("&nbsp;&nbsp;" + Strings.s71133039, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eEulerConventions), a_obj.EulerConvention));
            
            Writer.AddRow("&nbsp;&nbsp;" + Strings.sAdjustmentMoveForAxialReset, a_obj.AdjustmentMoveForAxialReset ? Strings.sYes : Strings.sNo);

            Writer.Append("<tr class=\"th2\"><th colspan=\"2\"><div>" + Strings.s71133091 + "</div></th></tr>");
            // The angular limit action is read from the option file's retract/reconfigure
            // settings, not from the multiaxis object passed in.
            Writer.AddRow("&nbsp;&nbsp;" + Strings.s71133013, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eAngularLimitAction), m_optfile.RetractReconfigure.AngularLimitAction));
            Writer.EndTable();
        }

        /// <summary>
        /// Creates every command chapter before any command is visited: the four fixed start and
        /// end chapters plus one per category in the lookup table. These are created without
        /// checking settings.
        /// </summary>
        public override bool VisitCommandListStart(IOptfileElementMapListRO a_list)
        {

            m_chapters.Add(eReportChapters.specificationCommandsProgramEnd, new uilChapter());
            m_chapters.Add(eReportChapters.specificationCommandsProgramStart, new uilChapter());
            m_chapters.Add(eReportChapters.specificationCommandsToolpathEnd, new uilChapter());
            m_chapters.Add(eReportChapters.specificationCommandsToolpathStart, new uilChapter());
            // Ten category chapters are added here. Duplicate chapter values in the lookup table
            // would make Add throw.
            foreach (eReportChapters rc in m_AuxCommCategories2ChaptersReflection.Values)
            {
                m_chapters.Add(rc, new uilChapter());
            }
            
            return true;
        }

        /// <summary>
        /// Routes the command to a chapter, writes its row and returns false. The same applies to
        /// user commands below.
        /// </summary>
        public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
        {
            eReportChapters currentChapterId = CheckConditionForComands(a_cmd as domCommandBase);
            VisitCommandBase(a_cmd as domCommandBase, currentChapterId);

            return false;
        }

        public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
        {
            eReportChapters currentChapterId = CheckConditionForComands(a_cmd as domCommandBase);
            VisitCommandBase(a_cmd as domCommandBase, currentChapterId);

            return false;
        }

        /// <summary>
        /// Writes one table row for a command: the name, then optional state, advanced and preview
        /// cells, each controlled by its own setting.
        /// </summary>
        public void VisitCommandBase(domCommandBase a_cmd, eReportChapters a_chapterId)
        {
            // The drilling-cycles aux id is the "do not show" result from
            // CheckConditionForComands, so filtered commands write nothing.
            if (a_chapterId == eReportChapters.auxSupportedDrillingCycles)
            {
                return;
            }

            Writer.Chapter = m_chapters[a_chapterId];

            Writer.BeginHighlitedRow();

            Writer.Append("<td class=\"pleft\">" + HtmlText(a_cmd.Name) + "</td>");

            if (IsEnabled(eReportSettings.CommandsState))
            {
                string stateColor = string.Empty;
                // States other than the three listed leave an empty cell, which keeps the column
                // count steady.
                switch (a_cmd.State)
                {
                    case eCommandState.Inactive:
                        stateColor = "<span class=\"inactive\">" + Strings.s71133046 + "</span>";
                        break;

                    case eCommandState.Active:
                        stateColor = "<span class=\"active\">" + Strings.s71133010 + "</span>";
                        break;

                    case eCommandState.Disallowed:
                        stateColor = "<span class=\"disallow\">" + Strings.s71133038 + "</span>";
                        break;
                }
                Writer.AddCell(stateColor);
            }

            if (IsEnabled(eReportSettings.CommandsAdvanced))
            {
                // A non-empty advanced name is shown with "()" appended; for example, "Foo"
                // becomes "Foo()".
                Writer.AddCell(!string.IsNullOrEmpty(a_cmd.Advanced) ? HtmlText(a_cmd.Advanced) + "()" : string.Empty);
            }            

            if (IsEnabled(eReportSettings.CommandsPreview))
            {
                // Only active commands get a generated preview; other states get a "-" cell so the
                // row keeps the same columns.
                if (a_cmd.State == eCommandState.Active)
                {
                    Writer.Append("<td class=\"codecell\">");

                    try
                    {
                        // Re-initialised before every preview with the current option file.
                        m_previewProcessor.Initialise(m_optfile);
                        // Turns the literal two-character escapes "\r" and "\n" in the response
                        // into real line breaks.
                        string beziPreviewResponse = m_previewProcessor.PreviewResponse(a_cmd.Id).Replace("\\r", "\r").Replace("\\n", "\n");
                        // Removes leading characters of Environment.NewLine, so the preview does
                        // not start with blank lines.
                        beziPreviewResponse = beziPreviewResponse.TrimStart(System.Environment.NewLine.ToCharArray());
                        // Encodes first and only then inserts the break tags, so the tags
                        // themselves are not escaped; for example, "G0\nM3" becomes "G0<br/>\nM3".
                        beziPreviewResponse = HtmlText(beziPreviewResponse).Replace("\n", "<br/>\n");
                        Writer.Append(beziPreviewResponse);
                    }
                    catch
                    {
                    }
                    
                    // Any exception in the preview steps is swallowed before the Append, so the
                    // cell is still closed and stays empty.
                    Writer.Append("</td>");
                }
                else
                {
                    Writer.Append("<td class=\"notesm\">-</td>");
                }
            }
            Writer.EndRow();
        }
        /// <summary>
        /// Creates the environment and parameter chapters and switches the list to sorted
        /// acceptance, so parameters arrive in sorted order.
        /// </summary>
        public override bool VisitParameterListStart(IParameterListRO a_list)
        {
            m_chapters.Add(eReportChapters.generalEnvironmentInitialisation, new uilChapter());
            m_chapters.Add(eReportChapters.generalEnvironmentConfiguration, new uilChapter());

            m_chapters.Add(eReportChapters.ParametersStandard, new uilChapter());
            m_chapters.Add(eReportChapters.ParametersUser, new uilChapter());
            m_chapters.Add(eReportChapters.ParametersUDP, new uilChapter());
            m_chapters.Add(eReportChapters.ParametersMP, new uilChapter());
            
            (a_list as domParameterList).SortingOnAccept = true;


            return true;
        }
        /// <summary>
        /// Records initial values first, whichever chapter the parameter later goes to. It then
        /// picks one parameter chapter, or returns without a row when none of the applicable
        /// settings is on.
        /// </summary>
        public void VisitParameterBase(domParameterBase a_param)
        {
            CheckInitValue(a_param);

            eReportChapters auxChapterId;
            // The branches are tried in order and the first match wins. A non-user "udp_a" goes to
            // Standard when that setting is on, and to UDP only when Standard is off. User
            // parameters skip Standard and are tested for the prefixes before the generic user
            // chapter.
            if (!a_param.IsUser 
                && (a_param.Category != eParameterCategory.User) 
                && IsEnabled(eReportSettings.ParametersStandard))
            {
                auxChapterId = eReportChapters.ParametersStandard;
            }
            else if(a_param.Name.StartsWith("udp_") && IsEnabled(eReportSettings.ParametersUDP))
            {
                auxChapterId = eReportChapters.ParametersUDP;
            }
            else if(a_param.Name.StartsWith("mp_") && IsEnabled(eReportSettings.ParametersMP))
            {
                auxChapterId = eReportChapters.ParametersMP;
            }
            else if (a_param.IsUser && IsEnabled(eReportSettings.ParametersUser))
            {
                auxChapterId = eReportChapters.ParametersUser;
            }
            else
            {
                return;
            }

            // Group parameters get a multi-row entry with one row per state. Every other type gets
            // a single row.
            if (a_param.ValueType == eValueType.Group)
            {
                AppendGroupParameter(a_param, auxChapterId);
            }
            else
            {
                AppendTypedParameter(a_param, auxChapterId);
            }
        }
        
        /// <summary>
        /// The three parameter kinds share VisitParameterBase and return false.
        /// </summary>
        public override bool VisitParameterUserStart(IParameterUserRO a_param)
        {
            VisitParameterBase(a_param as domParameterBase);
            return false;
        }
        public override bool VisitParameterGenericStart(IParameterGenericRO a_param)
        {
            VisitParameterBase(a_param as domParameterBase);
            return false;
        }
        public override bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
        {
            VisitParameterBase(a_param as domParameterBase);
            return false;
        }

        public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_block_list)
        {
            return true;
        }
        #endregion

        #region aux methods
        /// <summary>
        /// Returns the chapter for a command, or the drilling-cycles aux id as a "not shown"
        /// marker. A command is shown only if the switch for its state is on and the overall
        /// Commands switch is on.
        /// </summary>
        private eReportChapters CheckConditionForComands(domCommandBase a_cmd)
        {
            eReportChapters auxChapterId = eReportChapters.auxSupportedDrillingCycles;

            // Each clause holds unless the command has that state and the matching switch is off;
            // for example, an Inactive command with CommandsInactive off fails the second clause.
            if (((a_cmd.State != eCommandState.Active) || IsEnabled(eReportSettings.CommandsActive))
                && ((a_cmd.State != eCommandState.Inactive) || IsEnabled(eReportSettings.CommandsInactive))
                && ((a_cmd.State != eCommandState.Disallowed) || IsEnabled(eReportSettings.CommandsDisallowed)))
            {
                if (IsEnabled(eReportSettings.Commands))
                {
                    // The four fixed ids go to their own chapters whatever their category, with no
                    // per-chapter setting checked.
                    switch (a_cmd.Id)
                    {
                        case "PS":
                            auxChapterId = eReportChapters.specificationCommandsProgramStart;
                            break;

                        case "TP":
                            auxChapterId = eReportChapters.specificationCommandsToolpathStart;
                            break;

                        case "TE":
                            auxChapterId = eReportChapters.specificationCommandsToolpathEnd;
                            break;

                        case "PE":
                            auxChapterId = eReportChapters.specificationCommandsProgramEnd;
                            break;

                        default:
                            // Other commands need a mapped category whose chapter setting is on.
                            // Otherwise the marker value stays and the command is dropped.
                            if (m_AuxCommCategories2ChaptersReflection.ContainsKey(a_cmd.Category)
                                && IsEnabled(m_auxChapter2SettingsReflection[m_AuxCommCategories2ChaptersReflection[a_cmd.Category]]))
                            {
                                auxChapterId = m_AuxCommCategories2ChaptersReflection[a_cmd.Category];
                            }
                            break;
                    }
                }
            }
            return auxChapterId;
        }

        /// <summary>
        /// Writes a name/initial-value row to the initialisation chapter. Configuration-type values
        /// are also written to the configuration chapter, but only when the initialisation setting
        /// is on.
        /// </summary>
        private void CheckInitValue(domParameterBase a_param)
        {
            if (a_param.IsInitialised && IsEnabled(eReportSettings.SettingsEnvironmentInitialisation))
            {
                Writer.Chapter = m_chapters[eReportChapters.generalEnvironmentInitialisation];
                Writer.AddRow(HtmlText(a_param.Name), HtmlText(a_param.ParameterValue.InitialValue.ToString()));

                if (a_param.ParameterValue.InitialisationType == eInitialisationType.Configuration)
                {
                    Writer.Chapter = m_chapters[eReportChapters.generalEnvironmentConfiguration];
                    Writer.AddRow(HtmlText(a_param.Name), HtmlText(a_param.ParameterValue.InitialValue.ToString()));
                }
            }
        }

        /// <summary>
        /// Points the writer at the right buffer. Standard parameters go to their category's
        /// buffer, and other chapters are created on demand if they are missing.
        /// </summary>
        public void SelectChapterForParameter(domParameterBase a_param, eReportChapters a_chapter)
        {
            if (a_chapter == eReportChapters.ParametersStandard)
            {
                // The Standard chapter's Output is set to the text "internal", while its rows go
                // to the per-category buffer.
                m_chapters[eReportChapters.ParametersStandard].Output = "internal";
                if (!m_parameterCategories.ContainsKey(a_param.Category))
                {
                    m_parameterCategories.Add(a_param.Category, new uilChapter());
                }
                Writer.Chapter = m_parameterCategories[a_param.Category];
            }
            else
            {
                if (!m_chapters.ContainsKey(a_chapter))
                {
                    m_chapters.Add(a_chapter, new uilChapter());
                }
                Writer.Chapter = m_chapters[a_chapter];
            }
        }

        /// <summary>
        /// Writes one parameter row with a name cell plus one cell per enabled optional column.
        /// </summary>
        private void AppendTypedParameter(domParameterBase a_param, eReportChapters a_chapter)
        {
            SelectChapterForParameter(a_param, a_chapter);

            Writer.BeginHighlitedRow();
            
            Writer.AddCell(HtmlText(a_param.Name));
            
            if (IsEnabled(eReportSettings.ParameterType))
            {
                Writer.AddCell(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eValueType), a_param.ValueType));
            }
            
            if (IsEnabled(eReportSettings.ParameterUnits))
            {
                Writer.AddCell(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eNcbUnits), a_param.Units));
            }
            
            if (IsEnabled(eReportSettings.ParameterPrefix))
            {
                Writer.AddCell(HtmlText(a_param.Prefix));
            }
            
            if (IsEnabled(eReportSettings.ParameterPostfix))
            {
                Writer.AddCell(HtmlText(a_param.Postfix));
            }
            
            // Two "-" cells stand in for the state name and value columns that group parameters
            // fill, so all rows have the same width.
            if (IsEnabled(eReportSettings.GroupStates))
            {
                Writer.AddCell("-");
                Writer.AddCell("-");
            }

            Writer.EndRow();
        }

        /// <summary>
        /// Writes a group parameter. The shared cells span one row per state when states are shown,
        /// and each state adds its own name and value cells.
        /// </summary>
        private void AppendGroupParameter(domParameterBase a_param, eReportChapters a_chapter)
        {
            SelectChapterForParameter(a_param, a_chapter);

            domGroupStateList states = (a_param.ParameterValue as domParameterValueGroup).States;
            // For example, three states with GroupStates on gives a row span of 3; with
            // GroupStates off the span is 1 and no state rows are written.
            int rowSpanCount = IsEnabled(eReportSettings.GroupStates) ? states.Count : 1;

            Writer.BeginHighlitedRow();
            
            Writer.AddCellVSpan(HtmlText(a_param.Name), rowSpanCount);
            
            if (IsEnabled(eReportSettings.ParameterType))
            {
                Writer.AddCellVSpan(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eValueType), a_param.ValueType), rowSpanCount);
            }
            
            if (IsEnabled(eReportSettings.ParameterUnits))
            {
                Writer.AddCellVSpan(string.Empty, rowSpanCount);
            }
            
            if (IsEnabled(eReportSettings.ParameterPrefix))
            {
                Writer.AddCellVSpan(HtmlText(a_param.Prefix), rowSpanCount);
            }
            
            if (IsEnabled(eReportSettings.ParameterPostfix))
            {
                Writer.AddCellVSpan(HtmlText(a_param.Postfix), rowSpanCount);
            }

            if (IsEnabled(eReportSettings.GroupStates))
            {
                List<string> stateKeys = new List<string>(states.Keys);

                // The first state's cells complete the row opened above. Each later state opens a
                // new row, whose leading columns are covered by the spanned cells.
                for (int i = 0; i < stateKeys.Count; i++)
                {
                    if (i != 0)
                    {
                        Writer.BeginHighlitedRow();
                    }

                    Writer.AddCell(HtmlText(stateKeys[i]));
                    Writer.AddCell(HtmlText(states[stateKeys[i]].Value));

                    Writer.EndRow();
                }
            }
        }
        /// <summary>
        /// Maps true and false to two resource labels used for on/off values.
        /// </summary>
        private string ConvertBoolToOnOff(bool a_val)
        {
            if (a_val)
            {
                return Strings.s71133071;
            }
            return Strings.s71133070;
        }
        private string ConvertBoolToYesNo(bool a_val)
        {
            if (a_val)
            {
                return Strings.sYes;
            }
            return Strings.sNo;
        }
        /// <summary>
        /// Encodes text with WebUtility.HtmlEncode, so characters such as &lt; and &amp; from model
        /// data do not break the markup.
        /// </summary>
        private static string HtmlText(string a_text)
        {
            return WebUtility.HtmlEncode(a_text);
        }
        #endregion
        #region Kinematics
        /// <summary>
        /// Requires the kinematics chapter added in GenerateReport. It writes the machine type
        /// table, opens the four-column axis table closed in VisitKinematicsEnd, and sets the
        /// axis-to-parameter lookup used by VisitAxisBase.
        /// </summary>
        bool IKinematicsVisitor.VisitKinematicsStart(IKinematicsRO a_obj)
        {
            Writer.Chapter = m_chapters[eReportChapters.generalKinematics];

            Writer.BeginTable();

            Writer.BeginRow();
            Writer.AddCell(Strings.s71133105);
            Writer.AddCell(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eMtdType), a_obj.MtdType));
            Writer.EndRow();
            Writer.EndTable();

            Writer.AppendLine();
            Writer.BeginTable();
            Writer.AddRow(new string[] { Strings.s71133015, Strings.s71133105, Strings.s71133108, Strings.sLimits }, true);

            // The lambda reads m_optfile.Parameters when it is called, so each axis is resolved
            // against the current parameter list.
            m_axisToParameter = a =>
            {
                return m_optfile.Parameters.GetMachineParameterByAxis(a);
            };

            return true;
        }

        void IKinematicsVisitor.VisitKinematicsEnd(IKinematicsRO a_obj)
        {
            Writer.Chapter = m_chapters[eReportChapters.generalKinematics];
            Writer.EndTable();

            Writer.AppendLine();
        }
        bool IKinematicsVisitor.VisitAxisListStart(IKinematicsElementArrayListRO a_obj)
        {
            return true;
        }
        void IKinematicsVisitor.VisitAxisListEnd(IKinematicsElementArrayListRO a_obj)
        {
        }
        bool IKinematicsVisitor.VisitAxisRotaryStart(IAxisRotaryRO a_obj)
        {
            VisitAxisBase(a_obj as domAxisBase);
            return false;
        }

        /// <summary>
        /// Adds one axis row: the name of its machine parameter, the localised axis type, the
        /// direction as three space-separated components, and the limits.
        /// </summary>
        public void VisitAxisBase(domAxisBase a_obj)
        {
            Writer.Chapter = m_chapters[eReportChapters.generalKinematics];

            string minV = string.Empty;
            string maxV = string.Empty;

            // Unlimited axes show "-∞ +∞". Otherwise the bounds are printed with ToString; for
            // example, min -180 and max 180 give "-180 180".
            if (a_obj.IsUnlimited)
            {
                minV = "-∞";
                maxV = "+∞";
            }
            else
            {
                minV = a_obj.MinValue.ToString();
                maxV = a_obj.MaxValue.ToString();
            }
            // For example, a direction of (0, 0, 1) is printed as "0 0 1".
            Writer.AddRow(new string[]{ HtmlText(m_axisToParameter(a_obj).Name), 
                                                domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eAxisType), a_obj.Type), 
                                                a_obj.Direction.X.ToString() + " " + a_obj.Direction.Y.ToString() + " " + a_obj.Direction.Z.ToString(), 
                                                minV + " " + maxV});
        }

        void IKinematicsVisitor.VisitAxisRotaryEnd(IAxisRotaryRO a_obj)
        {
        }
        bool IKinematicsVisitor.VisitAxisLinearStart(IAxisRO a_obj)
        {
            VisitAxisBase(a_obj as domAxisBase);
            return true;
        }
        void IKinematicsVisitor.VisitAxisLinearEnd(IAxisRO a_obj)
        {
        }
        /// <summary>
        /// The head and table sections each add a heading row spanning all four columns of the open
        /// axis table.
        /// </summary>
        bool IKinematicsVisitor.VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj)
        {
            Writer.Chapter = m_chapters[eReportChapters.generalKinematics];
            
            Writer.Append("<tr class=\"th2\"><td colspan='4'><div>Head</div></td></tr>");
            return true;
        }
        bool IKinematicsVisitor.VisitKinematicChainTableStart(IKinematicChainTableRO a_obj)
        {
            Writer.Chapter = m_chapters[eReportChapters.generalKinematics];
            Writer.Append("<tr class=\"th2\"><td colspan='4'><div>Table</div></td></tr>");            
            return true;
        }

        void IKinematicsVisitor.VisitKinematicChainHeadEnd(IKinematicChainHeadRO a_obj)
        {
        }

        void IKinematicsVisitor.VisitKinematicChainTableEnd(IKinematicChainTableRO a_obj)
        {
        }
        void IKinematicsVisitor.VisitAttachPointHead(IAttachPointHeadRO a_obj)
        {
        }

        void IKinematicsVisitor.VisitAttachPointTable(IAttachPointRO a_obj)
        {
        }
        /// <summary>
        /// Static and geometry element lists return false, and their item handlers write nothing.
        /// </summary>
        bool IKinematicsVisitor.VisitStaticElementListStart(IKinematicsElementArrayListRO a_obj)
        {
            return false;
        }

        void IKinematicsVisitor.VisitStaticElementListEnd(IKinematicsElementArrayListRO a_obj)
        {

        }

        bool IKinematicsVisitor.VisitGeometryElementListStart(IKinematicsElementArrayListRO a_obj)
        {
            return false;
        }

        void IKinematicsVisitor.VisitGeometryElementListEnd(IKinematicsElementArrayListRO a_obj)
        {
        }

        void IKinematicsVisitor.VisitGeometryElement(IGeometryElementRO a_obj)
        {
        }
        #endregion

        /// <summary>
        /// A setting is on when it is absent or its Value is true; for example, a dictionary
        /// without CommandsPreview still produces previews.
        /// </summary>
        private bool IsEnabled(eReportSettings a_property)
        {
            return (!m_settings.ContainsKey(a_property) || m_settings[a_property].Value);            
        }
    }
}
