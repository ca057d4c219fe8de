/*
 * Applies post-load patches to the in-memory optfile m_optfile: it unifies and activates joinup
 * commands, injects scriptlets, rewrites script text, converts imperial kinematics to metric, and
 * adjusts parameter states, read-only flags and formats. Many fixes return at once when
 * m_isLoadingClipboard is set. PostLoadParams and PostLoadScript each run a fixed sequence of
 * fixes. LoadScriptText rewrites raw script text through regex evaluators that swap obsolete
 * parameter and command ids using m_obsoleteParameters and m_obsoleteCommands. Some fixes ask
 * m_notifier a question and store the answer in the optfile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public partial class domOptfileReader3018 : domOptfileReaderBase
    {
        #region Script patches 


        /// <summary>
        /// Skipped for clipboard loads and when ACC is enabled. Otherwise all six joinup commands
        /// are activated, and one start command is picked: the first of JFS, JSS, JNS whose
        /// Advanced function is non-empty, falling back to JNS. That command gets the scriptlet,
        /// and its Advanced value, read after AddCommandScriptlet, is copied to the other two so
        /// all three share one function. Example: JFS empty and JSS set to F means JSS gets the
        /// start scriptlet and JFS, JSS and JNS all end up with JSS's function.
        /// </summary>
        protected virtual void FixJoinupWorkplane()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            if (m_optfile.ACC.Enabled)
            {
                return;
            }
            m_optfile.Commands["JFS"].State = eCommandState.Active;
            m_optfile.Commands["JSS"].State = eCommandState.Active;
            m_optfile.Commands["JNS"].State = eCommandState.Active;
            m_optfile.Commands["JFE"].State = eCommandState.Active;
            m_optfile.Commands["JSE"].State = eCommandState.Active;
            m_optfile.Commands["JNE"].State = eCommandState.Active;
            string sFunction = string.Empty;
            if (!string.IsNullOrEmpty(m_optfile.Commands["JFS"].Advanced))
            {
                AddCommandScriptlet("JFS", Resources.ScriptletJoinupStart47, "JoinupStart47");
                sFunction = m_optfile.Commands["JFS"].Advanced;
            }
            else if (!string.IsNullOrEmpty(m_optfile.Commands["JSS"].Advanced))
            {
                AddCommandScriptlet("JSS", Resources.ScriptletJoinupStart47, "JoinupStart47");
                sFunction = m_optfile.Commands["JSS"].Advanced;
            }
            else
            {
                AddCommandScriptlet("JNS", Resources.ScriptletJoinupStart47, "JoinupStart47");
                sFunction = m_optfile.Commands["JNS"].Advanced;
            }
            m_optfile.Commands["JFS"].Advanced = sFunction;
            m_optfile.Commands["JSS"].Advanced = sFunction;
            m_optfile.Commands["JNS"].Advanced = sFunction;
            // Same selection for the end trio JFE, JSE, JNE; sFunction is overwritten in every
            // branch, so the start value never carries over.
            if (!string.IsNullOrEmpty(m_optfile.Commands["JFE"].Advanced))
            {
                AddCommandScriptlet("JFE", Resources.ScriptletJoinupEnd47, "JoinupEnd47");
                sFunction = m_optfile.Commands["JFE"].Advanced;
            }
            else if (!string.IsNullOrEmpty(m_optfile.Commands["JSE"].Advanced))
            {
                AddCommandScriptlet("JSE", Resources.ScriptletJoinupEnd47, "JoinupEnd47");
                sFunction = m_optfile.Commands["JSE"].Advanced;
            }
            else
            {
                AddCommandScriptlet("JNE", Resources.ScriptletJoinupEnd47, "JoinupEnd47");
                sFunction = m_optfile.Commands["JNE"].Advanced;
            }
            m_optfile.Commands["JFE"].Advanced = sFunction;
            m_optfile.Commands["JSE"].Advanced = sFunction;
            m_optfile.Commands["JNE"].Advanced = sFunction;
        }

        /// <summary>
        /// Adds the start and end scriptlets to the SY and EY commands on every non-clipboard load,
        /// with no other condition.
        /// </summary>
        public virtual void FixOldFeedRateAfterCycles()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            AddCommandScriptlet("SY", Resources.ScriptletImitateOldFeedRateAferCyclesStart, "ImitateOldFeedRateAfterCyclesStart");
            AddCommandScriptlet("EY", Resources.ScriptletImitateOldFeedRateAferCyclesEnd, "ImitateOldFeedRateAfterCyclesEnd");
        }

        /// <summary>
        /// Lazily yields the command's own Advanced function name, if any, then walks its blocks
        /// depth-first and yields the names found through each nested command's reference in block
        /// order. Duplicates are not filtered, so a function reached through two nested commands is
        /// yielded twice.
        /// </summary>
        private IEnumerable<string> GetRelatedFunctions(domCommandBase a_command)
        {
            // finding advanced functions related to the command (nested and subs are included)
            if (!string.IsNullOrEmpty(a_command.Advanced))
            {
                yield return a_command.Advanced;
            }
            foreach (domBlock block in a_command.Blocks)
            {
                if (block.IsNestedCommand)
                {
                    domCommandBase nestedCommand = (block as domBlockNestedCommand).Reference;
                    foreach (string sFuncName in GetRelatedFunctions(nestedCommand))
                    {
                        yield return sFuncName;
                    }
                }
            }
        }

        // TE command and all subcommands should call GetNextToolpathAxisModeScriptlet47() instead of
        // GetParam("%pr(TA)%")
        public virtual void FixToolpathEndAxisModeBefore3060()
        {

            if (m_isLoadingClipboard)
            {
                return;
            }
            // Only an active TE command is processed; otherwise the script stays untouched.
            domCommandBase teCommand = m_optfile.Commands["TE"];
            if (teCommand.State != eCommandState.Active)
            {
                return;
            }
            // Replacements accumulate on this local copy across every function related to TE,
            // nested ones included; the script text is written back only at the end.
            string sOldScript = m_optfile.Script.Text;

            foreach (string sFunctionName in GetRelatedFunctions(teCommand))
            {
                sOldScript = domOptfileAnalyzer.ReplaceStringInFunction(sOldScript, sFunctionName, 
                                                                    "GetParam(\"%pr(TA)%\")", 
                                                                    "GetNextToolpathAxisModeScriptlet47()", 
                                                                    m_optfile.Script.Language);
            }
            // The support scriptlet, converted to the script language, is appended only when at
            // least one replacement changed the text, so scripts without the old call get no extra
            // function.
            if (!m_optfile.Script.Text.Equals(sOldScript))
            {
                sOldScript += GetScriptlet(Resources.ScriptletAxisMode4ToolpathEndBefore3060, m_optfile.Script.Language);
                m_optfile.Script.Text = sOldScript;
            }
        }

        /// <summary>
        /// True only when ACC is enabled and its 3-axis preset is not already PresetAs3plus2.
        /// </summary>
        protected bool IsAcc3AxisFixRequired() 
        {
            if (!m_optfile.ACC.Enabled)
            {
                return false;
            }
            if (m_optfile.ACC.Preset3axisType == eAccPresetType.PresetAs3plus2)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Switches the ACC 3-axis preset to PresetAs3plus2 on non-clipboard loads when the check
        /// above requires it; a second run finds the preset already set and changes nothing.
        /// </summary>
        public void Fix3AxisAcc()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            if (!IsAcc3AxisFixRequired())
            {
                return;
            }
            m_optfile.ACC.Preset3axisType = eAccPresetType.PresetAs3plus2;
        }

        /// <summary>
        /// Returns true as soon as Find yields one active probing command; the sequence is only
        /// tested for having any element. It is evaluated anew for every explicit parameter item
        /// that reaches the check.
        /// </summary>
        private bool IsProbing()
        {
            foreach (domCommandBase command in m_optfile.Commands.Find(
                                                                a_c => a_c.Category == eCommandCategory.Probing &&
                                                                      a_c.State == eCommandState.Active))
            {
                return true;
            }
            return false;
        }

        public virtual void FixLastBlockCrLf()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            // Cleared first so that every early return below leaves EOFString empty.
            m_optfile.General.EOFString = "";
            if (m_optfile.General.BlockNumberOutput)
            {
                return;
            }
            domCommandBase peCommand = m_optfile.Commands["PE"];
            domBlock lastBlock = peCommand.Blocks.Last;
            if (lastBlock.IsNull)
            {
                return;
            }
            // Only a single-item, non-description final PE block is removed; larger or description
            // blocks end the fix here.
            if (lastBlock.Count > 1)
            {
                return;
            }
            if (lastBlock is domBlockDescription)
            {
                return;
            }
            // After removal the loop walks backward from the new end and stops at the first block
            // that is not disabled, or when GetAt yields a null block; if every visited block is
            // disabled, lastBlock ends as the earliest one visited.
            peCommand.Blocks.Remove(lastBlock);
            for (int i = peCommand.Blocks.Count - 1; !peCommand.Blocks.GetAt(i).IsNull; i--)
            {
                lastBlock = peCommand.Blocks.GetAt(i);
                if (!lastBlock.Disabled)
                {
                    break;
                }
            }
            // lastBlock can still be the removed block when the loop visited nothing, which is why
            // emptiness is tested on its own. The value set below is the four characters
            // backslash, r, backslash, n, not control characters.
            if (lastBlock is IBlockReferring || peCommand.Blocks.IsEmpty)
            {
                m_optfile.General.EOFString = "";
            }
            else
            {
                m_optfile.General.EOFString = "\\r\\n";
            }
        }
        #endregion



        /// <summary>
        /// Runs only with a notifier and a General section. The pair optfile units AsOutput with
        /// output units AsInput is ambiguous, so the user is asked with AsOutput as the default
        /// answer, and the answer is cast back into OptfileUnitsLinear. Any other pair is left as
        /// loaded.
        /// </summary>
        public void FixInnerLinearUnits()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            if (m_notifier == null)
            {
                return;
            }
            if (m_optfile.General == null)
            {
                return;
            }
            if (((m_optfile.General.OptfileUnitsLinear == eOptfileUnitsLinear.AsOutput) &&
                    (m_optfile.General.UnitsLinear == eUnitsLinear.AsInput)))
            {
                domQuestion question = new domQuestion(eQuestion.AmbiguousUnits);
                question.Answer = eOptfileUnitsLinear.AsOutput;
                m_optfile.General.OptfileUnitsLinear = (eOptfileUnitsLinear)m_notifier.Ask(question);
            }
        }

        protected void FixKinematicsForImperalOptfile()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            // Proceeds only when the optfile's own linear units are Imperial, or are AsOutput
            // while output units are Imperial; a null General also returns.
            if ((m_optfile.General == null) ||
                ((m_optfile.General.OptfileUnitsLinear != eOptfileUnitsLinear.Imperial) &&
                ((m_optfile.General.OptfileUnitsLinear != eOptfileUnitsLinear.AsOutput) ||
                (m_optfile.General.UnitsLinear != eUnitsLinear.Imperial))))
            {
                return;
            }
            // Inch values are multiplied by 25.4, so for instance a linear axis MaxValue of 10
            // becomes 254. Head and table attach origins are converted first, then each axis in
            // the chain.
            m_optfile.Kinematics.Head.AttachPoint.Origin = ConvertPointToMetric(m_optfile.Kinematics.Head.AttachPoint.Origin);
            m_optfile.Kinematics.Table.AttachPoint.Origin = ConvertPointToMetric(m_optfile.Kinematics.Table.AttachPoint.Origin);
            foreach (IAxis axis in m_optfile.Kinematics.AxisChain)
            {
                if (axis.Type == eAxisType.Linear)
                {
                    axis.InitValue = ConvertNumberToMetric(axis.InitValue);
                    axis.MaxValue = ConvertNumberToMetric(axis.MaxValue);
                    axis.MinValue = ConvertNumberToMetric(axis.MinValue);
                }
                else
                {
                    // Every axis that is not Linear is cast to domAxisRotary and only its origin
                    // is scaled; its limits are not touched.
                    domAxisRotary rot = (axis as domAxisRotary);
                    rot.Origin = ConvertPointToMetric(rot.Origin);
                }
            }
        }

        /// <summary>
        /// Scales all three coordinates of the given point by 25.4 and returns it; each call site
        /// writes the result back to the origin it read.
        /// </summary>
        private Point3D ConvertPointToMetric(Point3D a_point)
        {
            a_point.X = a_point.X * 25.4;
            a_point.Y = a_point.Y * 25.4;
            a_point.Z = a_point.Z * 25.4;
            return a_point;
        }

        private double ConvertNumberToMetric(double a_value)
        {
            return a_value * 25.4;
        }

        #region Loading parameters 


        public void PostLoadBlockItemNestedCommand(domBlockNestedCommand a_item)
        {
        }

        public virtual void PostLoadBlockItemParameter(domBlockItemParameter a_item)
        {
            // An item with at least one link becomes Dependent; items without links keep their
            // loaded dependency. The two fixes then run in this order.
            if (a_item.Links.Count > 0)
            {
                a_item.Dependency = eDependency.Dependent;
            }
            FixExplicitParameterAssignment(a_item);
            FixCoordinateSystemFlag(a_item);
        }

        /// <summary>
        /// Redirects only items holding an explicit value for a parameter listed in
        /// m_readOnlyParams, and only while some probing command is active. The item is pointed at
        /// a user parameter named after the original plus " Copy", for example X becomes "X Copy",
        /// created or reused by name and overwritten from the original through Assign each time.
        /// </summary>
        private void FixExplicitParameterAssignment(domBlockItemParameter a_item)
        {
            if (a_item.ValueHolder.Type != eParameterValueHolderType.Explicit)
            {
                return;
            }
            string sId = a_item.Reference.Id;
            if (!m_readOnlyParams.Contains(sId))
            {
                return;
            }
            if (!IsProbing())
            {
                return;
            }
            domParameterBase param = m_optfile.Parameters[sId];
            domParameterBase paramCopy = EnsureParameterByName(param.ValueType, param.Name + " Copy");
            paramCopy.Assign(param);
            a_item.Reference = paramCopy;
        }

        /// <summary>
        /// Looks up by name first and returns an existing parameter whatever its value type.
        /// Otherwise it creates a user parameter with undefined units, using a_id when given and a
        /// new domGuid otherwise, and returns the result of Add.
        /// </summary>
        private domParameterBase EnsureParameterByName(eValueType a_valueType, string sName, string a_id = null)
        {
            if (m_optfile.Parameters.ByName.ContainsKey(sName))
            {
                return m_optfile.Parameters.ByName[sName];
            }
            return m_optfile.Parameters.Add(domFactory<domParameterFactory>.Instance.CreateParameterUser(string.IsNullOrEmpty(a_id) ? domGuid.Create() : a_id,
                                                sName, a_valueType, eNcbUnits.Undefined));
        }

        public void PostLoadBlockItemStructure(domBlockItemStructure a_item)
        {
        }

        public void PostLoadBlockItemText(domBlockItemText a_item)
        {
        }

        /// <summary>
        /// Runs the parameter fixes in a fixed order; a_root is used only by
        /// InitializeFeedModeParameter.
        /// </summary>
        public virtual void PostLoadParams(XmlNode a_root)
        {
            FixIncrementalTravelAngle();
            FixMotionModeForCycle();
            FixMoveType();
            InitializeFeedModeParameter(a_root);
            FixStrictReadOnlyParameters();
            SetSpecialFormats();
            FixAxisModesForPolarType();
            FixAxisModesAccess();
        }

        /// <summary>
        /// When an SP parameter exists it gets a new format of its own, named from its corrected
        /// name and added to the optfile format list before being assigned.
        /// </summary>
        protected virtual void SetSpecialFormats()
        {
            if (!m_optfile.Parameters.ContainsKey("SP"))
            {
                return;
            }
            domParameterBase par = m_optfile.Parameters["SP"];
            domFormat format = domFactory<domFormatFactory>.Instance.CreateFormat(CorrectUserFormatName(par.Name));
            m_optfile.Formats.Add(format);
            par.Format = format;
        }

        protected void FixStrictReadOnlyParameters()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            // The nine parameters are marked read-only when runtime event 0107 is absent or set to
            // Warning; any other value leaves their flags as loaded. The parameters are indexed
            // directly, with no existence check.
            if (!m_optfile.RunTimeEvents.ContainsKey("0107") || m_optfile.RunTimeEvents["0107"].Value == eRuntimeEventValue.Warning)
            {
                m_optfile.Parameters["TA"].IsReadOnly = true;   // constants and variables
                m_optfile.Parameters["CU"].IsReadOnly = true;
                m_optfile.Parameters["OI"].IsReadOnly = true;
                m_optfile.Parameters["SC"].IsReadOnly = true;
                m_optfile.Parameters["UE"].IsReadOnly = true;
                m_optfile.Parameters["SD"].IsReadOnly = true;
                m_optfile.Parameters["AW"].IsReadOnly = true;
                m_optfile.Parameters["BW"].IsReadOnly = true;
                m_optfile.Parameters["CW"].IsReadOnly = true;
            }
        }

        /// <summary>
        /// If a_sParamId has initial value set in Script_Init, removes this value from there so
        /// that initial value which will be set with some state
        /// </summary>
        /// <param name="a_sParamId">Id of the parameter that may be defined in script</param>
        /// <param name="a_sRemoveState">Remove initial value only if it's equal to this string</param>
        private void TryRemoveParamStateInScriptInit(string a_sParamId, string a_sRemoveState)
        {
            // if the value is set in Script_Init().
            if (m_paramFixInitInScript.Strings.Keys.Contains(a_sParamId) &&
                // if init value will override the one set with prototypes
                m_paramFixInitInScript.Strings[a_sParamId].InitialValue.ToString() == a_sRemoveState)
            {
                // removing value from script init - it was not used if prototyped states are correct
                m_paramFixInitInScript.Strings.Remove(a_sParamId);
            }
        }

        /// <summary>
        /// Works on the states of the prototyped MK group value; without an MK parameter nothing
        /// happens. Each removed state also drops an initial value of the same name from
        /// m_paramFixInitInScript, so no script init refers to a state that no longer exists.
        /// </summary>
        protected void FixMoveType()
        {
            if (!m_optfile.Parameters.ContainsKey("MK"))
            {
                return;
            }
            domGroupStateList states = ((m_optfile.Parameters.GetPrototypedParam("MK").ParameterValue) as domParameterValueGroup).States;
            if (states.ContainsKey("CUTTING"))
            {
                // CUTTING's value is copied to UNDEFINED before CUTTING is removed; swapping these
                // two lines would lose the value.
                states["UNDEFINED"].Value = states["CUTTING"].Value;
                states.Remove("CUTTING");
                // new command states cannot be set in chain 1
                TryRemoveParamStateInScriptInit("MK", "CUTTING");
            }
            // removing states from chain 7 "Editable in PostBuilder"
            if (states.ContainsKey("PLUNGE"))
            {
                states.Remove("PLUNGE");
                TryRemoveParamStateInScriptInit("MK", "PLUNGE");
            }
            if (states.ContainsKey("CYCLE_LINK"))
            {
                states.Remove("CYCLE_LINK");
                TryRemoveParamStateInScriptInit("MK", "CYCLE_LINK");
            }
            if (states.ContainsKey("CYCLE_PLUNGE"))
            {
                states.Remove("CYCLE_PLUNGE");
                TryRemoveParamStateInScriptInit("MK", "CYCLE_PLUNGE");
            }
            if (states.ContainsKey("CYCLE_RAPID"))
            {
                states.Remove("CYCLE_RAPID");
                TryRemoveParamStateInScriptInit("MK", "CYCLE_RAPID");
            }
            if (states.ContainsKey("CYCLE_OUTPUT"))
            {
                states.Remove("CYCLE_OUTPUT");
                TryRemoveParamStateInScriptInit("MK", "CYCLE_OUTPUT");
            }
            if (states.ContainsKey("JOINUP_3AXIS"))
            {
                states.Remove("JOINUP_3AXIS");
                TryRemoveParamStateInScriptInit("MK", "JOINUP_3AXIS");
            }
        }

        /// <summary>
        /// Gives the CYC state of the prototyped MM group the same value as RAP; without an MM
        /// parameter there is nothing to do.
        /// </summary>
        private void FixMotionModeForCycle()
        {
            if (!m_optfile.Parameters.ContainsKey("MM"))
            {
                return;
            }
            domParameterValueGroup par = (m_optfile.Parameters.GetPrototypedParam("MM").ParameterValue) as domParameterValueGroup;
            par.States["CYC"].Value = par.States["RAP"].Value;
        }

        /// <summary>
        /// Turns an incremental AA parameter into an absolute one with a cloned format. The clone's
        /// Id is the format count before Add, so with 12 formats it becomes "12", and its name
        /// passes through CorrectUserFormatName. The original format stays in the list unchanged.
        /// Unlike many fixes here, this one also runs for clipboard loads.
        /// </summary>
        public virtual void FixIncrementalTravelAngle()
        {
            domParameterBase par = m_optfile.Parameters.GetPrototypedParam("AA");
            if (par.Incremental == eIncrementality.No)
            {
                return;
            }
            domFormat format = par.Format.Clone() as domFormat;
            format.Id = m_optfile.Formats.Count.ToString();
            format.Name = CorrectUserFormatName(format.Name);
            par.Incremental = eIncrementality.No;
            par.Format = format;
            m_optfile.Formats.Add(format);
        }

        /// <summary>
        /// Copies the Axis of MACHA, MACHB and MACHC to the parameter with a W prefix, for example
        /// MACHA to WMACHA.
        /// </summary>
        public void FixWPRotaryAxes()
        {
            FixOneWPRotaryAxis("MACHA");
            FixOneWPRotaryAxis("MACHB");
            FixOneWPRotaryAxis("MACHC");
        }

        private void FixOneWPRotaryAxis(string a_sName)
        {
            domParameterAxis param = GetParameter(null, a_sName) as domParameterAxis;
            domParameterAxis paramW = GetParameter(null, "W" + a_sName) as domParameterAxis;
            paramW.Axis = param.Axis;
        }

        /// <summary>
        /// Skipped for two-head kinematics. The calculation attribute of config-multiaxis-feedrate
        /// is read as an integer; at 2 or more, FM is initialised to INVERSE_TIME and given
        /// initialisation order 0.
        /// </summary>
        public virtual void InitializeFeedModeParameter(XmlNode a_root)
        {
            if (m_optfile.Kinematics.MtdType != eMtdType.TwoHeads)
            {
                // param FM should be initialized when we can determine the multiaxis feedrate 
                if (Convert.ToInt32(SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate").GetAttribute("calculation")) >= 2)
                {
                    domParameterValueGroup par = m_optfile.Parameters.GetPrototypedParam("FM").ParameterValue as domParameterValueGroup;
                    InitialiseParam(par.Parent, "INVERSE_TIME", true);
                    par.InitialisationOrder = 0;
                }
            }
        }

        #endregion

        #region Loading script

        /// <summary>
        /// Replaces the text of the id group with m_obsoleteParameters' replacement. String.Replace
        /// swaps every occurrence of that text inside the match, not only the group's position.
        /// </summary>
        private string ReplaceParameterId(Match a_match)
        {
            return a_match.Value.Replace(a_match.Groups["id"].Value,
                                         m_obsoleteParameters.GetReplacement(a_match.Groups["id"].Value));
        }

        /// <summary>
        /// Same lookup, but the replacement is wrapped as %pr(...)%, so an undecorated id A becomes
        /// %pr(B)% where B is the replacement for A.
        /// </summary>
        private string ReplaceUndecoratedParameterId(Match a_match)
        {
            return a_match.Value.Replace(a_match.Groups["id"].Value,
                                         "%pr(" + m_obsoleteParameters.GetReplacement(a_match.Groups["id"].Value) + ")%");
        }

        /// <summary>
        /// Turns the quoted state "CUTTING" into "UNDEFINED" within the match only.
        /// </summary>
        private string ReplaceCuttingMoveType(Match a_match)
        {
            return a_match.Value.Replace("\"CUTTING\"", "\"UNDEFINED\"");
        }

        /// <summary>
        /// Command counterpart of ReplaceParameterId, using m_obsoleteCommands.
        /// </summary>
        private string ReplaceCommandId(Match a_match)
        {
            return a_match.Value.Replace(a_match.Groups["id"].Value,
                                         m_obsoleteCommands.GetReplacement(a_match.Groups["id"].Value));
        }

        /// <summary>
        /// Wraps the replacement command id as %br(...)%, decorating an undecorated id.
        /// </summary>
        private string ReplaceUndecoratedCommandId(Match a_match)
        {
            return a_match.Value.Replace(a_match.Groups["id"].Value,
                                         "%br(" + m_obsoleteCommands.GetReplacement(a_match.Groups["id"].Value) + ")%");
        }



        public virtual string LoadScriptText(XmlElement a_node)
        {
            // The script comes from the node's first child. The four id rewrites then run in
            // order: decorated parameter ids, parameter functions with undecorated ids, and the
            // same two for commands.
            string sText = a_node.FirstChild.Value;
            sText = s_reDecoratedParamId.Replace(sText, new MatchEvaluator(ReplaceParameterId));
            sText = s_reParamFunctionWithUndecoratedId.Replace(sText, new MatchEvaluator(ReplaceUndecoratedParameterId));
            sText = s_reDecoratedCommandId.Replace(sText, new MatchEvaluator(ReplaceCommandId));
            sText = s_reCommandFunctionWithUndecoratedId.Replace(sText, new MatchEvaluator(ReplaceUndecoratedCommandId));
            // For every parameter whose name contains move type, in any case and with optional
            // whitespace between the words, comparisons with CUTTING become UNDEFINED, matching
            // the state removal in FixMoveType.
            Regex reMoveTypeParams = new Regex(@".*move\s*type.*", RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
            foreach (domParameterBase par in m_optfile.Parameters.Values)
            {
                if (reMoveTypeParams.IsMatch(par.Name))
                {
                    sText = ReplaceScriptStateComparison(sText, par.Id, "CUTTING", "UNDEFINED");
                }
            }

            // A program.SetProperty(6, true) call, with an optional trailing semicolon, is removed
            // from the text and recorded instead by setting AdjustmentMoveForAxialReset.
            Regex reSetMachineCoordinates = new Regex(@"program\s*\.\s*SetProperty\s*\(\s*6\s*,\s*true\s*\)(\s*;)?", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            if (reSetMachineCoordinates.IsMatch(sText))
            {
                m_optfile.Multiaxis.AdjustmentMoveForAxialReset = true;
                sText = reSetMachineCoordinates.Replace(sText, string.Empty);
            }
            return sText;
        }

        /// <summary>
        /// Applies the script fixes in this fixed order once the script text is in place.
        /// </summary>
        public virtual void PostLoadScript()
        {
            FixScriptUnreplacedNames();
            FixScriptAxisMode();
            FixScriptFeedRateType();
            FixScriptResetMachineCoordinates();
            FixScriptXml();
            FixScriptLicenceInfo();
            FixScriptMoveType();
        }

        /// <summary>
        /// Each s_reScriptGetParam match is replaced as a whole by ", false)" when its param group
        /// names a parameter in a_list whose value is real, and by ")" otherwise, including names
        /// not in the list.
        /// </summary>
        public static string FixScriptGetParamRounding(domParameterList a_list, string a_text)
        {
            return s_reScriptGetParam.Replace(a_text, m => 
                    {
                        return a_list.ContainsKey(m.Groups["param"].Value) ? 
                               a_list[m.Groups["param"].Value].ParameterValue.IsReal ? ", false)" : ")": 
                               ")"; 
                    });
        }

        protected bool CheckScriptXml()
        {
            // Case-sensitive test for node or xml followed by optional whitespace and a dot
            // anywhere in the script; substrings such as myxml. also match.
            Regex reScriptXml = new Regex("(node|xml)\\s*\\.", RegexOptions.CultureInvariant);
            return reScriptXml.Match(m_optfile.Script.Text).Success;
        }

        protected void FixScriptXml()
        {
            // Needs a notifier and a non-clipboard load. A script with no XML access gets
            // AccessToXml None; otherwise the user is asked with false as default, and on a
            // refusal the script and AccessToXml stay as loaded.
            if (m_isLoadingClipboard || m_notifier == null)
            {
                return;
            }
            if (!CheckScriptXml())
            {
                m_optfile.General.AccessToXml = eAccessToXml.None;
                return;
            }
            if (!(bool) m_notifier.Ask(new domQuestion(eQuestion.XmlScriptUsage) { Answer = false }))
            {
                return;
            }
            string sScript = m_optfile.Script.Text;
            // The original length is kept so that a rewrite can be detected after the fixes below.
            int nLength = sScript.Length;
            FixScriptNextTool(ref sScript);
            FixScriptRemoveUnused(ref sScript);
            // Each units match becomes an expression choosing MM when program.Units is 0 and INCH
            // otherwise.
            sScript = s_reScriptUnits.Replace(sScript, m => { return "(program.Units == 0 ? \"MM\" : \"INCH\")"; });
            // RecogniseScriptTable returns the position to continue from; the loop ends when it
            // returns the same position, which would otherwise repeat forever, or when the end of
            // the script is reached.
            for (int i = 0, j; i < sScript.Length; i = j)
            {
                j = RecogniseScriptTable(i, ref sScript);
                if (j == i)
                {
                    break;
                }
            }
            m_optfile.Script.Text = sScript;
            // Only a length change counts as a rewrite here; it stamps FileCreatorVersion with
            // this assembly's informational version, commas turned into dots.
            if (sScript.Length != nLength)
            {
                System.Reflection.AssemblyInformationalVersionAttribute attribute = (System.Reflection.AssemblyInformationalVersionAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyInformationalVersionAttribute), true)[0];
                m_optfile.FileCreatorVersion = attribute.InformationalVersion.Replace(",", ".");
            }
            // The rewritten optfile is analysed again: remaining XML access sets Automatic and
            // sends a warning, otherwise AccessToXml becomes None.
            if (domOptfileAnalyzer.Analyze(m_optfile) != eAccessToXml.None)
            {
                m_optfile.General.AccessToXml = eAccessToXml.Automatic;
                SendWarning(Strings.s96923001);
            }
            else
            {
                m_optfile.General.AccessToXml = eAccessToXml.None;
            }
        }

        /// <summary>
        /// Tells whether a_name occurs before the block open at a_pos closes. It caches the next
        /// name hit and the next brace, recomputing each only after i passes it, counts braces from
        /// a_openBracketsCount, and returns false once the count drops below zero. Example with "{
        /// a } b", a_pos 2 and name b: with count 0 the brace at 4 comes first and the count
        /// becomes -1, so false; with count 1 it becomes 0, the scan goes on and b at 6 precedes
        /// the end, so true.
        /// </summary>
        private bool FixScriptIsNameUsed(string a_name, string a_script, int a_pos, int a_openBracketsCount)
        {
            int i = a_pos;
            int nOpenBracketsCount = a_openBracketsCount;
            char[] tokens = new char[] { '{', '}' };
            int nNameStart = -1;
            int nNextToken = -1;
            while (i < a_script.Length)
            {
                if (nNameStart < i)
                {
                    nNameStart = a_script.IndexOf(a_name, i);
                    if (nNameStart < 0)
                        return false;
                }
                if (nNextToken < i)
                {
                    nNextToken = a_script.IndexOfAny(tokens, i);
                    // With no brace left, the script length takes the brace's place, so any
                    // remaining name hit counts as used.
                    if (nNextToken < 0)
                        nNextToken = a_script.Length;
                }
                if (nNameStart < nNextToken)
                {
                    return true;
                }
                nOpenBracketsCount += ((a_script[nNextToken] == '{') ? 1 : -1);
                if (nOpenBracketsCount < 0)
                {
                    return false;
                }
                i = nNextToken + 1;
            }
            return false;
        }


        #endregion


    }
}
