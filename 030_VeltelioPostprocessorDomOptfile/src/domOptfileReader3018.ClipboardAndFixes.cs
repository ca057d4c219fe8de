/*
 * Loads a clipboard from an XML document through the same stages the reader uses for option files.
 * It also supplies the post-load fix-ups and script-text rewrites that a subclass's PostLoad
 * calls. LoadClipboard sets m_isLoadingClipboard before anything else, and FixArcCommandsState,
 * FixScriptLicenceInfo and FixProbingSupport check that flag and return without changes, so a
 * clipboard passes through PostLoad with those fixes skipped. The fixes all act on m_optfile,
 * which LoadClipboard fills with a domClipboard before the load stages run. TranslateScriptString
 * chains the single translations in a fixed order, and the static regular expressions describe the
 * script call forms that are searched for.
 */
using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Text.RegularExpressions;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

using Path = System.IO.Path;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public partial class domOptfileReader3018 : domOptfileReaderBase
    {
        public override domClipboard LoadClipboard(IOptfileDataProvider a_dataProvider)
        {
            // Set first so that fixes reached through PostLoad can tell a clipboard load from an
            // option-file load.
            m_isLoadingClipboard = true;

            // The "pmp" prefix in every XPath query below resolves only through this manager, so
            // it must exist, with the namespace added, before the first SelectNode call.
            m_namespaceManager = new XmlNamespaceManager(a_dataProvider.GetData().NameTable);

            m_namespaceManager.AddNamespace("pmp", "urn:dorvitro");

            m_rootElement = a_dataProvider.GetData().DocumentElement;

            XmlElement headerNode = SelectNode("pmp:header/pmp:version");

            // The clipboard is created empty, keyed by the sessionId attribute of the header
            // version element; it becomes m_optfile, which every later stage fills.
            m_optfile = domFactory<domClipboardFactory>.Instance.CreateEmptyClipboard(headerNode.GetAttribute("sessionId"));

            Init();

            // A failed PreLoad ends the load with a null clipboard, and the version info, element
            // lists and block list are then never read.
            if(!PreLoad())
            {
                return null;
            }

            LoadVersionInfo(m_rootElement);

            LoadElementLists(m_rootElement, a_dataProvider);

            (m_optfile as domClipboard).BlockList = LoadBlockItemsBuffer(SelectNode("pmp:block-list-buffer"));

            // PostLoad runs only after the block list has been assigned, so the fixes see the
            // whole clipboard.
            PostLoad();

            return ((m_optfile as domClipboard));
        }

        /// <summary>
        /// The block-list buffer is parsed as a command definition, so it yields the same
        /// aggregator type as a command's blocks; a subclass can override this to read it another
        /// way.
        /// </summary>
        protected virtual IBlockAggregator LoadBlockItemsBuffer(XmlElement a_root)
        {
            return LoadCommandDefinition(a_root);
        }

        /// <summary>
        /// Wraps the text as a warning notification in the Optfile context and passes it to Notify.
        /// </summary>
        public virtual void SendWarning(string a_msg)
        {
            Notify(domNotifier.CreateNotification(eContext.Optfile, eAction.Warning, a_msg));
        }

        /// <summary>
        /// Marks the KC, JC, IC and SM commands Disallowed when the matching arc or spline mode is
        /// on and the command would output nothing, meaning it is Inactive, or Active with no
        /// blocks. A command that is Active with blocks keeps its state.
        /// </summary>
        protected void FixArcCommandsState()
        {
            // A clipboard load leaves the command states exactly as read.
            if(m_isLoadingClipboard)
            {
                return;
            }

            // Each arc check tests its plane flag and that the command id exists, so a command
            // that is missing is skipped rather than looked up.
            if(m_optfile.ArcsSplines.Enabled3AxisXY && m_optfile.Commands.ContainsKey("KC"))
            {
                domCommandBase kcCommand = m_optfile.Commands["KC"];

                if(kcCommand.State == eCommandState.Inactive || (kcCommand.State == eCommandState.Active && kcCommand.Blocks.IsEmpty))
                {
                    kcCommand.State = eCommandState.Disallowed;
                    kcCommand.DisallowedMessage = string.Format(Strings.s71818000, "KC");
                }
            }

            if(m_optfile.ArcsSplines.Enabled3AxisXZ && m_optfile.Commands.ContainsKey("JC"))
            {
                domCommandBase kcCommand = m_optfile.Commands["JC"];

                if(kcCommand.State == eCommandState.Inactive || (kcCommand.State == eCommandState.Active && kcCommand.Blocks.IsEmpty))
                {
                    kcCommand.State = eCommandState.Disallowed;
                    kcCommand.DisallowedMessage = string.Format(Strings.s71818000, "JC");
                }
            }

            if(m_optfile.ArcsSplines.Enabled3AxisYZ && m_optfile.Commands.ContainsKey("IC"))
            {
                domCommandBase kcCommand = m_optfile.Commands["IC"];

                if(kcCommand.State == eCommandState.Inactive || (kcCommand.State == eCommandState.Active && kcCommand.Blocks.IsEmpty))
                {
                    kcCommand.State = eCommandState.Disallowed;
                    kcCommand.DisallowedMessage = string.Format(Strings.s71818000, "IC");
                }
            }

            // Any spline mode other than Linearisation disallows an empty or inactive SM command,
            // and uses a different message from the arc commands.
            if((m_optfile.ArcsSplines.SplineMode != eSplineMode.Linearisation) && m_optfile.Commands.ContainsKey("SM"))
            {
                domCommandBase kcCommand = m_optfile.Commands["SM"];

                if(kcCommand.State == eCommandState.Inactive || (kcCommand.State == eCommandState.Active && kcCommand.Blocks.IsEmpty))
                {
                    kcCommand.State = eCommandState.Disallowed;
                    kcCommand.DisallowedMessage = string.Format(Strings.s71818001, "SM");
                }
            }
        }

        /// <summary>
        /// For each axis-mode parameter (TA, TAM, TAMC), copies the value of its 5AXIS state into
        /// its POLAR state. Each such parameter must hold a group value that has both states, or
        /// the cast or the state lookup fails.
        /// </summary>
        protected void FixAxisModesForPolarType()
        {
            foreach(domParameterBase param in m_optfile.Parameters.Values.Where(p => s_axisModes.Contains(p.Id)))
            {
                domGroupStateList states = (param.ParameterValue as domParameterValueGroup).States;

                states["POLAR"].Value = states["5AXIS"].Value;
            }
        }

        /// <summary>
        /// Makes the same three axis-mode parameters read-only; parameters with other ids keep
        /// their access.
        /// </summary>
        protected void FixAxisModesAccess()
        {
            foreach(domParameterBase param in m_optfile.Parameters.Values.Where(p => s_axisModes.Contains(p.Id)))
            {
                param.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Block item parameters that refer to NX, NY, NZ, XO, YO or ZO are switched to the Program
        /// coordinate system; any other reference is left unchanged.
        /// </summary>
        protected void FixCoordinateSystemFlag(domBlockItemParameter a_item)
        {
            if(a_item.Reference.Id == "NX" || 
                a_item.Reference.Id == "NY" || 
                a_item.Reference.Id == "NZ" ||
                a_item.Reference.Id == "XO" ||
                a_item.Reference.Id == "YO" ||
                a_item.Reference.Id == "ZO")
            {
                a_item.CoordinateSystem = eCoordinateSystem.Program;
            }
        }

        /// <summary>
        /// Decides purely by length: more than 16 characters gives true, so "TA" gives false, and
        /// so does an id of exactly 16 characters.
        /// </summary>
        protected bool IsGuidId(string a_sId)
        {
            return a_sId.Length > 16;
        }

        /// <summary>
        /// The innermost call runs first: model-coordinate GetParam calls are translated, then axis
        /// mode, feed-rate type, move type, cycle type and GetParam rounding, and obsolete
        /// parameter ids last, each step working on the previous step's output.
        /// </summary>
        public virtual string TranslateScriptString(string a_sValue)
        {
            return TranslateObsoleteParameters(
                TranslateGetParamRounding(
                    TranslateCycleType(
                        TranslateMoveType(
                            TranslateFeedRateType(
                                TranslateAxisMode(
                                    TranslateGetParamOfModelCoordinates(a_sValue)))))));
        }

        /// <summary>
        /// Delegates to FixScriptGetParamRounding with the loaded parameter list, so
        /// m_optfile.Parameters must be filled before the script is translated.
        /// </summary>
        protected virtual string TranslateGetParamRounding(string a_sText)
        {
            return FixScriptGetParamRounding(m_optfile.Parameters, a_sText);
        }

        /// <summary>
        /// The EXTERNAL_ names must be replaced before the plain THREAD_MILL ones, because each
        /// plain name is a substring of its external form and maps differently:
        /// "EXTERNAL_THREAD_MILL_DOWN_CW" becomes "EXTERNAL_THREAD_MILL_LEFT_CLIMB", whereas
        /// "THREAD_MILL_DOWN_CW" becomes "THREAD_MILL_RIGHT_CONVENTIONAL". The DOWNWARDS and
        /// UPWARDS forms map to the same results as DOWN and UP.
        /// </summary>
        public virtual string TranslateCycleType(string a_sValue)
        {
            return a_sValue.Replace("EXTERNAL_THREAD_MILL_DOWN_CCW", "EXTERNAL_THREAD_MILL_LEFT_CONVENTIONAL").
                Replace("EXTERNAL_THREAD_MILL_DOWN_CW", "EXTERNAL_THREAD_MILL_LEFT_CLIMB").
                Replace("EXTERNAL_THREAD_MILL_UP_CCW", "EXTERNAL_THREAD_MILL_RIGHT_CONVENTIONAL").
                Replace("EXTERNAL_THREAD_MILL_UP_CW", "EXTERNAL_THREAD_MILL_RIGHT_CLIMB").
                Replace("EXTERNAL_THREAD_MILL_DOWNWARDS_CCW", "EXTERNAL_THREAD_MILL_LEFT_CONVENTIONAL").
                Replace("EXTERNAL_THREAD_MILL_DOWNWARDS_CW", "EXTERNAL_THREAD_MILL_LEFT_CLIMB").
                Replace("EXTERNAL_THREAD_MILL_UPWARDS_CCW", "EXTERNAL_THREAD_MILL_RIGHT_CONVENTIONAL").
                Replace("EXTERNAL_THREAD_MILL_UPWARDS_CW", "EXTERNAL_THREAD_MILL_RIGHT_CLIMB").
                Replace("THREAD_MILL_DOWN_CCW", "THREAD_MILL_LEFT_CLIMB").
                Replace("THREAD_MILL_DOWN_CW", "THREAD_MILL_RIGHT_CONVENTIONAL").
                Replace("THREAD_MILL_UP_CCW", "THREAD_MILL_RIGHT_CLIMB").
                Replace("THREAD_MILL_UP_CW", "THREAD_MILL_LEFT_CONVENTIONAL").
                Replace("THREAD_MILL_DOWNWARDS_CCW", "THREAD_MILL_LEFT_CLIMB").
                Replace("THREAD_MILL_DOWNWARDS_CW", "THREAD_MILL_RIGHT_CONVENTIONAL").
                Replace("THREAD_MILL_UPWARDS_CCW", "THREAD_MILL_RIGHT_CLIMB").
                Replace("THREAD_MILL_UPWARDS_CW", "THREAD_MILL_LEFT_CONVENTIONAL");
        }

        protected virtual void FixWorkplaneSource()
        {
            return;
        }


        protected virtual void FixScriptLicenceInfo()
        {
            // Clipboard loads keep the script text unchanged.
            if(m_isLoadingClipboard)
            {
                return;
            }

            // The spelling fix runs first, so a call written as new
            // ActiveXObject("NCB.LicenseInfo") is first respelled and then replaced whole by
            // licenceInfo in the second Replace.
            m_optfile.Script.Text = m_optfile.Script.Text
                .Replace("NCB.LicenseInfo","NCB.LicenceInfo")
                .Replace("new ActiveXObject(\"NCB.LicenceInfo\")","licenceInfo");
        }

        /// <summary>
        /// Switches probing support on when it is off and at least one probing command is in the
        /// Active state; it never switches it off.
        /// </summary>
        protected virtual void FixProbingSupport()
        {
            // Skipped during clipboard loads, so the probing setting stays as read.
            if(m_isLoadingClipboard)
            {
                return;
            }

            // The loop stops at the first Active probing command, since the flag cannot change any
            // further.
            if(!m_optfile.General.ProbingSupport)
            {
                foreach(domCommandBase cmd in m_optfile.Commands.Values)
                {
                    if(cmd.Category == eCommandCategory.Probing && cmd.State == eCommandState.Active)
                    {
                        m_optfile.General.ProbingSupport = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// a_bFirstOutput is inverted before it is forwarded, so true here reaches
        /// m_paramFixInitInScript as false.
        /// </summary>
        protected void InitialiseParam(domParameterBase a_parameter, object a_oInitialValue, bool a_bFirstOutput, eInitialisationType a_initialisationType = eInitialisationType.Initialisation)
        {
            m_paramFixInitInScript.InitialiseParam(a_parameter, a_oInitialValue, !a_bFirstOutput, a_initialisationType);
        }
        /// <summary>
        /// Delegates to m_paramFixInitInScript, the same helper that InitialiseParam forwards to.
        /// </summary>
        protected void FixNotInitialisableParams()
        {
            m_paramFixInitInScript.FixNotInitialisableParams();
        }


        /// <summary>
        /// Matches a decorated parameter reference such as %pr(XO)% and captures the alphanumeric
        /// id in the "id" group.
        /// </summary>
        private static Regex s_reDecoratedParamId =
            new Regex(@"%pr\((?<id>[a-zA-Z0-9]+)\)%", RegexOptions.CultureInvariant);
        /// <summary>
        /// Matches the start of a parameter function call whose first argument is a bare quoted id,
        /// such as GetParam("XO", and captures XO as "id".
        /// </summary>
        private static Regex s_reParamFunctionWithUndecoratedId =
            new Regex(@"(GetParamPrevValue|GetParam|SetParam|PromptParam|GetCoordinate)\s*\(\s*""(?<id>[a-zA-Z0-9]+)""", RegexOptions.CultureInvariant);
        /// <summary>
        /// The command form of the decorated parameter pattern: matches %br(ID)% and captures the
        /// id.
        /// </summary>
        private static Regex s_reDecoratedCommandId =
            new Regex(@"%br\((?<id>[a-zA-Z0-9]+)\)%", RegexOptions.CultureInvariant);

        /// <summary>
        /// Matches AdvancedResponse( or StandardResponse( followed by a bare quoted command id,
        /// captured as "id".
        /// </summary>
        private static Regex s_reCommandFunctionWithUndecoratedId =
            new Regex(@"(AdvancedResponse|StandardResponse)\s*\(\s*""(?<id>[a-zA-Z0-9]+)""", RegexOptions.CultureInvariant);

        /// <summary>
        /// The match itself is only the closing parenthesis of a GetParam or GetParamPrevValue call
        /// whose single argument is a decorated id, found by lookbehind, so a replacement alters
        /// just that parenthesis while the id stays available in the "param" group. Example: in
        /// GetParam("%pr(XO)%") only the final ")" matches, with param set to XO.
        /// </summary>
        private static Regex s_reScriptGetParam =
            new Regex(@"(?<=(?<=GetParamPrevValue|GetParam)\s*\(\s*\""\%pr\((?<param>\w*)\)\%\""\s*)(\))",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);

        /// <summary>
        /// Matches a script lookup of the following sibling's tool number, written either as LT/TN
        /// or with the decorated Load Tool and Tool Number names.
        /// </summary>
        private static Regex s_reScriptNextTool =
            new Regex(@"node\s*\.\s*selectSingleNode\s*\(\s*""(\.\/)following-sibling::(LT\/TN|%b\(Load Tool\)%\/%p\(Tool Number\)%)""\s*\)", RegexOptions.CultureInvariant);

        /// <summary>
        /// Matches a script expression that reads the units attribute of the PROGRAM root and turns
        /// it into a string.
        /// </summary>
        private static Regex s_reScriptUnits =
            new Regex(@"xml\s*\.\s*selectSingleNode\s*\(\s*""/PROGRAM\/\@units""\s*\)\s*\.\s*nodeTypedValue\s*\.\s*toString\s*\(\s*\)", RegexOptions.CultureInvariant);

        /// <summary>
        /// Built by GetRegexGetParam for the six model-coordinate ids.
        /// </summary>
        private static Regex s_reGetParamModelCoordinate = GetRegexGetParam(@"XO|YO|ZO|NX|NY|NZ");
        /// <summary>
        /// Matches GetParam("%pr(TA)%") or GetParam("%pr(TAM)%"), with an optional leading "core"
        /// and dot, so a core.GetParam call is matched as one piece.
        /// </summary>
        private static Regex s_reGetParamAxisMode = new Regex(@"(core\s*\.?\s*)?GetParam\s*\(\s*""%pr\((?<id>TA|TAM)\)%""\s*\)", RegexOptions.CultureInvariant);
        /// <summary>
        /// The same call shape as the axis-mode pattern, for the MK parameter; the next pattern
        /// does the same for FRT.
        /// </summary>
        private static Regex s_reMoveType = new Regex(@"(core\s*\.?\s*)?GetParam\s*\(\s*""%pr\((?<id>MK)\)%""\s*\)", RegexOptions.CultureInvariant);
        private static Regex s_reFeedRateType = new Regex(@"(core\s*\.?\s*)?GetParam\s*\(\s*""%pr\((?<id>FRT)\)%""\s*\)", RegexOptions.CultureInvariant);

        /// <summary>
        /// The parameter ids that FixAxisModesForPolarType and FixAxisModesAccess act on.
        /// </summary>
        private static string[] s_axisModes = {"TA", "TAM", "TAMC"};

        private class AuxAccStates
        {
            public string InitValue
            {
                get
                {
                    return m_initValue;
                }
                set
                {
                    m_initValue = value;
                }
            }

            public bool ValueOnIsUsed
            {
                get
                {
                    return m_valueOnIsUsed;
                }
                set
                {
                    m_valueOnIsUsed = value;
                }
            }

            public bool ValueOffIsUsed
            {
                get
                {
                    return m_valueOffIsUsed;
                }
                set
                {
                    m_valueOffIsUsed = value;
                }
            }

            private string m_initValue = string.Empty;
            private bool m_valueOnIsUsed;
            private bool m_valueOffIsUsed;
        }
    }
}
