/*
 * Searches an optfile model for a piece of text by walking its elements as a visitor and recording
 * every field whose string form matches. Find builds one regex from the search text and the
 * settings, clears the shared result list, and then hands itself to each source through whichever
 * acceptor interface that source implements. The visit callbacks then test element fields against
 * the regex and add entries. Start callbacks for commands, parameters, formats, structures,
 * tables, texts and axes set m_location, which is used as a prefix in the descriptions of the
 * items visited after them. The settings flags LookInNames, LookInAux and LookInOutput decide
 * which fields are tested, and script text is searched whatever the flags are.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Overrides of the visitor base whose bodies are empty or only return a value replace the base
	/// behaviour entirely, so those element kinds add nothing to the results.
	/// </summary>
	public class domTextFinder : domOptfileVisitor
	{
		/// <summary>
		/// One static instance holds all the search state, so two Find calls must not run at the
		/// same time or overlap, because they would share the regex, the location and the result
		/// list.
		/// </summary>
		private static domTextFinder m_instance = new domTextFinder();

		/// <summary>
		/// Find returns this same list object and clears it on the next call, so a caller that
		/// keeps an earlier result will see it emptied or refilled.
		/// </summary>
		private domFindResultList m_result = new domFindResultList();

		private string m_text;

		/// <summary>
		/// Holds a label such as "Command 'X'" for the element currently being visited. End
		/// callbacks reset it to empty so that later items do not inherit it.
		/// </summary>
		private string m_location = string.Empty;

		/// <summary>
		/// Stays null until the first Find call, so the visit methods can only run from inside
		/// Find, because they read the flags without a null check.
		/// </summary>
		private domFinderSettings m_settings;

		/// <summary>
		/// Rebuilt on every Find call from the search text and the case and whole-word flags. Every
		/// Match call and the script search use it.
		/// </summary>
		private Regex m_regex;

		public static domTextFinder Instance
		{
			get { return m_instance; }
		}

		public domFindResultList Find(string a_text, domFinderSettings a_settings, object a_source)
		{
			// Wraps the single source in a one-element array so that both overloads share one
			// traversal path.
			return Find(a_text, a_settings, new object[] { a_source });
		}

		public domFindResultList Find(string a_text, domFinderSettings a_settings, IEnumerable<object> a_sources)
		{
			m_text = a_text;
			m_settings = a_settings;

			// Clearing the list before the traversal means each call returns only its own hits, in
			// the order the visitor reaches the fields.
			m_result.Clear();

			// The regex has to exist before any Accept call, because every callback that matches
			// text reads m_regex.
			m_regex = CreateMatchRegEx(m_text, a_settings.MatchCase, a_settings.MatchWholeWord);

			// The interfaces are tested in order. A source that implements more than one is
			// visited only through the first one that matches, and a null source or one that
			// implements none of them is skipped without any error.
			foreach (var i in a_sources)
			{
				if (i is IAcceptor<IOptfileVisitor>)
				{
					(i as IAcceptor<IOptfileVisitor>).Accept(this);
				}
				else if (i is IAcceptor<IOptfileVisitorOfBlockList>)
				{
					(i as IAcceptor<IOptfileVisitorOfBlockList>).Accept(this);
				}
				else if (i is IAcceptor<IOptfileVisitorOfBlockItem>)
				{
					(i as IAcceptor<IOptfileVisitorOfBlockItem>).Accept(this);
				}
			}
			return m_result;
		}

		/// <summary>
		/// Builds a literal matcher. For example, "a.b" is escaped to "a\.b", so it does not match
		/// "axb". A whole-word search wraps the escaped text in \b anchors. Those anchors only act
		/// as word edges when the text starts and ends with word characters. For "-1", the anchor
		/// before it needs a word character directly in front of the "-". An empty search text
		/// gives a pattern that matches every string.
		/// </summary>
		public static Regex CreateMatchRegEx(string a_text, bool a_matchCase, bool a_matchWholeWord)
		{
			// CultureInvariant keeps case-insensitive comparison the same whatever the current
			// thread culture is.
			var opts = RegexOptions.CultureInvariant;
			if (!a_matchCase)
			{
				opts = opts | RegexOptions.IgnoreCase;
			}
			a_text = Regex.Escape(a_text);
			if (a_matchWholeWord)
			{
				a_text = "\\b" + a_text + "\\b";
			}
			return new Regex(a_text, opts);
		}

		/// <summary>
		/// Adds at most one entry per field, however many times the text occurs in it. Regex.Match
		/// throws ArgumentNullException for null input, which is why the zero string is checked for
		/// null before it is matched.
		/// </summary>
		private void Match(string a_text, object a_obj, string a_desc)
		{
			Match m = m_regex.Match(a_text);
			if (m.Success)
			{
				m_result.Add(new domFindTextInfo(a_obj, a_desc));
			}
		}

		/// <summary>
		/// Goes up two parent levels from the item. If that level is a domBlockList it goes up one
		/// more, and it returns the name of the element it reaches.
		/// </summary>
		private string GetBlockItemHostName(IBlockItemRO a_item)
		{
			object parent = (a_item as domBlockItemBase).Parent.Parent;
			if (parent is domBlockList)
			{
				parent = (parent as IChildRO).Parent;
			}
			return (parent as INamedRO).Name;
		}

		/// <summary>
		/// Matches the referenced command's name and then calls the base implementation, so any
		/// further visiting the base does for nested commands still runs.
		/// </summary>
		public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
		{
			if (m_settings.LookInNames)
			{
				Match(a_item.Reference.Name, a_item,
					      string.Format("{0} nested command '{1}', block item: {2}",
					      m_location, a_item.Reference.Name, (a_item as IBlockItem).Position2D));
			}
			base.VisitBlockNestedCommand(a_item);
		}

		public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
		{
			if (m_settings.LookInNames)
			{
				Match((a_item.Reference as INamedRO).Name, a_item,
					      string.Format("{0} parameter '{1}', block item: {2}",
					      m_location, (a_item.Reference as INamedRO).Name, (a_item as domBlockItemBase).Position2D));
			}
			return true;
		}

		/// <summary>
		/// Explicit, expression, function and parameter value holders are all searched by the same
		/// handler.
		/// </summary>
		public override void VisitParameterValueHolderExplicit(IParameterValueHolderRO a_holder)
		{
			VisitParameterValueHolder(a_holder);
		}

		public override void VisitParameterValueHolderExpression(IParameterValueHolderRO a_holder)
		{
			VisitParameterValueHolder(a_holder);
		}

		public override void VisitParameterValueHolderFunction(IParameterValueHolderRO a_holder)
		{
			VisitParameterValueHolder(a_holder);
		}

		public override void VisitParameterValueHolderParameter(IParameterValueHolderRO a_holder)
		{
			VisitParameterValueHolder(a_holder);
		}

		/// <summary>
		/// Gated by LookInNames rather than LookInOutput. The hit is attributed to the owning
		/// block-item parameter, not to the holder, so the holder's Parent is expected to be a
		/// domBlockItemParameter.
		/// </summary>
		protected virtual void VisitParameterValueHolder(IParameterValueHolderRO a_holder)
		{
			if (!m_settings.LookInNames)
				return;
			var param = a_holder.Parent as domBlockItemParameter;
			Match(a_holder.Value.ToString(), param, string.Format("{0} value '{1}' of parameter '{2}',  block item: {3}",
				m_location, a_holder.Value.ToString(), param.Reference.Name, param.Position2D));
		}

		public override void VisitBlockItemStructure(IBlockItemStructureRO a_item)
		{
			if (!m_settings.LookInNames)
				return;
			Match(a_item.Reference.Name, a_item, string.Format("{0}, structure '{1}',  block item: {2}",
				m_location, a_item.Reference.Name, (a_item as domBlockItemBase).Position2D));
		}

		/// <summary>
		/// The description labels the item's position as a column.
		/// </summary>
		public override void VisitBlockTable(IBlockTableRO a_item)
		{
			if (!m_settings.LookInNames)
				return;
			Match(a_item.Reference.Name, a_item, string.Format("{0} table '{1}', column {2}",
				m_location, a_item.Reference.Name, (a_item as IBlockItem).Position2D));
		}

		/// <summary>
		/// Text items are output text, so they are searched only when LookInOutput is set. The
		/// method still returns true when the flag is off.
		/// </summary>
		public override bool VisitBlockItemTextStart(IBlockItemTextRO a_item)
		{
			if (!m_settings.LookInOutput)
				return true;
			Match(a_item.Text, a_item, string.Format("{0} text item '{1}', block item: {2}",
				m_location, a_item.Text, (a_item as domBlockItemBase).Position2D));
			return true;
		}

		/// <summary>
		/// The marker's own ToString form is the text that is searched and also the text shown in
		/// the description. All four marker kinds below route here.
		/// </summary>
		private void VisitBlockItemConditionMarker(domBlockConditionMarkerBase a_item)
		{
			if (!m_settings.LookInNames)
				return;
			Match(a_item.ToString(), a_item, string.Format("{0} condition marker '{1}', block item: {2}",
				m_location, (object)a_item.ToString(), a_item.Position2D));
		}

		public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
		{
			VisitBlockItemConditionMarker(a_item as domBlockConditionMarkerBase);
		}

		public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
		{
			VisitBlockItemConditionMarker(a_item as domBlockConditionMarkerBase);
		}

		public override void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_item)
		{
			VisitBlockItemConditionMarker(a_item as domBlockConditionMarkerBase);
		}

		public override void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_item)
		{
			VisitBlockItemConditionMarker(a_item as domBlockConditionMarkerBase);
		}

		/// <summary>
		/// Prefix and postfix are matched separately, so a hit in both adds two entries for the
		/// same column.
		/// </summary>
		public override bool VisitColumnStart(IColumnRO a_item)
		{
			if (!m_settings.LookInOutput)
				return true;
			Match(a_item.Prefix, a_item, string.Format("{0} column '{1}' prefix {2} block item: {3}",
				m_location, a_item.Prefix, a_item.Name, (a_item as domBlockItemBase).Position2D));
			Match(a_item.Postfix, a_item, string.Format("{0} column '{1}' postfix {2} block item: {3}",
				m_location, a_item.Postfix, a_item.Name, (a_item as domBlockItemBase).Position2D));
			return true;
		}

		public override void VisitColumnValueHolderExpression(IParameterValueHolderRO a_holder)
		{
			VisitColumnValueHolder(a_holder);
		}

		public override void VisitColumnValueHolderParameter(IParameterValueHolderRO a_holder)
		{
			VisitColumnValueHolder(a_holder);
		}

		/// <summary>
		/// Used for column value holders. The holder's Parent is expected to be a domColumn, and
		/// the hit is reported against that column.
		/// </summary>
		protected virtual void VisitColumnValueHolder(IParameterValueHolderRO a_holder)
		{
			if (!m_settings.LookInNames)
				return;
			var column = a_holder.Parent as domColumn;
			Match(a_holder.Value.ToString(), column, string.Format("{0} column's value '{1}', block item: {2}",
				m_location, a_holder.Value.ToString(), column.Position2D));
		}

		public override void VisitBlockItemCommentStart(IBlockItemCommentStartRO a_commentStart)
		{
		}

		public override void VisitLink(ILinkRO a_link)
		{
		}

		public override bool VisitLinkListStart(IOptfileElementMapListRO a_links)
		{
			return true;
		}

		public override bool VisitBlockListStart(IOptfileElementArrayListRO a_list)
		{
			return true;
		}

		public override bool VisitBlockStart(IBlockRO a_list)
		{
			return true;
		}

		public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
		{
			return true;
		}

		public override bool VisitColumnListStart(IOptfileElementArrayListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// Sets m_location before matching, so the command's own descriptions and those of the
		/// block items visited after it carry the "Command 'name'" prefix. The disallowed message
		/// is searched only while the command's state is Disallowed. Both callers ignore the return
		/// value and return true themselves.
		/// </summary>
		protected virtual bool VisitCommandBaseStart(ICommandRO a_cmd)
		{
			m_location = string.Format("Command '{0}'", a_cmd.Name);
			if (m_settings.LookInNames)
			{
				Match(a_cmd.Name, a_cmd, string.Format("{0} name", m_location));
				Match(a_cmd.Advanced, a_cmd, string.Format("{0} advanced function: {1}", m_location, a_cmd.Advanced));
			}
			if (m_settings.LookInAux)
			{
				Match(a_cmd.Description, a_cmd, string.Format("{0} description: {1}", m_location, a_cmd.Description));
				if (a_cmd.State == eCommandState.Disallowed)
				{
					Match(a_cmd.DisallowedMessage, a_cmd, string.Format("{0} disallowed message: {1}", m_location, a_cmd.DisallowedMessage));
				}
			}
			return true;
		}

		/// <summary>
		/// Clearing the location here stops block items of later elements from being labelled with
		/// this command's name.
		/// </summary>
		public override void VisitCommandGenericEnd(ICommandGenericRO a_cmd)
		{
			m_location = string.Empty;
		}

		public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
		{
			this.VisitCommandBaseStart(a_cmd);
			return true;
		}

		public override bool VisitCommandListStart(IOptfileElementMapListRO a_list)
		{
			return true;
		}

		public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
		{
			this.VisitCommandBaseStart(a_cmd);
			return true;
		}

		/// <summary>
		/// Acceleration, arc and spline, canned cycle, general, multiaxis and retract settings are
		/// not searched.
		/// </summary>
		public override void VisitAcc(IAccRO a_obj)
		{
		}

		public override void VisitArcsSplines(IArcsSplinesRO a_obj)
		{
		}

		public override bool VisitCannedCyclesStart(ICannedCyclesRO a_obj)
		{
			return true;
		}

		public override void VisitCannedCyclesEnd(ICannedCyclesRO a_obj)
		{
		}

		public override void VisitGeneral(IGeneralRO a_obj)
		{
		}

		public override void VisitMultiaxis(IMultiaxisRO a_obj)
		{
		}

		public override void VisitRetractReconfigure(IRetractReconfigureRO a_obj)
		{
		}

		/// <summary>
		/// Individual formats have no End override here, so "Format 'name'" stays in m_location
		/// until the list ends. This is what lets VisitFormatUnitDependentPart reuse it.
		/// </summary>
		public override void VisitFormatListEnd(IOptfileElementMapListRO a_list)
		{
			m_location = string.Empty;
		}

		public override bool VisitFormatListStart(IOptfileElementMapListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// Width is compared through its string form. For example, a width of 8 becomes "8", so
		/// searching for "8" reports this format. It is checked under LookInNames, not
		/// LookInOutput.
		/// </summary>
		public override void VisitFormat(IFormatRO a_format)
		{
			m_location = string.Format("Format '{0}'", a_format.Name);
			if (m_settings.LookInNames)
			{
				Match(a_format.Name, a_format, string.Format("{0} name", m_location));
			}
			if (m_settings.LookInAux)
			{
				Match(a_format.Description, a_format, string.Format("{0} description: {1}", m_location, a_format.Description));
			}
			if (m_settings.LookInNames)
			{
				Match(a_format.Width.ToString(), a_format, string.Format("{0} width: {1}", m_location, a_format.Width.ToString()));
			}
		}

		/// <summary>
		/// Unit-dependent parts are reported against their parent format and use the location that
		/// VisitFormat set. Decimal places and scale factor are tested as strings, while the zero
		/// string is tested only when it is present and LookInOutput is set.
		/// </summary>
		public override void VisitFormatUnitDependentPart(IFormatUnitDependentPartRO a_obj)
		{
			var format = (a_obj as domFormatUnitDependentPart).Parent;
			if (m_settings.LookInNames)
			{
				Match(a_obj.DecimalPlaces.ToString(), format, string.Format("{0} decimal places: {1}", m_location, a_obj.DecimalPlaces.ToString()));
				Match(a_obj.ScaleFactor.ToString(), format, string.Format("{0} scale factor: {1}", m_location, a_obj.ScaleFactor.ToString()));
			}
			if (m_settings.LookInOutput && a_obj.ZeroString != null)
			{
				Match(a_obj.ZeroString, format, string.Format("{0} zero string: {1}", m_location, a_obj.ZeroString));
			}
		}

		public override void VisitInfoEnd(IInfoRO a_info)
		{
		}

		public override bool VisitInfoStart(IInfoRO a_info)
		{
			return true;
		}

		public override void VisitParameterDrillingEnd(IParameterDrillingRO a_param)
		{
			m_location = string.Empty;
		}

		/// <summary>
		/// Each parameter kind's Start callback goes to VisitParameterStart, and the matching End
		/// callback clears the location.
		/// </summary>
		public override bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
		{
			VisitParameterStart(a_param);
			return true;
		}

		public override void VisitParameterAxisEnd(IParameterAxisRO a_param)
		{
			m_location = string.Empty;
		}

		public override bool VisitParameterAxisStart(IParameterAxisRO a_param)
		{
			VisitParameterStart(a_param);
			return true;
		}

		public override void VisitParameterRotaryAxisEnd(IParameterRotaryAxisRO a_param)
		{
			m_location = string.Empty;
		}

		public override bool VisitParameterRotaryAxisStart(IParameterRotaryAxisRO a_param)
		{
			VisitParameterStart(a_param);
			return true;
		}

		public override void VisitParameterGenericEnd(IParameterGenericRO a_param)
		{
			m_location = string.Empty;
		}

		public override bool VisitParameterGenericStart(IParameterGenericRO a_param)
		{
			VisitParameterStart(a_param);
			return true;
		}

		/// <summary>
		/// The Id is a name-type field and the Value is an output field, so one state can add two
		/// entries. Protected states are searched in exactly the same way.
		/// </summary>
		public override void VisitGroupState(IGroupStateRO a_state)
		{
			if (m_settings.LookInNames)
			{
				Match(a_state.Id, a_state, string.Format("{0} state: {1}", m_location, a_state.Id));
			}
			if (m_settings.LookInOutput)
			{
				Match(a_state.Value, a_state, string.Format("{0} state {1} value: {2}", m_location, a_state.Id, a_state.Value));
			}
		}

		public override void VisitGroupStateProtected(IGroupStateRO a_state)
		{
			VisitGroupState(a_state);
		}

		public override bool VisitParameterListStart(IParameterListRO a_list)
		{
			return true;
		}

		public override void VisitParameterUserEnd(IParameterUserRO a_param)
		{
			m_location = string.Empty;
		}

		public override bool VisitParameterUserStart(IParameterUserRO a_param)
		{
			VisitParameterStart(a_param);
			return true;
		}

		/// <summary>
		/// Duration, integer, real, string and null values all go to VisitParameterValue.
		/// </summary>
		public override void VisitParameterValueDuration(IParameterValueRO a_valueHolder)
		{
			VisitParameterValue(a_valueHolder);
		}

		/// <summary>
		/// Returns true without matching anything itself.
		/// </summary>
		public override bool VisitParameterValueGroupStart(IParameterValueGroupRO a_valueHolder)
		{
			return true;
		}

		public override void VisitParameterValueInteger(IParameterValueRO a_valueHolder)
		{
			VisitParameterValue(a_valueHolder);
		}

		public override void VisitParameterValueReal(IParameterValueRO a_valueHolder)
		{
			VisitParameterValue(a_valueHolder);
		}

		public override void VisitParameterValueString(IParameterValueRO a_valueHolder)
		{
			VisitParameterValue(a_valueHolder);
		}

		public override void VisitParameterValueNull(IParameterValueRO a_valueHolder)
		{
			VisitParameterValue(a_valueHolder);
		}

		/// <summary>
		/// Reads the name through INamedRO, so parameters are expected to implement it. The name is
		/// stored in m_location before matching, so value callbacks that follow are labelled with
		/// this parameter.
		/// </summary>
		protected virtual bool VisitParameterStart(IParameterRO a_param)
		{
			m_location = string.Format("Parameter '{0}'", (a_param as INamedRO).Name);
			if (m_settings.LookInNames)
			{
				Match((a_param as INamedRO).Name, a_param, string.Format("{0} name", m_location));
			}
			if (m_settings.LookInAux)
			{
				Match(a_param.Description, a_param, string.Format("{0} description: {1}", m_location, a_param.Description));
			}
			if (m_settings.LookInOutput)
			{
				Match(a_param.Prefix, a_param, string.Format("{0} prefix: {1}", m_location, a_param.Prefix));
				Match(a_param.Postfix, a_param, string.Format("{0} postfix: {1}", m_location, a_param.Postfix));
			}
			return true;
		}

		/// <summary>
		/// Only values that have been initialised are searched, and they are compared through the
		/// ToString form of InitialValue.
		/// </summary>
		protected virtual void VisitParameterValue(IParameterValueRO a_valueHolder)
		{
			if (a_valueHolder.IsInitialised && m_settings.LookInOutput)
			{
				Match(a_valueHolder.InitialValue.ToString(), a_valueHolder, string.Format("{0} initial value: {1}", m_location, a_valueHolder.InitialValue.ToString()));
			}
		}

		public override void VisitProtection(IProtectionRO a_protection)
		{
		}

		/// <summary>
		/// Returns false, the only list Start in this class that does so.
		/// </summary>
		public override bool VisitRevisionListStart(IOptfileElementArrayListRO a_list)
		{
			return false;
		}

		/// <summary>
		/// Every revision field is searched only under LookInAux. Each description uses the notes
		/// with line breaks replaced by spaces, so an entry stays on one line. The date is compared
		/// in the form produced by domValueConverter.DateTimeToString.
		/// </summary>
		public override void VisitRevision(IRevisionRO a_revision)
		{
			if (m_settings.LookInAux)
			{
				Match(a_revision.Action.ToString(), a_revision, string.Format("Revision" + " '{0}' action: {1}", a_revision.Notes.Replace(Environment.NewLine, " "), a_revision.Action.ToString()));
				Match(domValueConverter.DateTimeToString(a_revision.Date), a_revision, string.Format("Revision" + " '{0}' date: {1}", a_revision.Notes.Replace(Environment.NewLine, " "), domValueConverter.DateTimeToString(a_revision.Date)));
				Match(a_revision.Author, a_revision, string.Format("Revision" + " '{0}' author: {1}", a_revision.Notes.Replace(Environment.NewLine, " "), a_revision.Author));
				Match(a_revision.Application, a_revision, string.Format("Revision" + " '{0}' application: {1}", a_revision.Notes.Replace(Environment.NewLine, " "), a_revision.Application));
				Match(a_revision.Version, a_revision, string.Format("Revision" + " '{0}' version: {1}", a_revision.Notes.Replace(Environment.NewLine, " "), a_revision.Version));
				Match(a_revision.FileName, a_revision, string.Format("Revision" + " '{0}' filename: {1}", a_revision.Notes.Replace(Environment.NewLine, " "), a_revision.FileName));
				Match(a_revision.Notes, a_revision, string.Format("Revision '{0}'", a_revision.Notes.Replace(Environment.NewLine, " ")));
			}
		}

		/// <summary>
		/// Script text is searched whatever the settings are. Unlike Match, this method adds one
		/// entry per occurrence, and each entry carries the line that holds the match and the
		/// character offsets [start, end) of the match.
		/// </summary>
		public override bool VisitScriptStart(IScriptRO a_script)
		{
			string text = a_script.UiText;
			Match m = m_regex.Match(text);
			while (m.Success)
			{
				// LastIndexOf returns -1 when there is no earlier newline, so start becomes 0. For
				// example, in "ab\r\nxcd" a match at index 5 gives start 4.
				int start = text.LastIndexOf('\n', m.Index) + 1;
				int end = text.IndexOf('\n', m.Index);
				// Removes a trailing carriage return so that Windows line endings do not appear in
				// the shown line. In "ab\r\nxcd" a match at index 1 finds the newline at 3, sees
				// '\r' at 2 and ends at 2, which shows "ab". The end > 0 test avoids reading index
				// -1.
				if (end > 0 && text[end - 1] == '\r')
				{
					--end;
				}
				else if (end < 0)
				{
					// Having no newline after the match means the match is on the last line. In
					// "ab\r\nxcd" a match at 5 gives end 7, so the line shown is "xcd".
					end = text.Length;
				}
				m_result.Add(new domFindTextInfo(a_script, string.Format("Script text: {0}", text.Substring(start, end - start)), new int[] { m.Index, m.Index + m.Value.Length }));
				// Continues after the current match, so matches never overlap. NextMatch moves on
				// by one character after a zero-length match, so this always moves forward.
				m = m.NextMatch();
			}
			return true;
		}

		public override bool VisitStructureListStart(IOptfileElementMapListRO a_list)
		{
			return true;
		}

		public override void VisitStructureEnd(IStructureRO a_struct)
		{
			m_location = string.Empty;
		}

		/// <summary>
		/// Sets the structure location first, then searches its name under LookInNames and its
		/// description under LookInAux.
		/// </summary>
		public override bool VisitStructureStart(IStructureRO a_struct)
		{
			m_location = string.Format("Structure '{0}'", a_struct.Name);
			if (m_settings.LookInNames)
			{
				Match(a_struct.Name, a_struct, string.Format("{0} name", m_location));
			}
			if (m_settings.LookInAux)
			{
				Match(a_struct.Description, a_struct, string.Format("{0} description: {1}", m_location, a_struct.Description));
			}
			return true;
		}

		public override bool VisitTableListStart(IOptfileElementMapListRO a_tableList)
		{
			return true;
		}

		public override void VisitTableEnd(ITableRO a_table)
		{
			m_location = string.Empty;
		}

		/// <summary>
		/// The heading, both separators and the comment delimiters are all output strings, so each
		/// one is a separate entry under LookInOutput.
		/// </summary>
		public override bool VisitTableStart(ITableRO a_table)
		{
			m_location = string.Format("Table '{0}'", a_table.Name);
			if (m_settings.LookInNames)
			{
				Match(a_table.Name, a_table, string.Format("{0} name", m_location));
			}
			if (m_settings.LookInAux)
			{
				Match(a_table.Description, a_table, string.Format("{0} description: {1}", m_location, a_table.Description));
			}
			if (m_settings.LookInOutput)
			{
				Match(a_table.Heading, a_table, string.Format("{0} heading: {1}", m_location, a_table.Heading));
				Match(a_table.HorizontalSeparator, a_table, string.Format("{0} horizontal separator: {1}", m_location, a_table.HorizontalSeparator));
				Match(a_table.VerticalSeparator, a_table, string.Format("{0} vertical separator: {1}", m_location, a_table.VerticalSeparator));
				Match(a_table.CommentStart, a_table, string.Format("{0} comment start: {1}", m_location, a_table.CommentStart));
				Match(a_table.CommentEnd, a_table, string.Format("{0} comment end: {1}", m_location, a_table.CommentEnd));
			}
			return true;
		}

		public override bool VisitTextListStart(IOptfileElementMapListRO a_textList)
		{
			return true;
		}

		/// <summary>
		/// Returns false after matching the name and the text. This Start callback does so where
		/// the others in this class return true.
		/// </summary>
		public override bool VisitTextStart(ITextRO a_text)
		{
			m_location = string.Format("Text '{0}'", a_text.Name);
			if (m_settings.LookInNames)
			{
				Match(a_text.Name, a_text, string.Format("{0} Name: {1}", m_location, a_text.Name));
			}
			if (m_settings.LookInOutput)
			{
				Match(a_text.Text, a_text, string.Format("{0} Text: {1}", m_location, a_text.Text));
			}
			return false;
		}

		public override bool VisitFunctionListStart(IOptfileElementMapListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// Functions are labelled by their Id only and do not use m_location.
		/// </summary>
		public override void VisitFunction(IFunctionRO a_item)
		{
			if (m_settings.LookInNames)
			{
				Match(a_item.Id, a_item, string.Format("Function '{0}'", a_item.Id));
			}
		}

		public override bool VisitCharacterSubstitutionListStart(ICharacterSubstitutionListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// The Id and the Value are tested with identical descriptions, so a text found in both
		/// gives two entries that look the same.
		/// </summary>
		public override void VisitCharacterSubstitution(ICharacterSubstitutionRO a_item)
		{
			if (m_settings.LookInOutput)
			{
				Match(a_item.Id, a_item, string.Format("Character substitution '{0}' on '{1}'", a_item.Id, a_item.Value));
				Match(a_item.Value, a_item, string.Format("Character substitution '{0}' on '{1}'", a_item.Id, a_item.Value));
			}
		}

		public override bool VisitRunTimeEventListStart(IOptfileElementMapListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// Run-time events and their list end are not searched.
		/// </summary>
		public override void VisitRunTimeEventListEnd(IOptfileElementMapListRO a_list)
		{
		}

		public override void VisitRunTimeEvent(IRunTimeEventRO a_item)
		{
		}

		public override bool VisitKinematicsStart(IKinematicsRO a_obj)
		{
			return true;
		}

		public override bool VisitAxisListStart(IKinematicsElementArrayListRO a_obj)
		{
			return true;
		}

		/// <summary>
		/// Searches the origin coordinates and then runs the linear axis search on the same object,
		/// which sets the same location again and adds the direction, limit and initial value
		/// checks. A rotary axis can therefore report fields from both.
		/// </summary>
		public override bool VisitAxisRotaryStart(IAxisRotaryRO a_obj)
		{
			m_location = string.Format("Axis '{0}'", a_obj.Name);
			if (m_settings.LookInNames)
			{
				Match(a_obj.Origin.X.ToString(), a_obj, string.Format("{0} origin X: {1}", m_location, a_obj.Origin.X.ToString()));
				Match(a_obj.Origin.Y.ToString(), a_obj, string.Format("{0} origin Y: {1}", m_location, a_obj.Origin.Y.ToString()));
				Match(a_obj.Origin.Z.ToString(), a_obj, string.Format("{0} origin Z: {1}", m_location, a_obj.Origin.Z.ToString()));
			}
			VisitAxisLinearStart(a_obj as IAxisRO);
			return true;
		}

		public override void VisitAxisRotaryEnd(IAxisRotaryRO a_obj)
		{
			m_location = string.Empty;
		}

		/// <summary>
		/// Each coordinate and limit is compared through its ToString form. For example, a MinValue
		/// of -100 is tested as "-100", so searching for "100" with the whole-word flag off reports
		/// it. The initial value is treated as output and is checked under LookInOutput.
		/// </summary>
		public override bool VisitAxisLinearStart(IAxisRO a_obj)
		{
			m_location = string.Format("Axis '{0}'", a_obj.Name);
			if (m_settings.LookInNames)
			{
				Match(a_obj.Name, a_obj, string.Format("{0} name", m_location));
				Match(a_obj.Direction.X.ToString(), a_obj, string.Format("{0} direction X: {1}", m_location, a_obj.Direction.X.ToString()));
				Match(a_obj.Direction.Y.ToString(), a_obj, string.Format("{0} direction Y: {1}", m_location, a_obj.Direction.Y.ToString()));
				Match(a_obj.Direction.Z.ToString(), a_obj, string.Format("{0} direction Z: {1}", m_location, a_obj.Direction.Z.ToString()));
				Match(a_obj.MinValue.ToString(), a_obj, string.Format("{0} minimum value: {1}", m_location, a_obj.MinValue.ToString()));
				Match(a_obj.MaxValue.ToString(), a_obj, string.Format("{0} maximum value: {1}", m_location, a_obj.MaxValue.ToString()));
			}
			if (m_settings.LookInOutput)
			{
				Match(a_obj.InitValue.ToString(), a_obj, string.Format("{0} initial value: {1}", m_location, a_obj.InitValue.ToString()));
			}
			return true;
		}

		public override void VisitAxisLinearEnd(IAxisRO a_obj)
		{
			m_location = string.Empty;
		}

		public override bool VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj)
		{
			return true;
		}

		public override bool VisitKinematicChainTableStart(IKinematicChainTableRO a_obj)
		{
			return true;
		}

		/// <summary>
		/// Attach point descriptions use a fixed label instead of m_location. The head point tests
		/// both direction and origin, while the table point tests only its origin.
		/// </summary>
		public override void VisitAttachPointHead(IAttachPointHeadRO a_obj)
		{
			if (m_settings.LookInNames)
			{
				Match(a_obj.Direction.X.ToString(), a_obj, string.Format("Head attach point direction X: {0}", a_obj.Direction.X.ToString()));
				Match(a_obj.Direction.Y.ToString(), a_obj, string.Format("Head attach point direction Y: {0}", a_obj.Direction.Y.ToString()));
				Match(a_obj.Direction.Z.ToString(), a_obj, string.Format("Head attach point direction Z: {0}", a_obj.Direction.Z.ToString()));
				Match(a_obj.Origin.X.ToString(), a_obj, string.Format("Head attach point origin X: {0}", a_obj.Origin.X.ToString()));
				Match(a_obj.Origin.Y.ToString(), a_obj, string.Format("Head attach point origin Y: {0}", a_obj.Origin.Y.ToString()));
				Match(a_obj.Origin.Z.ToString(), a_obj, string.Format("Head attach point origin Z: {0}", a_obj.Origin.Z.ToString()));
			}
		}

		public override void VisitAttachPointTable(IAttachPointRO a_obj)
		{
			if (m_settings.LookInNames)
			{
				Match(a_obj.Origin.X.ToString(), a_obj, string.Format("Table attach point origin X: {0}", a_obj.Origin.X.ToString()));
				Match(a_obj.Origin.Y.ToString(), a_obj, string.Format("Table attach point origin Y: {0}", a_obj.Origin.Y.ToString()));
				Match(a_obj.Origin.Z.ToString(), a_obj, string.Format("Table attach point origin Z: {0}", a_obj.Origin.Z.ToString()));
			}
		}
	}
}
