using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using System;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// visitor for creating optfile in plain text
    /// </summary>
    public class domPlainTextVisitor : domPlainTextVisitorBlockList, IOptfileWriter
    {
        #region create optfile text

        #region optfile
        /// <summary>
        /// visiting visiting optfile start
        /// </summary>
        /// <param name="a_optfile">visiting the optfile object</param>
        /// <returns>whether to visit the child elements</returns>
        public override bool VisitOptfileStart(IOptfileRO a_optfile)
        {
            AppendLine("option file name = \"" + a_optfile.Name + "\"");
            // The optfile is captured so that rotary axes can later find their parameter by axis.
            // This relies on the visited object being a domOptfile.
            m_axisToParameter = a => (a_optfile as domOptfile).Parameters.GetMachineParameterByAxis(a);
            return true;
        }
        private Converter<domAxisBase, domParameterAxis> m_axisToParameter;


        public Veltelio.Postprocessor.Dom.Fundamental.INotifier Notifier
        {
            get;
            set;
        }

        #region formats
        /// <summary>
        /// visiting the Format list start
        /// </summary>
        /// <param name="a_list">visiting the Format list object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitFormatListStart(IOptfileElementMapListRO a_list)
        {
            AppendSectionStart(eOptfileSections.Formats);
            return true;
        }

        /// <summary>
        /// visiting the Format list end
        /// </summary>
        /// <param name="a_list">visiting the Format list object</param>
        public override void VisitFormatListEnd(IOptfileElementMapListRO a_list)
        {
            AppendSectionEnd(eOptfileSections.Formats);
        }

        /// <summary>
        /// visiting the Format
        /// </summary>
        /// <param name="a_format">visiting the Format object</param>
        public override void VisitFormat(IFormatRO a_format)
        {
            // Each format property below is written only when it differs from its default. The
            // defaults are: XDO dependency, always output to tape, integer width mode, width 9,
            // XXXDO and ODXXX zero styles, a decimal separator, exponent 0, no leading or trailing
            // zeros, sign whenever needed, uppercase, 3 decimal places, scale factor 1.0, and no
            // zero string. A reader must assume the same values.
            AppendLine("Format \"" + a_format.Name + "\"{");
            ++Indent;
            AppendTextProperty("notes", a_format.Description);
            if (eDependency.AsInFormat != a_format.Dependency)
                AppendEnumProperty("dependent", typeof(eDependency), a_format.Dependency);
            if (eOutputToTape.Always != a_format.OutputToTape)
                AppendEnumProperty("output to tape", typeof(eOutputToTape), a_format.OutputToTape);
            if (eWidthMode.Unlimited != a_format.WidthMode)
                AppendEnumProperty("width mode", typeof(eWidthMode), a_format.WidthMode);
            if (9 != a_format.Width)
                AppendLine("width = " + a_format.Width);
            if (eDecimalZero.XXXDO != a_format.DecimalZero)
                AppendEnumProperty("decimal part zero", typeof(eDecimalZero), a_format.DecimalZero);
            if (true != a_format.DecimalSeparator)
                AppendLine("decimal separator = " + ToString(a_format.DecimalSeparator));
            if (0 != a_format.Exponent)
                AppendLine("exponent = " + a_format.Exponent);
            if (eIntegerZero.ODXXX != a_format.IntegerZero)
                AppendEnumProperty("integer part zero", typeof(eIntegerZero), a_format.IntegerZero);
            if (a_format.LeadingZeros)
                AppendLine("leading zeros = " + ToString(a_format.LeadingZeros));
            if (eSignOutput.IfNegative != a_format.SignOutput)
                AppendEnumProperty("sign output", typeof(eSignOutput), a_format.SignOutput);
            if (eTextCase.NotChanged != a_format.TextCase)
                AppendEnumProperty("text case", typeof(eTextCase), a_format.TextCase);
            if (a_format.TrailingZeros)
                AppendLine("trailing zeros = " + ToString(a_format.TrailingZeros));
            if (3 != a_format.Imperial.DecimalPlaces)
                AppendIntProperty("imperial decimal places", a_format.Imperial.DecimalPlaces);
            if (1.0 != a_format.Imperial.ScaleFactor)
                AppendDoubleProperty("imperial scale factor", a_format.Imperial.ScaleFactor);
            // The zero string is written whenever it is not null, so an empty string is still
            // written and kept distinct from an absent one.
            if (null != a_format.Imperial.ZeroString)
                AppendTextPropertyForced("imperial zero string", a_format.Imperial.ZeroString);
            if (3 != a_format.Metric.DecimalPlaces)
                AppendIntProperty("metric decimal places", a_format.Metric.DecimalPlaces);
            if (1.0 != a_format.Metric.ScaleFactor)
                AppendDoubleProperty("metric scale factor", a_format.Metric.ScaleFactor);
            if (null != a_format.Metric.ZeroString)
                AppendTextPropertyForced("metric zero string", a_format.Metric.ZeroString);
            --Indent;
            AppendLine("}//Format");
        }
        #endregion

        #region parameters
        /// <summary>
        /// visiting the Parameter list start
        /// </summary>
        /// <param name="a_list">visiting the Parameter list object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitParameterListStart(IParameterListRO a_list)
        {
            AppendSectionStart(eOptfileSections.Parameters);
            return true;
        }

        /// <summary>
        /// visiting the Parameter list end
        /// </summary>
        /// <param name="a_list">visiting the Parameter list object</param>
        public override void VisitParameterListEnd(IParameterListRO a_list)
        {
            AppendSectionEnd(eOptfileSections.Parameters);
        }

        /// <summary>
        /// visiting the Parameter user start
        /// </summary>
        /// <param name="a_param">visiting the Parameter user object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitParameterUserStart(IParameterUserRO a_param)
        {
            return VisitParameterStart(a_param);
        }

        /// <summary>
        /// visiting the Parameter generic start
        /// </summary>
        /// <param name="a_param">visiting the Parameter generic object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitParameterGenericStart(IParameterGenericRO a_param)
        {
            return VisitParameterStart(a_param);
        }

        /// <summary>
        /// visiting the Parameter axis start
        /// </summary>
        /// <param name="a_param">visiting the Parameter axis object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitParameterAxisStart(IParameterAxisRO a_param)
        {
            return VisitParameterStart(a_param);
        }

        /// <summary>
        /// visiting the Parameter rotary axis start
        /// </summary>
        /// <param name="a_param">visiting the Parameter rotary axis object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitParameterRotaryAxisStart(IParameterRotaryAxisRO a_param)
        {
            return VisitParameterStart(a_param);
        }

        /// <summary>
        /// visiting the Parameter rotary axis end
        /// </summary>
        /// <param name="a_param">visiting the Parameter rotary axis object</param>
        public override void VisitParameterRotaryAxisEnd(IParameterRotaryAxisRO a_param)
        {
            // Angle style is written at the end callback, after the child value, so it appears
            // last inside the rotary axis parameter block. It is written only when it is not Auto.
            if (eAngleStyles.Winding != a_param.AngleStyle)
                AppendEnumProperty("angle style", typeof(eAngleStyles), a_param.AngleStyle);
            VisitParameterEnd(a_param);
        }

        /// <summary>
        /// visiting the Parameter drilling start
        /// </summary>
        /// <param name="a_param">visiting the Parameter drilling object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
        {
            // Unlike the other parameter kinds, a drilling parameter is always written, because
            // IsNeedOutputParameter returns true for drilling. The return value is ignored for
            // that reason. Sign and origin then follow directly after the parameter's opening
            // brace.
            VisitParameterStart(a_param);
            AppendEnumProperty("sign", typeof(eSignFactor), a_param.Sign);
            AppendEnumProperty("origin", typeof(eOrigin), a_param.Origin);

            return true;
        }

        /// <summary>
        /// visiting the Parameter axis end
        /// </summary>
        /// <param name="a_param">visiting the Parameter axis object</param>
        public override void VisitParameterAxisEnd(IParameterAxisRO a_param)
        {
            VisitParameterEnd(a_param);
        }

        /// <summary>
        /// visiting the Parameter drilling end
        /// </summary>
        /// <param name="a_param">visiting the Parameter drilling object</param>
        public override void VisitParameterDrillingEnd(IParameterDrillingRO a_param)
        {
            VisitParameterEnd(a_param);
        }

        /// <summary>
        /// visiting the Parameter generic end
        /// </summary>
        /// <param name="a_param">visiting the Parameter generic object</param>
        public override void VisitParameterGenericEnd(IParameterGenericRO a_param)
        {
            VisitParameterEnd(a_param);
        }

        /// <summary>
        /// visiting the Parameter user end
        /// </summary>
        /// <param name="a_param">visiting the Parameter user object</param>
        public override void VisitParameterUserEnd(IParameterUserRO a_param)
        {
            VisitParameterEnd(a_param);
        }

        /// <summary>
        /// Decides whether a parameter needs any output at all. User, read-only, axis and drilling
        /// parameters are always written. Any other parameter is written only if it differs from
        /// its defaults in at least one respect: it has an initialised value, a non-default format,
        /// an initialisation context, a group state to write, or a prefix or postfix. Every check
        /// needed to reach the final false must fail.
        /// </summary>
        protected bool IsNeedOutputParameter(IParameterRO a_param) 
        {
            if(a_param.IsUser)
                return true;
            if (a_param.IsReadOnly)
                return true;
            // Drilling is not exposed on the read-only interface, so the parameter is cast to
            // domParameterBase. The cast assumes every parameter passed in derives from that
            // class.
            if (a_param.IsAxis || (a_param as domParameterBase).IsDrilling)
                return true;
            if(a_param.ParameterValue.IsInitialised)
                return true;
            // The format is cast to domFormat to read IsDefault. This same test decides whether
            // the "format" line is written in VisitParameterStart, so the two checks must stay in
            // step.
            if ((a_param.Format as domFormat).IsDefault == false)
                return true;
            if (string.IsNullOrEmpty(a_param.InitialisationContext) == false)
                return true;
            // A group parameter counts as changed only if at least one of its states is
            // unprotected or holds a value. Otherwise a group with only protected, empty states
            // would be written for nothing.
            if (a_param.ValueType == eValueType.Group)
            {
                var value = a_param.ParameterValue as domParameterValueGroup;
                if (NeedOutputGroupStates(value))
                    return true;
            }
            if(string.IsNullOrEmpty(a_param.Postfix) == false || string.IsNullOrEmpty(a_param.Prefix) == false)
                return true;

            return false;
        }

        /// <summary>
        /// Returns true at the first state that is unprotected or has a non-empty value. It returns
        /// false for an empty state collection, so a group with no states writes no States block.
        /// </summary>
        private bool NeedOutputGroupStates(domParameterValueGroup a_value)
        {
            foreach (var state in a_value.States.Values)
            {
                if (state.IsProtected == false)
                    return true;
                if (string.IsNullOrEmpty(state.Value) == false)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// visiting the Parameter start
        /// </summary>
        /// <param name="a_param">visiting the Parameter object</param>
        /// <returns>whether to visit the child objects</returns>
        protected bool VisitParameterStart(IParameterRO a_param)
        {
            // Returning false here stops the visitor from descending into the value and skips the
            // matching end callback's output. Because no opening brace was written, the indent
            // stays balanced.
            if (IsNeedOutputParameter(a_param) == false)
                return false;

            AppendLine("Parameter \"" + a_param.Name + "\"{");
            ++Indent;

            #region common properties
            // Only a read-only parameter writes "allow change", and it always writes false. A
            // missing line therefore means the value may be changed.
            if (a_param.IsReadOnly)
                AppendBoolProperty("allow change", !a_param.IsReadOnly);
            if ((a_param.Format as domFormat).IsDefault == false)
                AppendTextProperty("format", a_param.Format.Name);
            if (!string.IsNullOrEmpty(a_param.InitialisationContext))
                AppendMultiLineText("initialisation context", a_param.InitialisationContext);
            #endregion
            #region user properties
            if (a_param.IsUser)
            {
                AppendEnumProperty("value type", typeof(eValueType), a_param.ValueType);

                if (eNcbUnits.Undefined != a_param.Units)
                    AppendEnumProperty("units", typeof(eNcbUnits), a_param.Units);

                if (!string.IsNullOrEmpty(a_param.Description))
                    AppendMultiLineText("notes", a_param.Description);
            }
            #endregion
            #region common properties
            if (!string.IsNullOrEmpty(a_param.Prefix))
                AppendLine("prefix = \"" + AddSlashes(a_param.Prefix) + "\"");
            if (!string.IsNullOrEmpty(a_param.Postfix))
                AppendLine("postfix = \"" + AddSlashes(a_param.Postfix) + "\"");
            // Incremental mode is written only when it is Yes. Any other value is left to the
            // reader's default.
            if (a_param.Incremental == eIncrementality.Yes)
                AppendEnumProperty("incremental mode", typeof(eIncrementality), a_param.Incremental);
            #endregion

            return true;
        }
        /// <summary>
        /// visiting parameter value
        /// </summary>
        /// <param name="a_value">visiting parameter value</param>
        protected void VisitParameterValue(IParameterValueRO a_value)
        {
            // This is shared by the real, integer, string and group value visitors. It writes the
            // initialisation type, then the order unless it is -1, and then the notes and
            // first-output flag only for OnInitialisation values.
            AppendEnumProperty("initialisation type", typeof(eInitialisationType), a_value.InitialisationType);
            if (-1 != a_value.InitialisationOrder)
                AppendIntProperty("initialisation order", a_value.InitialisationOrder);
            if (eInitialisationType.Initialisation == a_value.InitialisationType)
            {
                AppendMultiLineText("initialisation notes", a_value.InitialisationNotes);
                AppendBoolProperty("is first output on initialisation", a_value.FirstOutput);
            }
        }

        /// <summary>
        /// visiting real parameter value
        /// </summary>
        /// <param name="a_value">visiting real parameter value</param>
        public override void VisitParameterValueReal(IParameterValueRO a_value)
        {
            // A value whose initialisation type is None produces no lines at all, not even the
            // type. The reader is therefore expected to treat a missing type as None.
            if (eInitialisationType.None == a_value.InitialisationType)
                return;
            VisitParameterValue(a_value);
            AppendDoubleProperty("initial value", Convert.ToDouble(a_value.InitialValue));
        }

        /// <summary>
        /// visiting duration parameter value
        /// </summary>
        /// <param name="a_value">visiting duration parameter value</param>
        public override void VisitParameterValueDuration(IParameterValueRO a_value)
        {
            // A duration is written exactly like a real value: a double "initial value" under the
            // same None guard.
            VisitParameterValueReal(a_value);
        }

        /// <summary>
        /// visiting integer parameter value
        /// </summary>
        /// <param name="a_value">visiting integer parameter value</param>
        public override void VisitParameterValueInteger(IParameterValueRO a_value)
        {
            if (eInitialisationType.None == a_value.InitialisationType)
                return;
            VisitParameterValue(a_value);
            // Convert.ToInt32 rounds a fractional value to the nearest integer, with ties going to
            // the even one. It throws if the value falls outside the Int32 range.
            AppendIntProperty("initial value", Convert.ToInt32(a_value.InitialValue));
        }

        /// <summary>
        /// visiting string parameter value
        /// </summary>
        /// <param name="a_value">visiting string parameter value</param>
        public override void VisitParameterValueString(IParameterValueRO a_value)
        {
            if (eInitialisationType.None == a_value.InitialisationType)
                return;
            VisitParameterValue(a_value);
            AppendTextProperty("initial value", a_value.InitialValue.ToString());
        }

        /// <summary>
        /// visiting group parameter value
        /// </summary>
        /// <param name="a_value">visiting group parameter value</param>
        /// <returns>whether to visit the child elements</returns>
        public override bool VisitParameterValueGroupStart(IParameterValueGroupRO a_value)
        {
            // The group's initial value is written only when the group is initialised. The States
            // block is decided separately, so an initialised group with no states to write still
            // gets its value lines.
            if (a_value.IsInitialised)
            {
                VisitParameterValue(a_value);
                AppendTextProperty("initial value", a_value.InitialValue.ToString());
            }

            // Returning false skips the state children and VisitParameterValueGroupEnd. That is
            // why "States{" and the indent increase come only after this check.
            if (!NeedOutputGroupStates(a_value as domParameterValueGroup))
                return false;

            AppendLine("States{");
            ++Indent;

            return true;
        }
        /// <summary>
        /// visiting group parameter value
        /// </summary>
        /// <param name="a_value">visiting group parameter value</param>
        public override void VisitParameterValueGroupEnd(IParameterValueGroupRO a_value)
        {
            --Indent;
            AppendLine("}//States");
        }

        /// <summary>
        /// visiting protected group state
        /// </summary>
        /// <param name="a_state">visiting group state</param>
        public override void VisitGroupStateProtected(IGroupStateRO a_state)
        {
            // Protected and unprotected states are written in the same "id" = "value" form. Only
            // the value is escaped with AddSlashes; the id is written as it stands.
            AppendLine("\"{0}\" = \"{1}\"", a_state.Id, AddSlashes(a_state.Value));
        }

        /// <summary>
        /// visiting group state
        /// </summary>
        /// <param name="a_state">visiting group state</param>
        public override void VisitGroupState(IGroupStateRO a_state)
        {
            VisitGroupStateProtected(a_state);
        }

        /// <summary>
        /// visiting Parameter end
        /// </summary>
        /// <param name="a_param">visiting the Parameter object</param>
        protected void VisitParameterEnd(IParameterRO a_param)
        {
            --Indent;
            AppendLine("}//Parameter");
        }

        #endregion

        #region commands
        /// <summary>
        /// visiting the Command list start 
        /// </summary>
        /// <param name="a_list">visiting Command list object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitCommandListStart(IOptfileElementMapListRO a_list)
        {
            AppendSectionStart(eOptfileSections.Commands);
            return true;
        }

        /// <summary>
        /// visiting the Command list end
        /// </summary>
        /// <param name="a_list">visiting Command list object</param>
        public override void VisitCommandListEnd(IOptfileElementMapListRO a_list)
        {
            AppendSectionEnd(eOptfileSections.Commands);
        }

        /// <summary>
        /// visiting the Command base parameters
        /// </summary>
        /// <param name="a_cmd">visiting the Command object</param>
        private bool VisitCommandBaseStart(ICommandRO a_cmd)
        {
            // A command is skipped only when all of these hold: it has no advanced text, it is
            // Inactive, it is not a drilling command, it has no blocks, and it is not a user
            // command. Drilling and user commands are therefore always written, even when empty.
            if(string.IsNullOrEmpty(a_cmd.Advanced) && 
                eCommandState.Inactive == a_cmd.State && 
                eCommandCategory.Drilling != a_cmd.Category && 
                a_cmd.Blocks.IsEmpty && 
                false == a_cmd.IsUser)
                return false;

            AppendLine("Command \"" + a_cmd.Name + "\" {");
            ++Indent;

            AppendTextProperty("advanced", a_cmd.Advanced);
            // The default state differs by category. Drilling commands omit the state when it is
            // Disallowed, and all other commands omit it when it is Inactive. A reader must use
            // the same category-dependent default.
            if (eCommandCategory.Drilling == a_cmd.Category)
            {
                if (a_cmd.State != eCommandState.Disallowed)
                    AppendEnumProperty("state", typeof(eCommandState), a_cmd.State);
            }
            else
            {
                if (a_cmd.State != eCommandState.Inactive)
                    AppendEnumProperty("state", typeof(eCommandState), a_cmd.State);
            }
            // The disallowed message is written whenever the state is Disallowed. For a drilling
            // command this is the only sign of that state, since the state line itself is omitted.
            if (a_cmd.State == eCommandState.Disallowed)
                AppendMultiLineText("disallowed message", a_cmd.DisallowedMessage);
            // With blocks present, both the Command and Blocks braces stay open, and
            // VisitCommandBaseEnd closes them. Without blocks, the command is closed here and
            // false is returned so that the end callback does not close it again.
            if(!a_cmd.Blocks.IsEmpty)
            {
                AppendLine("Blocks {");
                ++Indent;
                return true;
            }
            --Indent;
            AppendLine("}//Command");
            return false;
        }
        /// <summary>
        /// Closes two levels, Blocks and then Command, to match the two braces opened in
        /// VisitCommandBaseStart when blocks exist.
        /// </summary>
        protected void VisitCommandBaseEnd(ICommandRO a_cmd)
        {
            --Indent;
            AppendLine("}//Blocks");
            --Indent;
            AppendLine("}//Command");
        }
        /// <summary>
        /// visiting the CommandGeneric
        /// </summary>
        /// <param name="a_cmd">visiting the CommandGeneric object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
        {
            return VisitCommandBaseStart(a_cmd);
        }

        /// <summary>
        /// visiting the CommandGeneric
        /// </summary>
        /// <param name="a_cmd">visiting the CommandGeneric object</param>
        public override void VisitCommandGenericEnd(ICommandGenericRO a_cmd)
        {
            VisitCommandBaseEnd(a_cmd);
        }

        /// <summary>
        /// visiting the CommandUser
        /// </summary>
        /// <param name="a_cmd">visiting the CommandUser object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
        {
            return VisitCommandBaseStart(a_cmd);
        }

        /// <summary>
        /// visiting the CommandUser
        /// </summary>
        /// <param name="a_cmd">visiting the CommandUser object</param>
        public override void VisitCommandUserEnd(ICommandUserRO a_cmd)
        {
            VisitCommandBaseEnd(a_cmd);
        }
        #endregion 

        #region script
        public override bool VisitScriptStart(IScriptRO a_script)
        {
            // A script that is empty or only whitespace writes nothing. The method always returns
            // false because the whole script is written here, with no child visits.
            if(string.IsNullOrWhiteSpace(a_script.UiText))
                return false;
            
            AppendDefineStart(eOptfileSections.Script);
            AppendEnumProperty("language", typeof(eLanguage), a_script.Language);
            AppendScriptText(a_script.UiText);
            AppendDefineEnd(eOptfileSections.Script);
            
            return false;
        }
        #endregion

        #region settings
        /// <summary>
        /// visiting general settings
        /// </summary>
        /// <param name="a_obj">visiting general settings object</param>
        public override void VisitGeneral(IGeneralRO a_obj)
        {
            // One call writes five consecutive Settings subsections from the general object:
            // program general, feedrates, join-up, format general, and blocks, followed by NC
            // comments. Each start must be matched by its end for the same pair of sections.
            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsProgramGeneral);
            // The general settings node is cast to domGeneral to reach its parent's multiaxis
            // settings. The tolerance is written only when a specific tolerance is in use.
            if((a_obj as domGeneral).Parent.Multiaxis.UseSpecificTolerance)
                AppendDoubleProperty("nc program tolerance", (a_obj as domGeneral).Parent.Multiaxis.Tolerance);
            AppendTextProperty("output file extension", a_obj.OutputFileExtension);
            AppendTextProperty("output name template", a_obj.OutputNameTemplate);
            AppendBoolProperty("allow repeated tool change", a_obj.AllowRepeatedToolChange);
            AppendEnumProperty("access to xml data", typeof(eAccessToXml), a_obj.AccessToXml);
            AppendEnumProperty("split criterion", typeof(eSplitCriterion), a_obj.SplitCriterion);
            AppendEnumProperty("split mode", typeof(eSplitMode), a_obj.SplitMode);
            AppendDoubleProperty("split criterion threshold", a_obj.SplitCriterionThreshold);
            // The EOF string, exponent string and zero strings use the forced variant. The
            // difference from AppendTextProperty is defined in the base class; here it is applied
            // to strings whose exact content matters, such as "exponent string".
            AppendTextPropertyForced("eof string", a_obj.EOFString);
            AppendEnumProperty("option file units linear", typeof(eOptfileUnitsLinear), a_obj.OptfileUnitsLinear);
            AppendEnumProperty("option file units angular", typeof(eOptfileUnitsAngular), a_obj.OptfileUnitsAngular);
            AppendEnumProperty("output units linear", typeof(eUnitsLinear), a_obj.UnitsLinear);
            AppendEnumProperty("output units angular", typeof(eUnitsAngular), a_obj.UnitsAngular);
            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsProgramGeneral);

            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsProgramFeedrates);
            AppendDoubleProperty("max inverse time", a_obj.FeedrateMaxInverseTime);
            AppendBoolProperty("use adv inverse time", a_obj.FeedrateUseAdvInverseTime);
            AppendBoolProperty("use feed mode from cldata", a_obj.UseFeedModeFromCLDATA);
            AppendDoubleProperty("restrictive coeff", a_obj.FeedrateRestrictiveCoeff);
            AppendDoubleProperty("min block cycle time", a_obj.FeedrateMinBlockCycleTime);
            AppendDoubleProperty("feed rate min", a_obj.FeedrateMin);
            AppendDoubleProperty("feed rate max rapid", a_obj.FeedrateMaxRapid);
            AppendDoubleProperty("feed rate max cutting", a_obj.FeedrateMaxCutting);
            AppendDoubleProperty("spindle speed max", a_obj.SpindleSpeedMax);
            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsProgramFeedrates);

            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsProgramJoinUp);
            AppendBoolProperty("before tool change", a_obj.JoinUpBeforeToolChange);
            AppendBoolProperty("after tool change", a_obj.JoinUpAfterToolChange);
            AppendBoolProperty("no tool change", a_obj.JoinUpNoToolChange);
            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsProgramJoinUp);


            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsFormatGeneral);
            AppendTextProperty("time format", a_obj.TimeFormat);
            AppendTextProperty("date format", a_obj.DateFormat);
            AppendTextProperty("duration format", a_obj.DurationFormat);
            AppendTextProperty("decimal separator", a_obj.DecimalSeparator);
            AppendTextPropertyForced("exponent string", a_obj.ExponentLetter);
            AppendEnumProperty("text case", typeof(eTextCase), a_obj.TextCase);
            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsFormatGeneral);

            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsFormatBlocks);
    
            AppendBoolProperty("block number output", a_obj.BlockNumberOutput);
            AppendBoolProperty("block number for tables", a_obj.BlockNumberOutputForTables);
            AppendBoolProperty("block number for nested texts", a_obj.BlockNumberOutputForNestedTexts);
            AppendDoubleProperty("block number min", a_obj.BlockNumberMin);
            AppendDoubleProperty("block number max", a_obj.BlockNumberMax);
            AppendDoubleProperty("block increment", a_obj.BlockNumberIncrement);
            AppendDoubleProperty("output block number each", a_obj.OutputBlockNumberEach);
            AppendTextProperty("block end string", a_obj.BlockEnd);
            AppendTextProperty("block item separator", a_obj.BlockItemSeparator);
            AppendBoolProperty("trim leading spaces", a_obj.TrimLeadingSpaces);

            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsFormatBlocks);

            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsFormatNCComments);

            AppendBoolProperty("comments enabled", a_obj.CommentsEnabled);
            AppendTextProperty("comments start", a_obj.CommentsStart);
            AppendTextProperty("comments end", a_obj.CommentsEnd);
            AppendBoolProperty("enable multiline comments", a_obj.CommentsEnableMultiLine);
            AppendEnumProperty("comment text case", typeof(eTextCase), a_obj.CommentsCase);

            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsFormatNCComments);         
        }
        /// <summary>
        /// visiting the list of RunTimeEvents
        /// </summary>
        /// <param name="a_list">visiting the list</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitRunTimeEventListStart(IOptfileElementMapListRO a_list)
        {
            // This opens the Settings define and then the error-response subsection inside it.
            // VisitRunTimeEventListEnd closes only the subsection, so Settings is left open for
            // the sections that follow.
            AppendDefineStart(eOptfileSections.Settings);
            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsProgramErrorResponse);
            return true;
        }

        /// <summary>
        /// visiting the RunTimeEvent
        /// </summary>
        /// <param name="a_item">visiting the RunTimeEvent object</param>
        public override void VisitRunTimeEvent(IRunTimeEventRO a_item)
        {
            // The run-time event is cast to domRunTimeEvent so that its Id can be used as the
            // property name. The output is one "id = level" line per event.
            var rte = a_item as domRunTimeEvent;
            AppendIntProperty(rte.Id, rte.Level);
        }
        /// <summary>
        /// visiting the list of RunTimeEvents
        /// </summary>
        /// <param name="a_list">visiting the list</param>
        public override void VisitRunTimeEventListEnd(IOptfileElementMapListRO a_list)
        {
            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsProgramErrorResponse);
        }

        /// <summary>
        /// visiting the Info start
        /// </summary>
        /// <param name="a_info">visiting the Info object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitInfoStart(IInfoRO a_info)
        {
            // Info is opened with the SettingsInfoGeneral section alone but closed with the
            // Settings and SettingsInfoGeneral pair. The start and end calls here take different
            // arguments, unlike the other subsections.
            AppendDefineStart(eOptfileSections.SettingsInfoGeneral);
            AppendTextProperty("customer name", a_info.CustomerName);
            AppendTextProperty("controller manufacturer", a_info.ControllerManufacturer);
            AppendTextProperty("controller series", a_info.ControllerSeries);
            AppendTextProperty("machine tool manufacturer", a_info.MachineToolManufacturer);
            AppendTextProperty("machine tool model", a_info.MachineToolModel);
            AppendTextProperty("created by", a_info.CreatedBy);
            AppendMultiLineText("special notes", a_info.SpecialNotes);
            AppendMultiLineText("common notes", a_info.CommonNotes); 
            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsInfoGeneral);

            // Returns false because every info field is written here.
            return false;
        }

        /// <summary>
        /// visiting the Arcs and Splines
        /// </summary>
        /// <param name="a_obj">visiting the Arcs and Splines object</param>
        public override void VisitArcsSplines(IArcsSplinesRO a_obj)
        {
            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsProgramArcsSplines);
            AppendDoubleProperty("minimum radius", a_obj.MinRadius);
            AppendDoubleProperty("maximum radius", a_obj.MaxRadius);
            AppendDoubleProperty("minimum arc height", a_obj.MinHeight);
            AppendEnumProperty("arc angles style", typeof(eAngleStyles), a_obj.ArcAngleStyle);
            AppendBoolProperty("quadrant split", a_obj.QuadrantSplit);
            AppendBoolProperty("internal linearisation", a_obj.InternalLinearisation);
            AppendDoubleProperty("arc planar tolerance", a_obj.ArcPlanarTolerance);
            AppendBoolProperty("support arbitrary plane arcs", a_obj.ArbitraryPlaneArcsSupported);
            AppendBoolProperty("support full cycle", a_obj.FullCircleSupport);
            AppendBoolProperty("support helical arcs", a_obj.HelicalSupport);
            AppendEnumProperty("spline output mode", typeof(eSplineMode), a_obj.SplineMode);

            AppendLine("3AxisArcSupport {");
            ++Indent;
            AppendBoolProperty("arc enabled xy", a_obj.Enabled3AxisXY);
            AppendBoolProperty("arc enabled xz", a_obj.Enabled3AxisXZ);
            AppendBoolProperty("arc enabled yz", a_obj.Enabled3AxisYZ);
            --Indent;
            AppendLine("} //3AxisArcSupport");

            AppendLine("3plus2WorkplaneOnArcSupport {");
            ++Indent;
            AppendBoolProperty("arc enabled xy", a_obj.Enabled3plus2WpXY);
            AppendBoolProperty("arc enabled xz", a_obj.Enabled3plus2WpXZ);
            AppendBoolProperty("arc enabled yz", a_obj.Enabled3plus2WpYZ);
            --Indent;
            AppendLine("} //3plus2WorkplaneOnArcSupport");

            AppendLine("MultiaxisArcSupport {");
            ++Indent;
            AppendBoolProperty("arc enabled xy", a_obj.Enabled3plus2MxsXY);
            AppendBoolProperty("arc enabled xz", a_obj.Enabled3plus2MxsXZ);
            AppendBoolProperty("arc enabled yz", a_obj.Enabled3plus2MxsYZ);
            --Indent;
            AppendLine("}//MultiaxisArcSupport");

            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsProgramArcsSplines);
        }
        /// <summary>
        /// visiting the list of Characters Substitution
        /// </summary>
        /// <param name="a_list">visiting the list object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitCharacterSubstitutionListStart(ICharacterSubstitutionListRO a_list)
        {
            // The substitution section is skipped only when the list is empty and
            // international-character removal is off. If either holds, the section is written,
            // with the flag first.
            if ((a_list as domCharacterSubstitutionList).Count == 0 && !a_list.RemoveInternationalCharacters)
                return false;
            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsFormatSubstitutions);
            AppendBoolProperty("remove international characters", a_list.RemoveInternationalCharacters);
            return true;
        }
        /// <summary>
        /// visiting the Characters Substitution
        /// </summary>
        /// <param name="a_item">visiting the Characters Substitution object</param>
        public override void VisitCharacterSubstitution(ICharacterSubstitutionRO a_item)
        {
            // Both sides of a substitution are escaped and joined by " - ". Settings properties,
            // by contrast, use " = ".
            AppendLine("\"{0}\" - \"{1}\"", AddSlashes(a_item.Id), AddSlashes(a_item.Value));
        }
        /// <summary>
        /// visiting the list of Characters Substitution
        /// </summary>
        /// <param name="a_list">visiting the list object</param>
        public override void VisitCharacterSubstitutionListEnd(ICharacterSubstitutionListRO a_list)
        {
            // This closes the substitutions subsection and then Settings itself. If the list start
            // returned false, neither end call runs here.
            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsFormatSubstitutions);
            AppendDefineEnd(eOptfileSections.Settings);
        }

        /// <summary>
        /// visiting the Multiaxis
        /// </summary>
        /// <param name="a_obj">visiting the Multiaxis object</param>
        public override void VisitMultiaxis(IMultiaxisRO a_obj)
        {
            var parent = (a_obj as domMultiaxis).Parent;
            // Multiaxis settings and the RetractReconfigure block are written only when the
            // kinematics model is not FiveAxesManipulator. The Settings define is closed in either
            // case.
            if (parent.Kinematics.MtdType != eMtdType.FiveAxesManipulator)
            {
                AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsProgramMultiaxis);
                AppendEnumProperty("linearise moves", typeof(eLinearisation), a_obj.Linearisation);
                AppendBoolProperty("linearise join-up moves", a_obj.LineariseJoinUpMoves);
                AppendBoolProperty("adjustment move for axial reset", a_obj.AdjustmentMoveForAxialReset);
                AppendEnumProperty("reset axes", typeof(eResetAxes), a_obj.ResetAxes);
                AppendBoolProperty("use constant surface speed", a_obj.UseConstantSurfaceSpeed);
                AppendBoolProperty("use rotary axes for positioning", a_obj.UseRotaryAxesForPositioning);
                AppendEnumProperty("workplane calculation method", typeof(eWorkplaneDefinition), a_obj.WorkplaneDefinition);
                AppendEnumProperty("workplane source", typeof(eWorkplaneSource), a_obj.WorkplaneSource);
                AppendBoolProperty("ignore toolpath workplane shift", a_obj.IgnoreToolpathWorkplaneShift);
                AppendEnumProperty("euler convention", typeof(eEulerConventions), a_obj.EulerConvention);
                AppendEnumProperty("euler angle styles", typeof(eAngleStyles), a_obj.EulerAngleStyle);

                var set = parent.RetractReconfigure;
                AppendLine("RetractReconfigure {");
                ++Indent;
                AppendEnumProperty("at angular limit", typeof(eAngularLimitAction), set.AngularLimitAction);
                if (set.MinRotation)
                    AppendBoolProperty("minimize rotations", set.MinRotation);
                // A rotations limit of 3 is left for the reader to supply, so only other values
                // are written.
                if (3 != set.RotationsLimit)
                    AppendIntProperty("rotations limit", set.RotationsLimit);
                AppendEnumProperty("reconfiguration mode", typeof(eReconfigureMode), set.ReconfigureMode);
                AppendDoubleProperty("withdrawal distance", set.WithdrawalDistance);
                AppendBoolProperty("withdrawal automatic", set.WithdrawalDistanceAutomatic);
                AppendDoubleProperty("percentage of plunge distance", set.PlungeDistance);
                AppendBoolProperty("use specific retract feedrate", set.UseSpecificRetractFeedrate);
                // A specific retract feedrate is written when it is in use, or when it holds a
                // non-zero value while unused. This keeps a stored value from being lost.
                if (set.UseSpecificRetractFeedrate || (double)0 != set.RetractFeedrateSpecific)
                    AppendDoubleProperty("retract feedrate specific", set.RetractFeedrateSpecific);
                AppendBoolProperty("use specific plunge feedrate", set.UseSpecificPlungeFeedrate);
                // The same rule applies to the plunge feedrate: it is written when enabled or
                // non-zero.
                if (set.UseSpecificPlungeFeedrate || (double)0 != set.PlungeFeedrateSpecific)
                    AppendDoubleProperty("plunge feedrate specific", set.PlungeFeedrateSpecific);

                --Indent;
                AppendLine("}//RetractReconfigure");
                AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsProgramMultiaxis);
            }
            AppendDefineEnd(eOptfileSections.Settings);
        }
        /// <summary>
        /// visiting the Canned Cycles
        /// </summary>
        /// <param name="a_obj">visiting the Canned Cycles object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitCannedCyclesStart(ICannedCyclesRO a_obj)
        {
            // Canned cycle options are closed inside this start method, and true is still
            // returned. The supported cycles child therefore opens its own separate subsection
            // afterwards.
            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsProgramDrilling);

            AppendBoolProperty("multiaxis drilling", a_obj.MultiaxisDrilling);
            AppendEnumProperty("vertical drilling", typeof(eAxisMode), a_obj.VerticalDrilling);
            AppendEnumProperty("polar drilling mode", typeof(eAxisMode), a_obj.PolarDrillingMode);
            AppendEnumProperty("setup position", typeof(eDrillingSetupPosition), a_obj.SetupPosition);

            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsProgramDrilling);
            return true;
        }
        /// <summary>
        /// visiting the Supported Cycles
        /// </summary>
        /// <param name="a_obj">visiting the Supported Cycles object</param>
        public override void VisitSupportedCycles(ISupportedCyclesCollectionRO a_obj)
        {
            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsProgramCycle);

            // Every eCycleType value is written, whether or not it is supported, under its
            // localised description as the key. A reader must map the localised name back to the
            // enum value.
            foreach (eCycleType cycl in System.Enum.GetValues(typeof(eCycleType)))
                AppendLine("\"{0}\" = {1}",
                        domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eCycleType), cycl),
                        ToString(a_obj[cycl]));

            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsProgramCycle);
        }
        /// <summary>
        /// visiting the ACC
        /// </summary>
        /// <param name="a_obj">visiting the ACC object</param>
        public override void VisitAcc(IAccRO a_obj)
        {
            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsProgramACC);

            AppendEnumProperty("machine attach point", typeof(eMachineAttachPoint), a_obj.MachineAttachPoint);
            AppendBoolProperty("mapo 3axis tool tip", a_obj.Mapo3AxisToolTip);
            AppendBoolProperty("smart axis mode detection", a_obj.SmartAxisModeDetection);

            AppendBoolProperty("enable acc", a_obj.Enabled);

            // The active profile's type decides whether the 3plus2 and 5axis presets are written.
            // For the enum's default value, only the 3axis preset is written.
            eAccProfileType pt = (a_obj as domAcc).ActiveProfile.Type;
            AppendEnumProperty("profile", typeof(eAccProfileType), pt);
            AppendEnumProperty("preset 3axis type", typeof(eAccPresetType), a_obj.Preset3axisType);
            if (default(eAccProfileType) != pt)
            {
                AppendEnumProperty("preset 3plus2 axis type", typeof(eAccPresetType), a_obj.Preset3plus2axisType);
                AppendEnumProperty("preset 5axis type", typeof(eAccPresetType), a_obj.Preset5axisType);
            }

            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsProgramACC);
        }

        /// <summary>
        /// visiting the Kinematics of the machine
        /// </summary>
        /// <param name="a_obj">visiting the Kinematics object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitKinematicsStart(IKinematicsRO a_obj)
        {
            AppendDefineStart(eOptfileSections.Settings, eOptfileSections.SettingsKinematics);

            AppendEnumProperty("kinematics model", typeof(eMtdType), a_obj.MtdType);
            return true;
        }
        /// <summary>
        /// visiting the Kinematics of the machine
        /// </summary>
        /// <param name="a_obj">visiting the Kinematics object</param>
        public override void VisitKinematicsEnd(IKinematicsRO a_obj)
        {
            AppendDefineEnd(eOptfileSections.Settings, eOptfileSections.SettingsKinematics);
        }

        /// <summary>
        /// A head chain with no axes writes nothing, and returning false skips its children and its
        /// end callback.
        /// </summary>
        public override bool VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj)
        {
            if (a_obj.Axes.Count == 0)
                return false;

            AppendLine("HeadChain {");
            ++Indent;
            AppendVector("direction", a_obj.AttachPoint.Direction);
            AppendVector("origin", a_obj.AttachPoint.Origin);
            AppendVector("orientation", a_obj.AttachPoint.Orientation);
            return true;
        }
        public override void VisitKinematicChainHeadEnd(IKinematicChainHeadRO a_obj)
        {
            --Indent;
            AppendLine("}// HeadChain");
        }

        protected void VisitAxisStart(domAxisBase a_obj)
        {
            AppendVector("direction", a_obj.Direction);
            // The written minimum is clamped to no less than OldDefaultMinValue, and the maximum
            // to no more than OldDefaultMaxValue. This keeps the limits inside the older default
            // range. For example, a minimum below that constant is written as the constant itself.
            AppendDoubleProperty("min value", Math.Max(a_obj.MinValue,domKinematics.OldDefaultMinValue));
            AppendDoubleProperty("init value", a_obj.InitValue);
            AppendDoubleProperty("max value", Math.Min(a_obj.MaxValue,domKinematics.OldDefaultMaxValue));
        }
        public override bool VisitAxisListStart(IKinematicsElementArrayListRO a_obj) 
        {
            return true;
        }
        public override void VisitAxisListEnd(IKinematicsElementArrayListRO a_obj) 
        { }
        /// <summary>
        /// A linear axis is fully written and closed here, and returns false, so it has no
        /// children.
        /// </summary>
        public override bool VisitAxisLinearStart(IAxisRO a_obj)
        {
            AppendLine("axis linear {");
            ++Indent;
            VisitAxisStart(a_obj as domAxisBase);
            --Indent;
            AppendLine("} //AxisLinear");
            return false;
        }
        public override bool VisitAxisRotaryStart(IAxisRotaryRO a_obj)
        {
            AppendLine("axis rotary {");
            ++Indent;
            // The rotary axis names its machine parameter through m_axisToParameter. That delegate
            // is set in VisitOptfileStart, so the option file must be visited first, or this call
            // fails on a null delegate.
            AppendLine("parameter = " + m_axisToParameter(a_obj as domAxisBase).Name);
            VisitAxisStart(a_obj as domAxisBase);
            AppendVector("origin", a_obj.Origin);
            --Indent;
            AppendLine("}// AxisRotary");
            return false;
        }
        /// <summary>
        /// A table chain with no axes is skipped entirely. When it is written, it records only the
        /// attach point origin, not the direction or orientation.
        /// </summary>
        public override bool VisitKinematicChainTableStart(IKinematicChainTableRO a_obj)
        {
            if (a_obj.Axes.Count == 0)
                return false;

            AppendLine("TableChain {");
            ++Indent;
            AppendVector("origin", a_obj.AttachPoint.Origin);

            return true;
        }
        public override void VisitKinematicChainTableEnd(IKinematicChainTableRO a_obj)
        {
            --Indent;
            AppendLine("}//TableChain");
        }
        #endregion

        #region texts
        /// <summary>
        /// visiting the text list start
        /// </summary>
        /// <param name="a_textList">visiting the text list object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitTextListStart(IOptfileElementMapListRO a_textList)
        {
            // Empty text, structure and table lists write no section header at all. Returning
            // false also skips the matching end callback.
            if (a_textList.Count == 0)
                return false;
            AppendSectionStart(eOptfileSections.Texts);
            return true;
        }

        /// <summary>
        /// visiting the text
        /// </summary>
        /// <param name="a_text">visiting the text object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitTextStart(ITextRO a_text)
        {
            AppendLine("Text \"" + a_text.Name + "\"{");
            ++Indent;
            AppendMultiLineText("value", a_text.Text);
            --Indent;
            AppendLine("}//Text");
            return false;
        }

        /// <summary>
        /// visiting the text list end
        /// </summary>
        /// <param name="a_textList">visiting the text list object</param>
        public override void VisitTextListEnd(IOptfileElementMapListRO a_textList)
        {
            AppendSectionEnd(eOptfileSections.Texts);
        }

        #endregion

        #region structures
        /// <summary>
        /// visiting the structure list start
        /// </summary>
        /// <param name="a_list">visiting the structure list object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitStructureListStart(IOptfileElementMapListRO a_list)
        {
            if (a_list.Count == 0)
                return false;
            AppendSectionStart(eOptfileSections.Structures);
            return true;
        }

        /// <summary>
        /// visiting the structure
        /// </summary>
        /// <param name="a_struct">visiting the structure object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitStructureStart(IStructureRO a_struct)
        {
            AppendLine("Structure \"" + a_struct.Name + "\"{");
            ++Indent;
            AppendTextProperty("description", a_struct.Description);
            AppendLine("Blocks {");
            ++Indent;
            // Resets the first-block flag so that block items in each structure start fresh. The
            // flag is read by the block list base class.
            m_bIsFirstBlockItem = true;
            return true;
        }

        /// <summary>
        /// visiting the structure end
        /// </summary>
        /// <param name="a_struct">visiting the structure object</param>
        public override void VisitStructureEnd(IStructureRO a_struct)
        {
            // Closes Blocks and then Structure, matching the two braces opened in
            // VisitStructureStart.
            --Indent;
            AppendLine("}//Blocks");
            --Indent;
            AppendLine("}//Structure");
        }

        /// <summary>
        /// visiting the structure list end
        /// </summary>
        /// <param name="a_list">visiting the structure list object</param>
        public override void VisitStructureListEnd(IOptfileElementMapListRO a_list)
        {
            AppendSectionEnd(eOptfileSections.Structures);
        }

        #endregion
        #region tables
        /// <summary>
        /// visiting the table list start
        /// </summary>
        /// <param name="a_tableList">visiting the table list object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitTableListStart(IOptfileElementMapListRO a_tableList)
        {
            if (a_tableList.Count == 0)
                return false;
            AppendSectionStart(eOptfileSections.Tables);
            return true;
        }

        /// <summary>
        /// visiting the table
        /// </summary>
        /// <param name="a_table">visiting the table object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitTableStart(ITableRO a_table)
        {
            AppendLine("Table \"" + a_table.Name + "\"{");
            ++Indent;
            AppendEnumProperty("type", typeof(eTableType), a_table.Type);
            AppendTextProperty("horizontal separator", a_table.HorizontalSeparator);
            AppendTextProperty("vertical separator", a_table.VerticalSeparator);
            AppendBoolProperty("output heading", a_table.OutputHeading);
            AppendTextProperty("heading", a_table.Heading);
            AppendMultiLineText("description", a_table.Description);
            AppendTextProperty("total text", a_table.TotalString);
            // A comment start of exactly "\0" means the table has no comment start of its own, so
            // only the "use default comment start" flag is written. Any other value, including an
            // empty string, is written as text.
            if("\0" == a_table.CommentStart)
                AppendBoolProperty("use default comment start", true);
            else
                AppendTextProperty("comment start", a_table.CommentStart);
            // The same "\0" rule applies to the comment end. Here the default flag and the
            // explicit text are alternatives, so exactly one of the two lines is written.
            if("\0" == a_table.CommentEnd)
                AppendBoolProperty("use default comment end", true);
            else
                AppendTextProperty("comment end", a_table.CommentEnd);
            // The Columns brace stays open across all the column visits and is closed first in
            // VisitTableEnd.
            AppendLine("Columns {");
            ++Indent;
            return true;
        }
        /// <summary>
        /// visiting the column list
        /// </summary>
        /// <param name="a_list">visiting the column list object</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitColumnListStart(IOptfileElementArrayListRO a_list)
        {
            return true;
        }
        /// <summary>
        /// visiting the column
        /// </summary>
        /// <param name="a_item">visiting the column objects</param>
        /// <returns>whether to visit the child objects</returns>
        public override bool VisitColumnStart(IColumnRO a_item)
        {
            AppendLine("Column {");
            ++Indent;
            AppendEnumProperty("alignment", typeof(eHorisontalAlignment), a_item.Alignment);
            AppendTextProperty("caption", a_item.Caption);
            AppendTextProperty("prefix", a_item.Prefix);
            AppendTextProperty("postfix", a_item.Postfix);
            AppendBoolProperty("output total", a_item.OutputTotal);
            // The value line itself comes from one of the value holder callbacks below, chosen by
            // this type.
            AppendEnumProperty("value type", typeof(eParameterValueHolderType), a_item.ValueHolder.Type);
            return true;
        }
        public override void VisitColumnValueHolderParameter(IParameterValueHolderRO a_holder)
        {
            AppendTextProperty("value", a_holder.Reference.Name);
        }
        public override void VisitColumnValueHolderExpression(IParameterValueHolderRO a_holder)
        {
            // The expression holder is cast to domColumnValueHolderExpression so that its UiValue
            // is written.
            AppendTextProperty("value", (a_holder as domColumnValueHolderExpression).UiValue.ToString());
        }
        public override void VisitColumnValueHolderFunction(IParameterValueHolderRO a_holder)
        {
            AppendTextProperty("value", a_holder.Value.ToString());
        }
        /// <summary>
        /// visiting the column end
        /// </summary>
        /// <param name="a_item">visiting the column object</param>
        public override void VisitColumnEnd(IColumnRO a_item)
        {
            --Indent;
            AppendLine("}//Column");
        }
        /// <summary>
        /// visiting the table end
        /// </summary>
        /// <param name="a_table">visiting the table object</param>
        public override void VisitTableEnd(ITableRO a_table)
        {
            // Closes Columns and then Table, in the reverse of the order they were opened.
            --Indent;
            AppendLine("} //Columns");
            --Indent;
            AppendLine("} // Table");
        }

        /// <summary>
        /// visiting the section list end
        /// </summary>
        /// <param name="a_tableList">visiting the section list object</param>
        public override void VisitTableListEnd(IOptfileElementMapListRO a_tableList)
        {
            AppendSectionEnd(eOptfileSections.Tables);
        }
        #endregion

        #endregion
        #endregion
        #region IOptfileWriter		
        /// <summary>
        /// Write optfile object to Xml
        /// </summary>
        /// <param name="a_optFile">optfile object</param>
        /// <returns>Xml document</returns>
        public XmlDocument Write(domOptfile a_optFile)
        {
            Write(a_optFile, a_optFile.File != null ? a_optFile.File.FullName : null, CreateComposer(a_optFile));
            return null;
        }

        public void Write(domOptfile a_optFile, string a_fileName, IOptfileDataComposer a_composer)
        {
            // The visit builds the whole text in this object. The composer then receives that text
            // under an empty name.
            a_optFile.Accept(this);
            a_composer.SetText(string.Empty, Text);
        }
        /// <summary>
        /// contruct the composer to backup the optfile in the specified format settings
        /// </summary>
        /// <param name="a_optfile">optfile object to be writen</param>
        /// <returns>a composer object</returns>
        public IOptfileDataComposer CreateComposer(domOptfile a_optfile)
        {
            // Each call returns a new plain-text composer. The optfile argument does not affect
            // which composer is chosen.
            return new domOptfileDataComposerPlainText();
        }
        /// <summary>
        /// not supported
        /// </summary>
        public string OptfileId
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// enitely ignored
        /// </summary>
        public string StringVersion
        {
            get { return string.Empty; }
        }
        #endregion
    }
}
