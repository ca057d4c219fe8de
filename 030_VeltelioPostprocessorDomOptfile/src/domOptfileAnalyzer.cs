using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Decides which kind of XML access a script needs by text matching on the script after
	/// comments and quoted strings are stripped.
	/// </summary>
	public static class domOptfileAnalyzer
	{
		#region statics

		/// <summary>
		/// Static regular expression for remove double quotes '""'
		/// </summary>
		private static Regex
			s_rxDoubleQuotes = new Regex( "\"[^\"\\n]*\"", RegexOptions.CultureInvariant );
		/// <summary>
		/// Static regular expression for remove single quotes '''
		/// </summary>
		private static Regex
			s_rxSingleQuotes = new Regex( "'[^'\\n]*'", RegexOptions.CultureInvariant );
		/// <summary>
		/// Static regular expression for remove single-line comments '//'
		/// </summary>
		private static Regex
			s_rxSingleLineCommentJs = new Regex( "//.*\\n", RegexOptions.CultureInvariant );
		/// <summary>
		/// Static regular expression for remove multi-line comments '/**/'
		/// </summary>
		private static Regex
			s_rxMultiLineCommentJs = new Regex( @"/\*.*?\*/", RegexOptions.Singleline | RegexOptions.CultureInvariant );
		/// <summary>
		/// Static regular expression for remove vb comments "'"
		/// </summary>
		private static Regex
			s_rxSingleLineCommentVb = new Regex( "\'.*\\n", RegexOptions.CultureInvariant );

		/// <summary>
		/// Static regular expression for checking whether there is xml in raw script.
		/// This follow the prefix xml or core.xml.
		/// </summary>
		private static Regex
			s_rxXml = new Regex( @"\W?xml\.|\W?core\.xml", RegexOptions.CultureInvariant );
		/// <summary>
		/// Static regular expression for checking whether there is node in raw script.
		/// This follow the prefix node or core.node.
		/// </summary>
		private static Regex
			s_rxNode = new Regex( @"\W?node\.|\W?core\.node", RegexOptions.CultureInvariant );

		#endregion //statics

		/// <summary>
		/// An explicit setting in General wins; only Undefined or the enum default triggers
		/// scanning of the script text.
		/// </summary>
		public static eAccessToXml GetAppropriateXmlAccess( domOptfile a_optfile )
		{
			if( a_optfile.General.AccessToXml == default( eAccessToXml ) || a_optfile.General.AccessToXml == eAccessToXml.Undefined )
			{
				return Analyze( a_optfile );
			}
			return a_optfile.General.AccessToXml;
		}

		/// <summary>
		/// Analyze source script for obtaining xml access mode.
		/// </summary>
		/// <param name="a_optfile">Object <see cref="domOptfile"/>, optfile.</param>
		/// <returns>Enum <see cref="eAccessToXml"/>, type of xml access. </returns>
		public static eAccessToXml Analyze( domOptfile a_optfile )
		{

			// Comments and literals are removed first so that words like node. inside a string or
			// comment do not count as access.
			string sScript = RemoveCommentsAndQuotesStrings( a_optfile.Script.Text, a_optfile.Script.Language );

			// Full access is tested before simplified, so a script using both node. and xml. is
			// reported as Full.
			if( DetectFullAccess( sScript, a_optfile.Script.Language ) )
			{
				return eAccessToXml.Full;
			}
			else if( DetectSimplifiedAccess( sScript, a_optfile.Script.Language ) )
			{
				return eAccessToXml.Simplified;
			}
			else
			{
				return eAccessToXml.None;
			}
		}

		/// <summary>
		/// Remove comments and quotes from source script.
		/// </summary>
		/// <param name="a_sScript">Source script.</param>
		/// <param name="a_sLanguage">Source script language.</param>
		/// <returns>Source script after removing comments and quotes.</returns>
		public static string RemoveCommentsAndQuotesStrings( string a_sScript, eLanguage a_sLanguage )
		{
			// Only JScript gets the slash comment and single-quote passes; any other language is
			// treated as VBScript, where a single quote starts a comment.
			if( a_sLanguage.Equals( eLanguage.JScript ) )
			{
				// The single-line pattern needs a trailing newline, so a comment on the last line
				// without one is left in place.
				a_sScript = s_rxSingleLineCommentJs.Replace( a_sScript, string.Empty );
				a_sScript = s_rxMultiLineCommentJs.Replace( a_sScript, string.Empty );
				a_sScript = s_rxDoubleQuotes.Replace( a_sScript, string.Empty );
				a_sScript = s_rxSingleQuotes.Replace( a_sScript, string.Empty );
			}
			else
			{
				// Double-quoted strings go first so an apostrophe inside a string is not taken as
				// the start of a VBScript comment.
				a_sScript = s_rxDoubleQuotes.Replace( a_sScript, string.Empty );
				a_sScript = s_rxSingleLineCommentVb.Replace( a_sScript, string.Empty );
			}
			return a_sScript;
		}

		/// <summary>
		/// Detect non-xpath access to xml element.
		/// </summary>
		/// <param name="a_sScript">Raw script.</param>
		/// <param name="a_language">Script language, <see cref="eLanguage"/>. </param>
		/// <returns>True, if simple access exists.</returns>
		public static bool DetectSimplifiedAccess( string a_sScript, eLanguage a_language )
		{
			// The language argument is not consulted; the same pattern applies to every language.
			return s_rxXml.IsMatch( a_sScript );
		}

		/// <summary>
		/// Detect xpath access to xml element.
		/// </summary>
		/// <param name="a_sScript">Raw script.</param>
		/// <param name="a_language">Script language, <see cref="eLanguage"/>. </param>
		/// <returns>True, if full access exists.</returns>
		public static bool DetectFullAccess( string a_sScript, eLanguage a_language )
		{
			return s_rxNode.IsMatch( a_sScript );
		}

		/// <summary>
		/// Replace in existing optfile specified string in specified function
		/// </summary>
		/// <param name="a_sScript">Script optfile</param>
		/// <param name="a_sFunctionName">Name function for replace</param>
		/// <param name="a_sOld">The string for replace</param>
		/// <param name="a_sNew">New string</param>
		/// <param name="a_eLang">Language optfile</param>
		/// <returns>New script optfile</returns>
		public static string ReplaceStringInFunction( string a_sScript, string a_sFunctionName, string a_sOld, string a_sNew, eLanguage a_eLang )
		{
			// boolProcess records that the function was found at all; boolContinue tracks whether
			// the current piece lies inside it.
			bool boolProcess = false;
			bool boolContinue = false;
			string sTextWrongForNatives = string.Empty; 
			string sTextRightForNatives = string.Empty; 

			// Pieces are split on statement ends: semicolons for JScript, lines for VBScript; the
			// separator is re-appended so the joined text matches the source.
			Char chSeparator = ';';
			if( a_eLang == eLanguage.VBScript )
			{
				chSeparator = '\n';
			}

			// JScript: braces opened and not yet closed since the function's header.
			int nDepth = 0;
			string[] sStrings = a_sScript.Split( new char[] { chSeparator } );
			foreach( string sString in sStrings )
			{
				int nStart = 0;
				//get just function with needing name
				if( sString.IndexOf( "function", StringComparison.InvariantCultureIgnoreCase ) > -1 )
				{
					// A plain substring match, so a function whose name contains a_sFunctionName,
					// e.g. Foo2 for Foo, is also selected.
					if( sString.IndexOf( a_sFunctionName ) > -1 )
					{
						boolProcess = true;
						boolContinue = true;
						nDepth = 0;
						nStart = sString.IndexOf( "function", StringComparison.InvariantCultureIgnoreCase );
					}
					else
					{
						boolContinue = false;
						continue;
					}
				}
				//if we are inside the needing function - apply replacement
				if( boolContinue && boolProcess )
				{
					// A JScript function ends at the brace that closes its body; the rest of that
					// piece lies outside it, so the span stops there.
					int nEnd = -1;
					for( int i = nStart; a_eLang != eLanguage.VBScript && nEnd < 0 && i < sString.Length; i++ )
					{
						nDepth += sString[i] == '{' ? 1 : sString[i] == '}' ? -1 : 0;
						if( sString[i] == '}' && nDepth == 0 )
						{
							nEnd = i + 1;
						}
					}
					boolContinue = nEnd < 0;
					string sInside = boolContinue ? sString : sString.Substring( 0, nEnd );
					string sSeparator = boolContinue ? chSeparator.ToString() : string.Empty;
					// The original and replaced pieces are accumulated in parallel so the whole
					// selected span can be swapped in one Replace call.
					sTextWrongForNatives += sInside + sSeparator;
					sTextRightForNatives += sInside.Replace( a_sOld, a_sNew ) + sSeparator;
				}
			}
			// The last piece of the script is not followed by a separator.
			if( boolContinue )
			{
				sTextWrongForNatives = sTextWrongForNatives.Substring( 0, sTextWrongForNatives.Length - 1 );
				sTextRightForNatives = sTextRightForNatives.Substring( 0, sTextRightForNatives.Length - 1 );
			}
			//edit optfile
			if( boolProcess && sTextWrongForNatives != null && !sTextWrongForNatives.Equals( sTextRightForNatives ) )
			{
				// Every occurrence of the collected span in the script is replaced, not only the
				// one at the function's position.
				return a_sScript.Replace( sTextWrongForNatives, sTextRightForNatives );
			}
			return a_sScript;
		}
	}
}
