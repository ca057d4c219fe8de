// Stand-in for Microsoft.JScript.RegExpObject (JScript .NET runtime): a JScript regular expression on top of
// System.Text.RegularExpressions.
using System.Text.RegularExpressions;

namespace Microsoft.JScript
{
	public sealed class RegExpObject : JSObject
	{
		private readonly string m_source;
		private readonly bool m_ignoreCase;
		private readonly bool m_global;
		private readonly bool m_multiline;
		internal readonly Regex m_regex;

		internal RegExpObject(string pattern, bool ignoreCase, bool global, bool multiline)
		{
			m_source = pattern;
			m_ignoreCase = ignoreCase;
			m_global = global;
			m_multiline = multiline;
			RegexOptions options = RegexOptions.ECMAScript;
			if (ignoreCase)
				options |= RegexOptions.IgnoreCase;
			if (multiline)
				options |= RegexOptions.Multiline;
			// Here an invalid pattern makes the Regex constructor throw ArgumentException, whereas
			// JScript reports a RegExp syntax error as a JScriptException.
			m_regex = new Regex(pattern, options);
		}

		public string source
		{
			get { return m_source; }
		}

		public bool ignoreCase
		{
			get { return m_ignoreCase; }
		}

		public bool global
		{
			get { return m_global; }
		}

		public bool multiline
		{
			get { return m_multiline; }
		}

		public override string ToString()
		{
			return "/" + m_source + "/" + (m_global ? "g" : "") + (m_ignoreCase ? "i" : "") + (m_multiline ? "m" : "");
		}
	}
}
