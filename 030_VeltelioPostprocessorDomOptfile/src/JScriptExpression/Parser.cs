using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Veltelio.Postprocessor.Dom.Optfile.JScriptExpression
{
  /// <summary>
  /// Reads a JScript expression (block condition, expression value) and collects the start offset
  /// and text of every name in it: identifiers with their dotted qualifiers ("Math.abs",
  /// "activeTableObject.GetParameter") and the UI references %p(Name)% / %b(Name)%. Names inside
  /// string literals and comments are not collected. Unterminated strings or comments,
  /// unbalanced brackets and characters that JScript does not know are errors.
  /// </summary>
  public class Parser
  {
    public Parser(string a_text)
    {
      m_text = a_text ?? string.Empty;
    }

    #region Fields

    private readonly string m_text;
    private int m_pos;

    /// <summary>Errors found by Parse</summary>
    public Errors errors = new Errors();

    /// <summary>Start offset of each name → its text (qualified names without inner blanks)</summary>
    public Dictionary<int, string> m_keys = new Dictionary<int, string>();

    /// <summary>A UI reference to a parameter or command by name or id, e.g. %p(Feed Rate)%</summary>
    private static Regex m_reReference = new Regex("\\G%(pr|p|br|b)\\([\\w ]+\\)%", RegexOptions.CultureInvariant);
    private static Regex m_reNumber = new Regex("\\G(0[xX][0-9a-fA-F]+|(\\d+\\.?\\d*|\\.\\d+)([eE][+-]?\\d+)?)", RegexOptions.CultureInvariant);

    private const string c_operators = "+-*/%<>=!&|^~?:,;.";

    #endregion

    /// <summary>Scans the whole expression, filling m_keys and errors</summary>
    public void Parse()
    {
      var brackets = new Stack<char>();
      // A name right after a "." belongs to the value before it (a call result, an index), so it
      // is not collected on its own.
      bool bAfterDot = false;

      m_pos = 0;
      while (m_pos < m_text.Length)
      {
        char ch = m_text[m_pos];

        if (char.IsWhiteSpace(ch))
        {
          m_pos++;
          continue;
        }

        if (ch == '/' && Peek(1) == '/')
        {
          int iEnd = m_text.IndexOf('\n', m_pos);
          m_pos = iEnd < 0 ? m_text.Length : iEnd + 1;
          continue;
        }

        if (ch == '/' && Peek(1) == '*')
        {
          int iEnd = m_text.IndexOf("*/", m_pos + 2, System.StringComparison.Ordinal);
          if (iEnd < 0)
          {
            errors.count++;
            break;
          }
          m_pos = iEnd + 2;
          continue;
        }

        if (ch == '"' || ch == '\'')
        {
          ReadString(ch);
          bAfterDot = false;
          continue;
        }

        if (ch == '%')
        {
          Match match = m_reReference.Match(m_text, m_pos);
          if (match.Success)
          {
            m_keys.Add(m_pos, match.Value);
            m_pos += match.Length;
            bAfterDot = false;
            continue;
          }
        }

        if (char.IsLetter(ch) || ch == '_' || ch == '$')
        {
          int iStart = m_pos;
          string sName = ReadQualifiedName();
          if (!bAfterDot)
          {
            m_keys.Add(iStart, sName);
          }
          bAfterDot = false;
          continue;
        }

        if (char.IsDigit(ch) || (ch == '.' && char.IsDigit(Peek(1))))
        {
          m_pos += m_reNumber.Match(m_text, m_pos).Length;
          bAfterDot = false;
          continue;
        }

        if (ch == '(' || ch == '[' || ch == '{')
        {
          brackets.Push(ch == '(' ? ')' : ch == '[' ? ']' : '}');
        }
        else if (ch == ')' || ch == ']' || ch == '}')
        {
          if (brackets.Count == 0 || brackets.Pop() != ch)
          {
            errors.count++;
          }
        }
        else if (c_operators.IndexOf(ch) < 0)
        {
          errors.count++;
        }

        bAfterDot = ch == '.';
        m_pos++;
      }

      if (brackets.Count > 0)
      {
        errors.count++;
      }
    }

    #region Scanning

    private char Peek(int a_offset)
    {
      return m_pos + a_offset < m_text.Length ? m_text[m_pos + a_offset] : '\0';
    }

    private static bool IsNamePart(char a_ch)
    {
      return char.IsLetterOrDigit(a_ch) || a_ch == '_' || a_ch == '$';
    }

    /// <summary>Skips a string literal; a backslash escapes the next character</summary>
    private void ReadString(char a_quote)
    {
      int iStart = m_pos;
      m_pos++;
      while (m_pos < m_text.Length && m_text[m_pos] != a_quote && m_text[m_pos] != '\n')
      {
        m_pos += m_text[m_pos] == '\\' ? 2 : 1;
      }

      if (m_pos >= m_text.Length || m_text[m_pos] != a_quote)
      {
        errors.count++;
        m_pos = m_text.Length;
        return;
      }
      m_pos++;
    }

    /// <summary>Reads a name and the ".name" parts that follow it, blanks around the dots allowed</summary>
    private string ReadQualifiedName()
    {
      string sName = string.Empty;
      while (true)
      {
        int iStart = m_pos;
        while (m_pos < m_text.Length && IsNamePart(m_text[m_pos]))
        {
          m_pos++;
        }
        sName += m_text.Substring(iStart, m_pos - iStart);

        int iNext = SkipBlanks(m_pos);
        if (iNext >= m_text.Length || m_text[iNext] != '.')
        {
          return sName;
        }
        int iPart = SkipBlanks(iNext + 1);
        if (iPart >= m_text.Length || !(char.IsLetter(m_text[iPart]) || m_text[iPart] == '_' || m_text[iPart] == '$'))
        {
          return sName;
        }
        sName += ".";
        m_pos = iPart;
      }
    }

    private int SkipBlanks(int a_pos)
    {
      while (a_pos < m_text.Length && (m_text[a_pos] == ' ' || m_text[a_pos] == '\t'))
      {
        a_pos++;
      }
      return a_pos;
    }

    #endregion
  }
}
