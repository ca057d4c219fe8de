/*
 * Keeps a script's text with command and parameter references stored as ID tokens (%br(id)%,
 * %pr(id)%) and shown to editors as name tokens (%b(name)%, %p(name)%). UiText, AppendUiText and
 * ChangeText turn names into IDs on the way in. UiText turns IDs back into names on the way out.
 * Both directions use four static regexes and the lookup helpers over the command and parameter
 * lists given to the constructor. Each text change also re-parses the text and merges the
 * functions found into the function list. That list must be assigned first, as CreateScript does.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domScript : domElement<domOptfile, IOptfileVisitor>, IEquatable<domScript>, IScriptRO, ITextHolder
	{
		#region Static initialisation

		static domScript ()
		{
			// Each pattern needs its token to be followed directly by "(", so the "b" and "p"
			// patterns never match "%br(...)%" or "%pr(...)%". Matching ignores case.
			s_reCommandName = new Regex (CreateTokenizedPattern ("b"), RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
			s_reCommandId = new Regex (CreateTokenizedPattern ("br"), RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
			s_reParameterName = new Regex (CreateTokenizedPattern ("p"), RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
			s_reParameterId = new Regex (CreateTokenizedPattern ("pr"), RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Builds the pattern for one token and captures the reference text in group "id". That
		/// text must start with a word character and cannot contain ")". Example: token "br"
		/// matches "%br(12)%" with id "12".
		/// </summary>
		private static string CreateTokenizedPattern (string a_sToken)
		{
			return "%" + a_sToken + "\\((?<id>\\w[\\w\\s\\d\\-\\*_]*)\\)%";
		}

		private static Regex s_reCommandName;
		private static Regex s_reCommandId;
		private static Regex s_reParameterName;
		private static Regex s_reParameterId;

		protected string m_onBeforePostprocessing = string.Empty;
		protected string m_onAfterPostprocessing = string.Empty;

		#endregion

		#region Contructors

		public domScript (domParameterList a_ParameterList, domCommandList a_CommandList)
		{
			m_ParameterList = a_ParameterList;
			m_CommandList = a_CommandList;
			// The parser starts as JScript; setting Language replaces it.
			m_parser = new domScriptParser (this, eLanguage.JScript);
		}
		#endregion
		
		#region Tokenized text conversion

		/// <summary>
		/// Rewrites a name as an ID token when the list has an item of that name. An unknown name
		/// comes back as the same name token, so unresolved references survive the conversion.
		/// Example: with an item "Drill" of Id "12" and tokens br/b, "Drill" becomes "%br(12)%",
		/// while an unknown "Mill" stays "%b(Mill)%".
		/// </summary>
		public string ItemNameToId<C> (string a_sValue, IMapListOfNamed<C> a_list, string a_sIdToken, string a_sNameToken) where C : INamed
		{
			if (a_list.ByName.ContainsKey (a_sValue))
			{
				return "%" + a_sIdToken + "(" + a_list.ByName[a_sValue].Id + ")%";
			}
			return "%" + a_sNameToken + "(" + a_sValue + ")%";
		}

		/// <summary>
		/// Reverse of ItemNameToId: looks the value up as a key and writes the item's name. When
		/// the key is unknown, the ID token is kept.
		/// </summary>
		public string ItemIdToName<C> (string a_sValue, IMapListOfNamed<C> a_list, string a_sIdToken, string a_sNameToken) where C : INamed
		{
			if (a_list.ContainsKey (a_sValue))
			{
				return "%" + a_sNameToken + "(" + a_list[a_sValue].Name + ")%";
			}
			return "%" + a_sIdToken + "(" + a_sValue + ")%";
		}

		/// <summary>
		/// Match evaluators for Regex.Replace: each passes the captured id group, together with the
		/// matching list and token pair, to the helpers above.
		/// </summary>
		public string CommandNameToId (Match a_match)
		{
			return ItemNameToId (a_match.Groups["id"].Value, m_CommandList, "br", "b");
		}

		public string CommandIdToName (Match a_match)
		{
			return ItemIdToName (a_match.Groups["id"].Value, m_CommandList, "br", "b");
		}

		public string ParameterNameToId (Match a_match)
		{
			return ItemNameToId (a_match.Groups["id"].Value, m_ParameterList, "pr", "p");
		}

		public string ParameterIdToName (Match a_match)
		{
			return ItemIdToName (a_match.Groups["id"].Value, m_ParameterList, "pr", "p");
		}
		#endregion // Tokenized text conversion

		/// <summary>
		/// The function list and VisitScriptEnd are only reached when VisitScriptStart returns
		/// true.
		/// </summary>
		public override void Accept (IOptfileVisitor a_visitor)
		{
			if (a_visitor.VisitScriptStart (this))
			{
				m_FunctionList.Accept (a_visitor);
				a_visitor.VisitScriptEnd (this);
			}
		}

		public static string ReplaceMatches (string a_sInput, Regex a_regex, MatchEvaluator a_matchEvaluator)
		{
			return a_regex.Replace (a_sInput, a_matchEvaluator);
		}

		public void RenameFunction (string a_oldName, string a_newName)
		{
			Notify (CreateNotification (eAction.SCRIPT_FUNCTION_RENAMED, null));
		}

		#region Properties

		[Comparable]
		public domFunctionList Functions
		{
			get { return m_FunctionList; }
			// The script takes ownership of the list by setting its Parent before notifying; later
			// text changes merge into this list.
			set
			{
				m_FunctionList = value;
				m_FunctionList.Parent = this;
				Notify (CreateNotification (eAction.Functions, value));
			}
		}

		[Comparable]
		public eLanguage Language
		{
			get { return m_Language; }
			set
			{
				m_Language = value;
				// The parser is rebuilt so that later text changes extract functions for the new
				// language.
				m_parser = new domScriptParser (this, m_Language);
				Notify (CreateNotification (eAction.Language, value));
			}
		}

		[Comparable]
		public virtual string OnBeforePostprocessing
		{
			get { return m_onBeforePostprocessing; }
			set
			{
				// This setter and OnAfterPostprocessing notify on every assignment, even an
				// unchanged one, and pass the script itself as payload.
				m_onBeforePostprocessing = value;
				Notify (CreateNotification (eAction.SCRIPT_BEFORE_CHANGED, this));
			}
		}

		[Comparable]
		public virtual string OnAfterPostprocessing
		{
			get { return m_onAfterPostprocessing; }
			set
			{
				m_onAfterPostprocessing = value;
				Notify (CreateNotification (eAction.SCRIPT_AFTER_CHANGED, this));
			}
		}

		/// <summary>
		/// Appends 1, 2, ... to the base name and returns the first name the function list does not
		/// contain. For example, "Func" gives "Func2" when "Func1" exists. A null or empty base
		/// gives an empty string.
		/// </summary>
		public virtual string GetDefaultFunctionName (string a_baseName)
		{
			if (string.IsNullOrEmpty (a_baseName))
				return string.Empty;

			string sNewName = string.Empty;
			int iSuffix = 0;
			do
			{
				iSuffix++;
				sNewName = a_baseName + iSuffix;
			} while (m_FunctionList.ContainsKey (sNewName));
			return sNewName;
		}
		#endregion Properties

		#region Text Properties

		[Comparable]
		public string Text
		{
			get { return m_Text; }
			// Text holds the ID-token form. Listeners are notified before the functions parsed
			// from the new text are merged.
			set
			{
				m_Text = value;
				Notify (CreateNotification (eAction.Text, value, this));
				m_FunctionList.Merge (m_parser.ExtractFunctions (m_Text));
			}
		}

		[Comparable]
		public string UiText
		{
			get
			{
				// Renders IDs as names, command tokens first and then parameter tokens; each pass
				// rewrites only its own token kind.
				string script = ReplaceMatches (m_Text, s_reCommandId, CommandIdToName);
				return ReplaceMatches(script, s_reParameterId, ParameterIdToName);
			}
			set
			{
				// Converts name tokens to ID tokens and stores the result through Text, so the
				// notification and function merge follow.
				string script = ReplaceMatches (value, s_reCommandName, CommandNameToId);
				Text = ReplaceMatches (script, s_reParameterName, ParameterNameToId);
			}
		}

		public void AppendUiText (string a_sText, params object[] a_params)
		{
			// A line break goes before the appended text, even when the script is empty.
			// string.Format runs only when arguments are given, so braces in plain text are kept.
			// This path writes m_Text directly and repeats the Text setter's notification and
			// merge.
			m_Text += Environment.NewLine;
			string sAppended = a_params.Length == 0
				? a_sText
				: string.Format (a_sText, a_params);
			sAppended = ReplaceMatches (sAppended, s_reCommandName, CommandNameToId);
			m_Text += ReplaceMatches (sAppended, s_reParameterName, ParameterNameToId);
			Notify (CreateNotification (eAction.Text, m_Text, this));
			m_FunctionList.Merge (m_parser.ExtractFunctions (m_Text));
		}

		/// <summary>
		/// Checks the script text for items with the specified name and rewrites the script if they are found.
		/// Used after an command or parameter is renamed to ensure all usages of that object are updated.
		/// </summary>
		/// <param name="a_sName">Name or ID to find and replace</param>
		public void UpdateUiTextIfChanged (string a_sName)
		{
			// The search runs on the ID form of the text. Reading UiText and writing it back
			// re-resolves every token against the current lists. It turns name tokens that now
			// match an item into ID tokens and raises a Text notification with a fresh function
			// merge.
			if (m_Text.IndexOf (a_sName) > -1)
			{
				// We refresh UiText from Text and push it to the UI so that 
				// it updates with the new names
				UiText = UiText;
			}
		}

		#endregion Text Properties

		#region IEquatable<domScript> Interface

		public bool Equals (domScript a_other)
		{
			// Only Language and Text are compared; the functions and the before and after strings
			// take no part.
			if (!m_Language.Equals (a_other.m_Language))
				return false;
			if (!m_Text.Equals (a_other.m_Text))
				return false;
			return true;
		}

		public override object Clone ()
		{
			domScript clone = base.Clone<domScript> ();
			// Assigning through Functions makes the copied list's Parent the clone rather than
			// this script.
			clone.Functions = m_FunctionList.Clone () as domFunctionList;
			return clone;
		}

		#endregion

		public override eContext Context
		{
			get { return eContext.Script; }
		}

		/// <summary>
		/// Delete/Insert text from the script. Designed for script editor, to define and act on the deleted/inserted text.
		/// </summary>
		public void ChangeText (domTextChangeInfo a_textChangeInfo)
		{
			// Start and End are positions in the name form, so the edit is applied to UiText and
			// converted back to IDs afterwards.
			string script = this.UiText;
			// If the start and end index are the same and there's no text to insert there's nothing to do
			if (a_textChangeInfo.Start == a_textChangeInfo.End && string.IsNullOrEmpty(a_textChangeInfo.Text))
				return;

			// Listeners see the request before anything changes, with the original text and
			// positions.
			this.Notify (CreateNotification (eAction.SCRIPT_TEXT_INITIATE_REPLACE, this, a_textChangeInfo.Text, a_textChangeInfo.Start, a_textChangeInfo.End));

			// Swap the start and end if required so it always start<end
			int start = Math.Min(a_textChangeInfo.Start, a_textChangeInfo.End);
			int end = Math.Max(a_textChangeInfo.Start, a_textChangeInfo.End);

			// We only delete text if there are characters selected.
			// Return deleted text via domTextChangeInfo. Needed to restore for undo/redo.
			string deletedText = string.Empty;
			if (a_textChangeInfo.Start != a_textChangeInfo.End)
			{
				deletedText = script.Substring (start, end - start);
				script = script.Remove (start, end - start);
				// After a deletion, Start and End both collapse to the lower index.
				a_textChangeInfo.Start = a_textChangeInfo.End = start;
			}

			// Add the new text at the specified location and return the end of insertion location.
			if (!string.IsNullOrEmpty (a_textChangeInfo.Text))
			{
				script = script.Insert (start, a_textChangeInfo.Text);
				// End now marks the end of the inserted text, so Start..End spans what was
				// inserted.
				a_textChangeInfo.End += a_textChangeInfo.Text.Length;
			}
			// Written straight into m_Text, so unlike the Text setter no eAction.Text notification
			// is raised here.
			m_Text = ReplaceMatches(script, s_reCommandName, CommandNameToId);
			string stoken = ReplaceMatches(m_Text, s_reParameterName, ParameterNameToId);
			m_Text = stoken;
			m_FunctionList.Merge (m_parser.ExtractFunctions (m_Text));
			// Returning the deleted text makes the info its own undo. Example: UiText "abcdef"
			// with Start 4, End 1 and Text "XY" gives "aXYef", and the info becomes Start 1, End
			// 3, Text "bcd". Passing that info back restores "abcdef".
			a_textChangeInfo.Text = deletedText;
		}

		#region Member Data

		private domScriptParser				m_parser;
		/// <summary>
		/// Lookups for command and parameter tokens, fixed at construction.
		/// </summary>
		private readonly domCommandList		m_CommandList;
		private readonly domParameterList	m_ParameterList;
		private domFunctionList				m_FunctionList;
		private eLanguage					m_Language;
		private string						m_Text = string.Empty;

		#endregion // Member Data
	}

	/// <summary>
	/// Creates scripts that already hold a function list, so text changes have a list to merge
	/// into.
	/// </summary>
	public class domScriptFactory : domFactoryWithPrototypeList<domScriptFactory, domFunctionList>
	{
		public domScript CreateScript (domParameterList a_parameterList, domCommandList a_commandList)
		{
			var script = new domScript (a_parameterList, a_commandList);
			script.Functions = CreateList ();
			return script;
		}

		public domFunction CreateFunction (string a_sName)
		{
			return new domFunction (a_sName);
		}

		public domFunctionList CreateListFromString (IEnumerable<string> a_functions)
		{
			// Holds one function per given name, added in order.
			var list = new domFunctionList ();
			foreach (string function in a_functions)
				list.Add (CreateFunction(function));
			return list;
		}
	}
}
