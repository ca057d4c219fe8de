/*
 * Walks an optfile model as a visitor and reports the problems it finds as warning and error
 * events. A caller supplies the settings dictionary and calls Check, which raises CheckStarted,
 * lets the model call back into the Visit overrides, and then raises CheckFinished. Most overrides
 * first read their eCheckSettings flag and return early when that area is switched off. The rest
 * compare values, look up commands and parameters, pass script text to an external syntax checker
 * and regex scans, or track if/else/endif markers in counter fields shared across calls. Every
 * finding is a uilMessage from uilMessageList, sent through OnWarning or OnError, which attach the
 * offending object and a category, help page or text position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// Visitor whose overrides each check one area of the optfile. The condition-marker fields are
    /// instance state shared by every block list it visits, so they carry over from one list to the
    /// next unless they are reset.
    /// </summary>
    public class uilOptfileChecker : domOptfileVisitor
    {
        #region Fields

        /// <summary>
        /// Syntax checker created in the constructor; CheckScriptSyntax calls it and, after it
        /// throws, reads its ErrorMessage, ErrorLine and ErrorCol.
        /// </summary>
        protected Interop.vellaTo.INCBScriptChecker m_scriptParser;
        /// <summary>
        /// Script last entered by VisitScriptStart; CheckScriptSyntax uses it as the reference of
        /// syntax-error messages.
        /// </summary>
        private domScript m_script;

        /// <summary>
        /// Per-area switches. The constructor leaves this null, so Settings or the two-argument
        /// Check must supply it before AddSetting or any visit. Every key a Visit method reads must
        /// be present, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        protected Dictionary<eCheckSettings, uilCheckContextItem> m_settings;

        //fields for checking condition markers (if/else/endif etc)
        private Int32 m_conditionMarkerCounter;
        /// <summary>
        /// Last enabled condition marker seen. ElseIf and Else compare against it to spot a branch
        /// after an Else, and CheckConditionMarkers requires it to be an EndIf at the end of the
        /// walk.
        /// </summary>
        private domBlockConditionMarkerBase m_previouseConditionMarker;
        /// <summary>
        /// First structural error found during a marker walk (D0083 for a branch after an Else);
        /// set by the ElseIf and Else visits, cleared and returned by CheckConditionMarkers.
        /// </summary>
        private uilMessage m_error;

        #endregion

        #region Events

        public event EventHandler CheckStarted;
        public event EventHandler CheckFinished;

        public event MessageEventHandler Message;
        public event MessageEventHandler Error;
        public event MessageEventHandler Warning;

        #endregion

        #region Constructors

        public uilOptfileChecker()
        {
            // One checker instance is reused by every CheckScriptSyntax call; the settings
            // dictionary is not created here.
            m_scriptParser = new Interop.vellaTo.ncbScriptCheckerClass();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Adds setting to list of settings
        /// </summary>
        /// <param name="a_setting">Value to add</param>
        public void AddSetting(eCheckSettings a_setting)
        {
            // Adds the setting as enabled; Dictionary.Add throws ArgumentException when the
            // setting is already present.
            m_settings.Add(a_setting, new uilCheckContextItem(a_setting, true));
        }

        /// <summary>
        /// Gets and sets settings for checking
        /// </summary>
        public Dictionary<eCheckSettings, uilCheckContextItem> Settings
        {
            get { return m_settings; }
            set { m_settings = value; }
        }

        #endregion

        #region Methods for performing check

        /// <summary>
        /// Checks model script contains script
        /// </summary>
        public virtual void Check(IAcceptor<IOptfileVisitor> a_obj)
        {
            // The model's Accept drives the walk by calling back into the Visit overrides; there
            // is no try/finally, so CheckFinished is not raised if a visit throws.
            this.OnCheckStarted(); a_obj.Accept(this); this.OnCheckFinished();
        }

        /// <summary>
        /// Checks model script contains block list
        /// </summary>
        public virtual void Check(IAcceptor<IOptfileVisitorOfBlockList> a_obj)
        {
            // Same start, walk and finish sequence for models that accept a block-list visitor.
            this.OnCheckStarted(); a_obj.Accept(this); this.OnCheckFinished();
        }

        /// <summary>
        /// Checks model script contains script
        /// </summary>
        public void Check(IAcceptor<IOptfileVisitor> a_obj, Dictionary<eCheckSettings, uilCheckContextItem> a_settings)
        {
            // Stores the caller's dictionary reference for this and all later checks, so later
            // changes the caller makes to it affect the checker too.
            this.m_settings = a_settings;
            Check(a_obj);
        }

        #endregion

        #region Common methods for checking

        /// <summary>
        /// Checking command for active state
        /// </summary>
        /// <param name="a_command">Command to check</param>
        /// <param name="a_sendMessage">Is warning message should be raised</param>
        /// <returns>True if state of command is ok</returns>
        private bool CheckCommandIsActive(domCommandBase a_command, bool a_sendMessage)
        {
            // Any state other than Active counts as inactive. Callers pass false when an inactive
            // command is acceptable and only the boolean result matters.
            if (a_command.State != eCommandState.Active)
            {
                if (a_sendMessage)
                    OnWarning(uilMessageList.GetMessage("D0077", a_command.Name),
                        a_command);
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Checks that the given parameters are used in the blocks of the command
        /// </summary>
        /// <param name="a_command">Command to check</param>
        /// <param name="a_sendMessage">Is warning message should be raised</param>
        /// <param name="a_paramList">Parameters that should be present</param>
        /// <returns>True if all parameters are present</returns>
        private bool CheckParameterPresenceInCommand(domCommandBase a_command, bool a_sendMessage,
            params domParameterBase[] a_paramList)
        {
            bool res = true;

            foreach (domParameterBase param in a_paramList)
            {
                // A parameter counts as present when the finder locates it in at least one of the
                // command's blocks. The loop continues after a miss, so each missing parameter
                // gets its own warning.
                if (domElementFinder.Instance.Find(param, a_command.Blocks).Count == 0)
                {
                    if (a_sendMessage)
                    {
                        uilMessage msg = uilMessageList.GetMessage("D0078", a_command.Name, param.Name);
                        // The help page is named after the command with spaces removed, so a
                        // command named Tool Change points to Cmd_ToolChange.html.
                        msg.HelpUrl = string.Format("Cmd_{0}.html", a_command.Name.Replace(" ", string.Empty));
                        OnWarning(msg, a_command);
                    }

                    res = false;
                }
            }

            return (res);
        }

        /// <summary>
        /// Checks circular move command
        /// </summary>
        private void CheckCircularMoveCommand(domCommandBase a_command)
        {
            // Parameters come from the optfile two parent levels above the command.
            domParameterList parameters = (a_command.Parent.Parent as domOptfile).Parameters;

            if (parameters == null)
                return;

            // Inactive circular commands are skipped with no message. Because of the ||, F is only
            // looked up once PL has been found.
            if (CheckCommandIsActive(a_command, false))
            {
                // These presence checks raise no message. The warning below is raised when either
                // parameter is missing from the command's blocks.
                if (!CheckParameterPresenceInCommand(a_command, false, parameters["PL"])
                    || !CheckParameterPresenceInCommand(a_command, false, parameters["F"]))
                    OnWarning(uilMessageList.GetMessage("D0089", a_command.Name, parameters["PL"].Name, parameters["F"].Name), a_command);
            }
        }

        /// <summary>
        /// Removes comments from script text
        /// </summary>
        /// <param name="a_text">Text to modify</param>
        /// <param name="a_language">Script langauge</param>
        /// <returns>Text without comments</returns>
        public static string RemoveComments(string a_text, eLanguage a_language)
        {
            string pattern = string.Empty;

            if (a_language == eLanguage.JScript)
                pattern = @"(/\*([^*]|[\r\n]|(\*+([^*/]|[\r\n])))*\*+/)|(//.*)";
            else if (a_language == eLanguage.VBScript)
                pattern = @"'.*([\r\n])*";
            else
                throw new Exception("Script language is undefined!");

            var regex = new Regex(pattern, RegexOptions.Multiline | RegexOptions.CultureInvariant);
            string res = string.Empty;
            // Each matched character becomes a space except '\n', which is kept, so the text keeps
            // its length and line layout. For example, "a // b\nc" becomes "a" plus five spaces,
            // then "\nc". This keeps match indexes in the stripped text valid for IndexToPosition.
            return regex.Replace(a_text, o => o.Value.Aggregate(res, (str, ch) => str + (ch != '\n' ? " " : "\n")));
        }

        protected void CheckParameterArgument(string a_functionName, domScript a_script, string a_scriptText, bool a_checkAccess, string a_helpString)
        {
            // The '(' must follow the name directly, so GetParam does not match GetParamPrevValue(
            // calls. Because . never crosses a line break, the capture runs to the last ')' on
            // that line.
            MatchCollection mGP = Regex.Matches(a_scriptText, a_functionName + @"\(\s*(.+)\s*\)", RegexOptions.CultureInvariant | RegexOptions.Multiline);

            foreach (Match match in mGP)
            {
                // The call text must contain a quoted placeholder such as "%p(Name)%" or
                // "%pr(Key)%"; when none is found, the call gives D0088.
                Match m = Regex.Match(match.Value, @"\s*""%(pr?)\(([\w\s]+)\)%""\s*", RegexOptions.CultureInvariant);
                // The position is taken from the normalised, comment-stripped text, whose lines
                // and columns match the script after CRLF normalisation.
                uilPosition errPos = IndexToPosition(a_scriptText, match.Index);

                if (!m.Success)
                    OnWarning(uilMessageList.GetMessage("D0088", a_functionName), a_script, errPos);
                else
                {
                    domParameterBase param = null;

                    // pr looks the value up among parameter keys, and p looks it up among display
                    // names via ByName. An unknown key attaches the help page as auxiliary
                    // information, while an unknown name attaches the position.
                    if (m.Groups[1].Value == "pr")
                    {
                        if (a_script.Parent.Parameters.ContainsKey(m.Groups[2].Value))
                        {
                            param = a_script.Parent.Parameters[m.Groups[2].Value];
                        }
                        else
                        {
                            OnWarning(uilMessageList.GetMessage("D0090", m.Groups[2].Value), a_script, a_helpString);
                        }
                    }
                    else if (m.Groups[1].Value == "p")
                    {
                        if (a_script.Parent.Parameters.ByName.ContainsKey(m.Groups[2].Value))
                        {
                            param = a_script.Parent.Parameters.ByName[m.Groups[2].Value];
                        }
                        else
                        {
                            OnWarning(uilMessageList.GetMessage("D0091", m.Groups[2].Value), a_script, errPos);
                        }
                    }

                    // Only callers that request the access check get D0086, for a read-only
                    // parameter found by either lookup.
                    if (a_checkAccess && param != null && param.IsReadOnly)
                    {
                        OnWarning(uilMessageList.GetMessage("D0086", param.Name), a_script, errPos);
                    }
                }
            }
        }

        protected void CheckCommandArgument(string a_functionName, domScript a_script, string a_scriptText, string a_helpString)
        {
            MatchCollection mGP = Regex.Matches(a_scriptText, a_functionName + @"\(\s*(.+)\s*\)", RegexOptions.CultureInvariant | RegexOptions.Multiline);

            foreach (Match match in mGP)
            {
                // Surrounding spaces and double quotes are trimmed, so "%b(Name)%" and %b(Name)%
                // are treated alike; an empty argument is skipped without a warning.
                string arg = match.Groups[1].Value.Trim(new[] { ' ', '"' });

                if (!string.IsNullOrEmpty(arg))
                {
                    Match m = Regex.Match(arg, @"%(br?)\(([\w\s]+)\)%", RegexOptions.CultureInvariant);
                    uilPosition errPos = IndexToPosition(a_scriptText, match.Index);

                    if (!m.Success)
                        OnWarning(uilMessageList.GetMessage("D0088", a_functionName), a_script, errPos);
                    else
                    {
                        // br checks command keys and b checks command names via ByName; an unknown
                        // one gives D0085 or D0084 respectively.
                        if (m.Groups[1].Value == "br")
                        {
                            if (!a_script.Parent.Commands.ContainsKey(m.Groups[2].Value))
                            {
                                OnWarning(uilMessageList.GetMessage("D0085", m.Groups[2].Value), a_script, errPos);
                            }
                        }
                        else if (m.Groups[1].Value == "b")
                        {
                            if (!a_script.Parent.Commands.ByName.ContainsKey(m.Groups[2].Value))
                            {
                                OnWarning(uilMessageList.GetMessage("D0084", m.Groups[2].Value), a_script, errPos);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Helper methods

        public static uilPosition IndexToPosition(string a_text, int a_position)
        {
            string[] lines = a_text.Substring(0, a_position).Split('\n');
            return new uilPosition(lines.Length, lines[lines.Length - 1].Length + 1);
        }

        #endregion

        #region Private methods

        protected virtual void OnCheckStarted()
        {
            if (this.CheckStarted != null)
                this.CheckStarted(this, EventArgs.Empty);
        }

        protected virtual void OnCheckFinished()
        {
            if (this.CheckFinished != null)
                this.CheckFinished(this, EventArgs.Empty);
        }

        protected virtual void OnMessage(uilMessage a_message)
        {
            if (this.Message != null)
                this.Message(this, new uilMessageEventArgs(a_message));
        }

        /// <summary>
        /// Raises Error-event
        /// </summary>
        protected virtual void OnError(uilMessage a_message)
        {
            if (this.Error != null)
                this.Error(this, new uilMessageEventArgs(a_message));
        }

        protected virtual void OnWarning(uilMessage a_message, object a_refference = null, object a_auxParam = null)
        {
            // With no Warning subscriber, the message is dropped unchanged. Reference and
            // AuxInformation are only overwritten by non-null arguments, so values already set on
            // the message survive.
            if (this.Warning != null)
            {
                if (a_refference != null)
                    a_message.Reference = a_refference;
                if (a_auxParam != null)
                    a_message.AuxInformation = a_auxParam;

                this.Warning(this, new uilMessageEventArgs(a_message));
            }
        }

        #endregion

        #region Overrides form optfileVisitor

        #region Info

        public override bool VisitInfoStart(IInfoRO a_info)
        {
            // With History on, each empty manufacturer field gives D0070 with that field's label;
            // the method returns false in both paths.
            if (!m_settings[eCheckSettings.History].Value)
                return (false);

            if (a_info.MachineToolManufacturer == String.Empty)
                OnWarning(uilMessageList.GetMessage(
                    "D0070", Strings.s71133053), a_info, eCheckSettings.History);
            if (a_info.ControllerManufacturer == String.Empty)
                OnWarning(uilMessageList.GetMessage(
                    "D0070", Strings.s71133023), a_info, eCheckSettings.History);

            return (false); 
        }

        #endregion
        #region General

        public override void VisitGeneral(IGeneralRO a_obj)
        {
            #region Post Settings

            if (m_settings[eCheckSettings.SettingsGeneral].Value)
            {
                // Block-number checks run only when block numbers are output.
                if (a_obj.BlockNumberOutput == true)
                {
                    if (a_obj.BlockNumberMin < 0)
                        OnWarning(uilMessageList.GetMessage("D0075"), a_obj, eCheckSettings.SettingsGeneral);

                    if (a_obj.BlockNumberMax > 0)
                    { // only use 'Max' if it is greater than zero
                        // Warns when the first increment already passes the maximum: Min 10,
                        // Increment 10 and Max 15 give 20 > 15 and D0092.
                        if ((a_obj.BlockNumberMin + a_obj.BlockNumberIncrement) > a_obj.BlockNumberMax)
                            OnWarning(uilMessageList.GetMessage("D0092"), a_obj, eCheckSettings.SettingsGeneral);
                    }

                    if (a_obj.BlockNumberIncrement < 0)
                        OnWarning(uilMessageList.GetMessage("D0093"), a_obj, eCheckSettings.SettingsGeneral);
                }

                // An empty decimal separator or exponent letter each gives D0070 naming the field.
                if (a_obj.DecimalSeparator == String.Empty)
                    OnWarning(uilMessageList.GetMessage(
                        "D0070", Strings.s71133033), a_obj, eCheckSettings.SettingsGeneral);
                if (a_obj.ExponentLetter == String.Empty)
                    OnWarning(uilMessageList.GetMessage(
                        "D0070", Strings.sExponentLetter), a_obj, eCheckSettings.SettingsGeneral);
            }

            #endregion
            #region FeedRates

            if (m_settings[eCheckSettings.SettingsFeedRates].Value)
            {
                // Each feed rate equal to zero gives its own D0071.
                if (a_obj.FeedrateMin == 0)
                    OnWarning(uilMessageList.GetMessage(
                        "D0071", Strings.s71133061), a_obj, eCheckSettings.SettingsFeedRates);
                if (a_obj.FeedrateMaxRapid == 0)
                    OnWarning(uilMessageList.GetMessage(
                        "D0071", Strings.s71133059), a_obj, eCheckSettings.SettingsFeedRates);
                if (a_obj.FeedrateMaxCutting == 0)
                    OnWarning(uilMessageList.GetMessage(
                        "D0071", Strings.s71133057), a_obj, eCheckSettings.SettingsFeedRates);

                // The three comparisons require Min <= MaxCutting <= MaxRapid. Min 100, MaxCutting
                // 50 and MaxRapid 2000 warn once with D0094, for cutting below the minimum.
                if (a_obj.FeedrateMaxCutting < a_obj.FeedrateMin)
                    OnWarning(uilMessageList.GetMessage(
                        "D0094", Strings.s71133057, Strings.s71133061), a_obj, eCheckSettings.SettingsFeedRates);
                if (a_obj.FeedrateMaxRapid < a_obj.FeedrateMaxCutting)
                    OnWarning(uilMessageList.GetMessage(
                        "D0094", Strings.s71133059, Strings.s71133057), a_obj, eCheckSettings.SettingsFeedRates);
                if (a_obj.FeedrateMaxRapid < a_obj.FeedrateMin)
                    OnWarning(uilMessageList.GetMessage(
                        "D0094", Strings.s71133059, Strings.s71133061), a_obj, eCheckSettings.SettingsFeedRates);
            }

            #endregion
        }

        #endregion
        #region Acc

        /// <summary>
        /// No checks are made for this section.
        /// </summary>
        public override void VisitAcc(IAccRO a_obj)
        {
        }

        #endregion
        #region ArcSplines

        public override void VisitArcsSplines(IArcsSplinesRO a_obj)
        {
            if (!m_settings[eCheckSettings.SettingsArcsSplines].Value)
                return;

            // All three checks apply only while arcs are enabled. A negative minimum radius or
            // height gives D0072, and MaxRadius must be positive and at least MinRadius, so
            // MinRadius 5 with MaxRadius 2 warns.
            if (a_obj.ArcsEnabled)
                if (a_obj.MinRadius < 0)
                    OnWarning(uilMessageList.GetMessage("D0072", Strings.s71133062),
                        a_obj, eCheckSettings.SettingsArcsSplines);
            if (a_obj.ArcsEnabled)
                if (a_obj.MinHeight < 0)
                    OnWarning(uilMessageList.GetMessage("D0072", Strings.s71133060),
                        a_obj, eCheckSettings.SettingsArcsSplines);
            if (a_obj.ArcsEnabled)
                if (a_obj.MaxRadius <= 0 || a_obj.MaxRadius < a_obj.MinRadius)
                    OnWarning(uilMessageList.GetMessage("D0072", Strings.s71133058),
                        a_obj, eCheckSettings.SettingsArcsSplines);
        }

        #endregion
        #region Kinematics

        public override bool VisitKinematicsStart(IKinematicsRO a_obj)
        {
            if (m_settings[eCheckSettings.SettingsKinematics].Value)
            {
                // Kinematics checks are delegated to a separate visitor, and its warnings are
                // re-raised here with the kinematics object as reference and the category as
                // auxiliary information. a_obj must be a domKinematics, or the cast throws
                // InvalidCastException.
                uilKinematicsChecker checker = new uilKinematicsChecker();
                ((domKinematics)a_obj).Accept(checker);
                foreach (uilMessage warning in checker.Warnings)
                    OnWarning(warning, a_obj, eCheckSettings.SettingsKinematics);
            }
            // Returns false whether or not the check ran.
            return (false);
        }

        #endregion
        #region CommandList

        public override bool VisitCommandListStart(IOptfileElementMapListRO a_list)
        {
            // Commands are looked up by key in the concrete list, whose Parent is the optfile that
            // owns the parameters used below.
            domCommandList list = a_list as domCommandList;

            if (!m_settings[eCheckSettings.Commands].Value)
                return(false);            

            #region Function preamble

            // The preamble only has to be active.
            CheckCommandIsActive(list["PS"], true);
            
            #endregion
            #region Function postamble

            // The postamble must be active and contain parameter TN.
            if (CheckCommandIsActive(list["LF"], true))
            {
                CheckParameterPresenceInCommand(
                    list["LF"], true, list.Parent.Parameters["TN"]
                );
            }

            #endregion
            #region Tool Change

            // Tool change must be active and contain parameter TN.
            if (CheckCommandIsActive(list["LT"], true))
            {
                CheckParameterPresenceInCommand(
                    list["LT"], true, list.Parent.Parameters["TN"]
                );
            }

            #endregion
            #region Program Stop

            // An inactive program stop is accepted silently; an active one must contain N and MM.
            if (CheckCommandIsActive(list["BR"], false))
            {
                CheckParameterPresenceInCommand(
                    list["BR"], true, list.Parent.Parameters["N"], list.Parent.Parameters["MM"]
                );
            }

            #endregion
            #region Rapid to move

            if (CheckCommandIsActive(list["RM"], true))
            {
                CheckParameterPresenceInCommand(
                    list["RM"], true,
                    list.Parent.Parameters["X"], list.Parent.Parameters["Y"],
                    list.Parent.Parameters["Z"]
                );

                // When command CO is inactive, the rapid move itself must contain parameter CO, so
                // its presence in RM is checked only in that case.
                if (!CheckCommandIsActive(list["CO"], false))
                {
                    CheckParameterPresenceInCommand(
                        list["RM"], true, list.Parent.Parameters["CO"]
                    );
                }
            }

            #endregion
            #region Linear move

            // A linear move needs X, Y, Z and F.
            if (CheckCommandIsActive(list["LM"], true))
            {
                CheckParameterPresenceInCommand(
                    list["LM"], true,
                    list.Parent.Parameters["X"], list.Parent.Parameters["Y"],
                    list.Parent.Parameters["Z"], list.Parent.Parameters["F"]
                );
            } 

            #endregion
            #region Circular Moves
            
            // Each circular command is checked for PL and F only while active.
            CheckCircularMoveCommand(list["IC"]);
            CheckCircularMoveCommand(list["JC"]);
            CheckCircularMoveCommand(list["KC"]);

            #endregion
            #region Spline moves

            // SM must be active unless splines are linearised.
            if (list.Parent.ArcsSplines.SplineMode != eSplineMode.Linearisation)
            {
                CheckCommandIsActive(list["SM"], true);
            }
            #endregion
            #region End program

            CheckCommandIsActive(list["PE"], true);

            #endregion

            return (true);
        }

        #endregion
        #region BlockList

        public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_blockList)
        {
            return (true);
        }

        public override bool VisitCommandUserStart(ICommandUserRO a_command)
        {
            // User and generic commands share the same condition-marker check on their blocks, and
            // that check is not gated by any setting.
            CheckCommand(a_command);

            return (true);
        }

        public override bool VisitCommandGenericStart(ICommandGenericRO a_command)
        {
            CheckCommand(a_command);

            return (true);
        }

        private void CheckCommand(ICommandRO a_command)
        {
            uilMessage msg;

            // A non-null result is the first marker problem found; it is raised as a single
            // warning that references the command.
            if ((msg = this.CheckConditionMarkers(a_command.Blocks)) != null)
            {
                this.OnWarning(msg, a_command);
            }
        } 

        #endregion

        #region Structures

        public override bool VisitStructureListStart(IOptfileElementMapListRO a_list)
        {
            // Structure lists are entered when Structures is on, but VisitStructureStart returns
            // false either way and does no checking.
            if (!m_settings[eCheckSettings.Structures].Value)
                return (false);            

            return (true);
        }

        public override bool VisitStructureStart(IStructureRO a_struct)
        {
            if (!m_settings[eCheckSettings.Structures].Value)
                return (false);

            return (false);
        }

        #endregion

        #region Formats

        public override bool VisitFormatListStart(IOptfileElementMapListRO a_list)
        {
            if (!m_settings[eCheckSettings.Formats].Value)
                return (false);

            // Warns when the list holds one format or none, and references the entry with key "0".
            if (a_list.Count <= 1)
                OnWarning(uilMessageList.GetMessage("D0079"), a_list["0"]);

            return (false);
        }

        #endregion

        #region BlockList

        public override bool VisitBlockListStart(IOptfileElementArrayListRO a_blockList)
        {
            // The counter is reset at the start of each block list; CheckConditionMarkers clears
            // the other marker fields.
            this.m_conditionMarkerCounter = 0;
            
            return (true);
        }

        public override void VisitBlockListEnd(IOptfileElementArrayListRO a_blockList)
        {
        }

        public override bool VisitBlockStart(IBlockRO a_block)
        {
            return (true);
        }

        public override void VisitBlockEnd(IBlockRO a_optfile)
        {
        }

        public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
        {
            // Disabled markers are ignored in all four marker visits.
            if (a_item.Disabled)
                return;

            // Each If opens one level.
            this.m_conditionMarkerCounter++;
            this.m_previouseConditionMarker = a_item as domBlockConditionMarkerBase;
        }

        public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
        {
            if (a_item.Disabled)
                return;

            // An ElseIf with no open If drives the counter negative, which CheckConditionMarkers
            // reports as D0083.
            if (m_conditionMarkerCounter <= 0)
            {
                m_conditionMarkerCounter--;
            }
            else if (m_previouseConditionMarker != null &&
                m_previouseConditionMarker is IBlockConditionMarkerElseRO)
            {
                // A branch directly after an Else lowers the counter and records D0083, which
                // CheckConditionMarkers returns before it looks at the counter.
                m_conditionMarkerCounter--;
                m_error = uilMessageList.GetMessage("D0083");
            }

            this.m_previouseConditionMarker = a_item as domBlockConditionMarkerBase;
        }

        public override void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_item)
        {
            if (a_item.Disabled)
                return;

            // Same rules as ElseIf. Example: If, Else, Else leaves the counter at 0 with D0083
            // recorded by the second Else.
            if (m_conditionMarkerCounter <= 0)
            {
                m_conditionMarkerCounter--;
            }
            else if (m_previouseConditionMarker != null &&
                m_previouseConditionMarker is IBlockConditionMarkerElseRO)
            {
                m_conditionMarkerCounter--;
                m_error = uilMessageList.GetMessage("D0083");
            }

            this.m_previouseConditionMarker = a_item as domBlockConditionMarkerBase;
        }

        public override void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_item)
        {
            if (a_item.Disabled)
                return;

            // Each EndIf closes one level, even when none is open.
            m_conditionMarkerCounter--;
            this.m_previouseConditionMarker = a_item as domBlockConditionMarkerBase;
        }

        #endregion

        #region Parameters

        public override bool VisitParameterListStart(IParameterListRO a_list)
        {
            if (!m_settings[eCheckSettings.Parameters].Value)
                return (false);

            return (true);
        }

        public override bool VisitParameterUserStart(IParameterUserRO a_param)
        {
            if (!m_settings[eCheckSettings.Parameters].Value)
                return (false);

            return (true);
        }

        public override bool VisitParameterGenericStart(IParameterGenericRO a_param)
        {
            if (!m_settings[eCheckSettings.Parameters].Value)
                return (false);

            return (true);
        }

        public override bool VisitParameterValueGroupStart(IParameterValueGroupRO a_value)
        {
            if (!m_settings[eCheckSettings.Parameters].Value)
                return (false);

            // A value group with fewer than two states gives D0080.
            if (a_value.States.Count < 2)
                OnWarning(uilMessageList.GetMessage("D0080", a_value.Parent.Name), a_value.Parent);

            // Empty state values are reported only when the owning parameter is used somewhere in
            // the optfile, which is found two parent levels above the parameter.
            if (domElementFinder.Instance.Find(a_value.Parent, (a_value.Parent.Parent as IChild).Parent as domOptfile).Count > 0)
            {
                foreach (domGroupState g_state in a_value.States.Values)
                {
                    if (g_state.Value == string.Empty)
                    {
                        OnWarning(uilMessageList.GetMessage("D0081", g_state.Id, a_value.Parent.Name), a_value.Parent);
                    }
                }
            }

            return (false);
        }

        #endregion

        #region Handlers

        public override bool VisitScriptStart(IScriptRO a_script)
        {
            if (!m_settings[eCheckSettings.Script].Value)
                return (false);

            m_script = a_script as domScript;
            // The syntax check runs on the raw text, so the parser's line and column refer to the
            // script as written.
            CheckIsScriptSyntaxCorrect(a_script.Text, a_script.Language);

            // CRLF is normalised first so the patterns and IndexToPosition see single '\n' breaks;
            // comments are then blanked so commented-out calls are not checked.
            string checkText = a_script.Text.Replace("\r\n", "\n");
            checkText = RemoveComments(checkText, a_script.Language);

            // Only SetParam and PromptParam request the read-only check; each function's help page
            // is passed along.
            CheckParameterArgument("GetParam", a_script as domScript, checkText, false, "Func_GetParam.html");
            CheckParameterArgument("SetParam", a_script as domScript, checkText, true, "Func_SetParam.html");
            CheckParameterArgument("GetParamPrevValue", a_script as domScript, checkText, false, "Func_GetParamPrevValue.html");
            CheckParameterArgument("PromptParam", a_script as domScript, checkText, true, "Func_PromptParam.html");

            CheckCommandArgument("StandardResponse", a_script as domScript, checkText, "Func_StandardResponse.html");
            CheckCommandArgument("AdvancedResponse", a_script as domScript, checkText, "Func_AdvancedResponse.html");
            
            return (false);
        }

        #endregion

        #endregion
        #region Own methods

        public bool CheckIsScriptSyntaxCorrect(string a_text, eLanguage a_language)
        {
            // The message reference comes from m_script, set by VisitScriptStart, so outside a
            // visit it is the last visited script or null.
            uilMessage msg = CheckScriptSyntax(a_text, a_language, m_script);

            if (msg == null)
                return (true);

            OnError(msg);
            return (false);
        }

        public uilMessage CheckScriptSyntax(string a_text, eLanguage a_language, domScript a_script)
        {
            try
            {
                // The parser reports a syntax error by throwing, and any exception is treated as a
                // failed check.
                m_scriptParser.CheckScript(a_language.ToString(), a_text);
            }
            catch
            {
                // With a parser message, D0082 carries that text plus the parser's line and column
                // shifted by one, matching the 1-based numbering of IndexToPosition. Otherwise a
                // plain D0082 with no reference or position is returned.
                if (!string.IsNullOrEmpty(m_scriptParser.ErrorMessage))
                {
                    uilMessage msg = uilMessageList.GetMessageWithCustomText(
                        "D0082", m_scriptParser.ErrorMessage);
                    msg.Reference = m_script;
                    msg.AuxInformation = new uilPosition(m_scriptParser.ErrorLine + 1, m_scriptParser.ErrorCol + 1);

                    return (msg);
                }

                return (uilMessageList.GetMessage("D0082"));
            }

            // null means the script parsed without error.
            return (null);
        }

        public uilMessage CheckConditionMarkers(domBlockList a_blockList)
        {
            // Clears the previous marker and the error but not the counter, which
            // VisitBlockListStart resets.
            this.m_previouseConditionMarker = null;
            this.m_error = null;

            a_blockList.Accept(this);

            // Checks in order: a recorded error, then a negative counter (D0083), then an unclosed
            // If or a last marker other than EndIf (D0095). Example: If, Else, EndIf leaves the
            // counter at 0 with EndIf last and returns null, while a lone If leaves the counter at
            // 1 and gives D0095.
            if (m_error != null)
            {
                return m_error;
            }

            if (m_conditionMarkerCounter < 0)
            {
                m_previouseConditionMarker = null;
                return (uilMessageList.GetMessage("D0083"));
            }

            if ( m_conditionMarkerCounter > 0 ||
                (m_previouseConditionMarker != null &&
                !(m_previouseConditionMarker is domBlockConditionMarkerEndIf)))
            {
                m_previouseConditionMarker = null;
                return (uilMessageList.GetMessage("D0095"));
            }

            return null;
        } 

        #endregion
    }
}
