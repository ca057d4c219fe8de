// Stand-in for Jsbeautifier.Beautifier (third-party C# port of js-beautify, not served by any registry).
// It re-indents a JScript text by its brace depth: every line gets IndentSize blanks per open block,
// braces are placed after BraceStyle, braces inside strings and comments are ignored. It does not
// reflow statements, operators or braceless bodies; line ending style of the input is kept.
using System.Collections.Generic;
using System.Text;

namespace Jsbeautifier
{
	public class Beautifier
	{
		public BeautifierOptions Opts { get; } = new BeautifierOptions();

		private readonly List<string> m_lines = new List<string>();
		private readonly StringBuilder m_current = new StringBuilder();
		private int m_depth;

		public string Beautify(string a_script)
		{
			if (string.IsNullOrEmpty(a_script))
			{
				return a_script;
			}

			m_lines.Clear();
			m_current.Clear();
			m_depth = 0;

			bool bInBlockComment = false;
			string[] lines = a_script.Replace("\r\n", "\n").Split('\n');
			foreach (string sRawLine in lines)
			{
				string sLine = sRawLine.Trim();
				if (bInBlockComment)
				{
					// Lines of a block comment keep their text, indented as the block they stand in.
					int iEnd = sLine.IndexOf("*/");
					m_lines.Add(Indent() + sLine);
					bInBlockComment = iEnd < 0;
					continue;
				}
				if (sLine.Length == 0)
				{
					m_lines.Add(string.Empty);
					continue;
				}
				bInBlockComment = SplitLine(sLine);
				FlushLine();
			}

			string sNewLine = a_script.Contains("\r\n") ? "\r\n" : "\n";
			return string.Join(sNewLine, m_lines);
		}

		/// <summary>Lays out one trimmed line; returns true when it leaves a block comment open.</summary>
		private bool SplitLine(string a_line)
		{
			int i = 0;
			while (i < a_line.Length)
			{
				char ch = a_line[i];
				if (ch == '"' || ch == '\'')
				{
					int iEnd = i + 1;
					while (iEnd < a_line.Length && a_line[iEnd] != ch)
					{
						iEnd += a_line[iEnd] == '\\' ? 2 : 1;
					}
					iEnd = System.Math.Min(iEnd + 1, a_line.Length);
					m_current.Append(a_line, i, iEnd - i);
					i = iEnd;
				}
				else if (ch == '/' && i + 1 < a_line.Length && a_line[i + 1] == '/')
				{
					AppendText(a_line.Substring(i));
					return false;
				}
				else if (ch == '/' && i + 1 < a_line.Length && a_line[i + 1] == '*')
				{
					int iEnd = a_line.IndexOf("*/", i + 2);
					if (iEnd < 0)
					{
						AppendText(a_line.Substring(i));
						return true;
					}
					m_current.Append(a_line, i, iEnd + 2 - i);
					i = iEnd + 2;
				}
				else if (ch == '{')
				{
					if (Opts.BraceStyle == BraceStyle.Expand)
					{
						FlushLine();
						m_current.Append('{');
					}
					else
					{
						AppendText("{");
					}
					FlushLine();
					m_depth++;
					i = SkipBlanks(a_line, i + 1);
				}
				else if (ch == '}')
				{
					FlushLine();
					m_depth = System.Math.Max(0, m_depth - 1);
					m_current.Append('}');
					i++;
					// Closing punctuation stays with the brace: "};", "}," and "})".
					while (i < a_line.Length && (a_line[i] == ';' || a_line[i] == ',' || a_line[i] == ')'))
					{
						m_current.Append(a_line[i]);
						i++;
					}
					i = SkipBlanks(a_line, i);
					if (Opts.BraceStyle == BraceStyle.Expand || i >= a_line.Length || !StartsContinuation(a_line, i))
					{
						FlushLine();
					}
					else
					{
						m_current.Append(' ');
					}
				}
				else
				{
					m_current.Append(ch);
					i++;
				}
			}
			return false;
		}

		/// <summary>"else", "catch", "finally" and "while" carry on the line of the brace before them.</summary>
		private static bool StartsContinuation(string a_line, int a_pos)
		{
			foreach (string sWord in new[] { "else", "catch", "finally", "while" })
			{
				if (string.CompareOrdinal(a_line, a_pos, sWord, 0, sWord.Length) == 0 &&
					(a_pos + sWord.Length == a_line.Length || !char.IsLetterOrDigit(a_line[a_pos + sWord.Length])))
				{
					return true;
				}
			}
			return false;
		}

		private static int SkipBlanks(string a_line, int a_pos)
		{
			while (a_pos < a_line.Length && char.IsWhiteSpace(a_line[a_pos]))
			{
				a_pos++;
			}
			return a_pos;
		}

		private void AppendText(string a_text)
		{
			if (m_current.Length > 0 && m_current[m_current.Length - 1] != ' ')
			{
				m_current.Append(' ');
			}
			m_current.Append(a_text);
		}

		private void FlushLine()
		{
			string sLine = m_current.ToString().Trim();
			m_current.Clear();
			if (sLine.Length > 0)
			{
				m_lines.Add(Indent() + sLine);
			}
		}

		private string Indent()
		{
			return new string(' ', m_depth * Opts.IndentSize);
		}
	}
}
