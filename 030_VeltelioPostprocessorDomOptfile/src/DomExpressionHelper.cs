/*
 * Converts expression text between the UI form, where parameters appear by name as %p(name)% and
 * commands as %b(name)%, and the optfile form, where they appear by id as %pr(id)% and %br(id)%
 * and math calls carry a Math. prefix. For JScript, ConvertFromUi and ConvertForUi run
 * JScriptExpression.Parser, take its map of positions to tokens and rewrite each token from right
 * to left through a chain of converters, where the first one that succeeds wins. For any other
 * language they delegate to the Compatible methods: ConvertFromUiCompatible tokenizes with the
 * Parse helpers in a fixed order, and ConvertForUiCompatible applies three regex passes. Names are
 * looked up through ByName and ids through the list itself.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  public static class domExpressionHelper
  {
    /// <summary>Converts text from UI-compatible form to optfile-compatible (each field's value is used)</summary>
    /// <param name="a_value">Text to convert</param>
    /// <param name="a_list">List of parameters, used for replacing parameter names with parameter IDs</param>
    /// <param name="a_accessFunc">Name accessor function to write</param>
    /// <returns>Converted text</returns>
    public static string ConvertFromUiCompatible(string a_value,
      domParameterList a_list, string a_accessFunc)
    {
      if (string.IsNullOrEmpty(a_value))
      {
        return string.Empty;
      }

      // Only trailing whitespace is trimmed here; leading whitespace is removed token by token
      // inside the loop.
      var sValue = a_value.TrimEnd();

      // Pre-pass: a quoted UI reference such as "%p(Depth)%" whose name is in the list becomes
      // "%pr(12)%" (Depth having id 12); unknown names keep their text. This regex is
      // case-sensitive, unlike the similar one in ParseString.
      Regex reCheckString = new Regex(string.Format("\"{0}([\\w\\d_ ]+){1}\"", Regex.Escape(ParameterPrefixUI), Regex.Escape(ParameterPostfixUI)),
        RegexOptions.CultureInvariant);
      sValue = reCheckString.Replace(sValue, m => a_list.ContainsName(m.Groups[1].Value)
        ? string.Format("\"{0}{1}{2}\"", ParameterPrefix, a_list.ByName[m.Groups[1].Value].Id, ParameterPostfix) : m.Value);

      var sOutput = string.Empty;
      // Each pass strips leading whitespace (which is not copied to sOutput) and lets the first
      // helper that accepts the head of sValue consume it and append its output. The order
      // matters: for example, a listed parameter spelled like a math function is taken by
      // ParseParameter first. SkipKeyword always consumes at least one character, so the loop
      // ends.
      while (!string.IsNullOrEmpty(sValue))
      {
        sValue = sValue.TrimStart();
        if (string.IsNullOrEmpty(sValue))
        {
          break;
        }

        if (ParseOperator(ref sValue, ref sOutput))
          continue;

        if (ParseParameter(a_list, a_accessFunc, ref sValue, ref sOutput))
          continue;

        if (ParseFunction(ref sValue, ref sOutput))
          continue;

        if (ParseNumber(ref sValue, ref sOutput))
          continue;

        if (ParseString(a_list, ref sValue, ref sOutput))
          continue;

        SkipKeyword(ref sValue, ref sOutput);
      }

      return sOutput;
    }

    /// <summary>Converts text from optfile-compatible form to UI-compatible (name or param/cmd IDs are used)</summary>
    /// <param name="a_value">Text to convert</param>
    /// <param name="a_parametersList">List of parameters, used for replacing parameter IDs in UI Expressions</param>
    /// <returns>Converted text</returns>
    public static string ConvertForUiCompatible(string a_value, domParameterList a_parametersList, string a_parameterAccessCommand)
    {
      if (string.IsNullOrEmpty(a_value))
      {
        return string.Empty;
      }

      string sRest = a_value;
      string sResult = string.Empty;
      Match match = null;

      // Pass 1: a whole GetParam("%pr(id)%") or activeTableObject.GetParameter(...) call with a
      // known id, matched case-insensitively, becomes a bare %p(name)%; e.g. GetParam("%pr(12)%")
      // * 2 gives %p(Depth)% * 2. Calls with unknown ids are copied unchanged.
      Regex regex = new Regex("(GetParam|activeTableObject\\.GetParameter)\\s*\\(\\s*\"\\%pr\\(([\\w\\d]+)\\)\\%\"\\s*\\)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
      match = regex.Match(sRest);
      // Each iteration moves the text up to the end of the match from sRest into sResult and
      // searches only the remainder, so replaced text is never rescanned.
      while (match.Success)
      {
        domParameterBase param;
        if (a_parametersList.TryGetValue(match.Groups[2].Value, out param))
        {
          sResult = sResult + sRest.Substring(0, match.Index) + ParameterPrefixUI + param.Name + ParameterPostfixUI;
        }
        else
        {
          sResult += sRest.Substring(0, match.Index + match.Length);
        }
        sRest = sRest.Substring(match.Index + match.Length);
        match = regex.Match(sRest);
      }
      // Recombine so that the next pass sees the whole text.
      sRest = sResult + sRest;
      sResult = string.Empty;

      // Pass 2: remaining quoted ids, e.g. "%pr(12)%", become %p(Depth)% with the quotes dropped.
      regex = new Regex("\"\\%pr\\(([\\w\\d]+)\\)\\%\"", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
      match = regex.Match(sRest);
      while (match.Success)
      {
        domParameterBase param;
        if (a_parametersList.TryGetValue(match.Groups[1].Value, out param))
        {
          sResult = sResult + sRest.Substring(0, match.Index) + ParameterPrefixUI + param.Name + ParameterPostfixUI;
        }
        else
        {
          sResult += sRest.Substring(0, match.Index + match.Length);
        }
        sRest = sRest.Substring(match.Index + match.Length);
        match = regex.Match(sRest);
      }
      sRest = sResult + sRest;
      sResult = string.Empty;

      // Pass 3: every math call is reduced to its lower-case name without a Math. prefix, e.g.
      // Math.Sqrt ( becomes sqrt(, and whitespace before the parenthesis is removed.
      match = m_function.Match(sRest);
      while (match.Success)
      {
        sResult += sRest.Substring(0, match.Index);
        sResult += match.Groups[2].Value.ToLowerInvariant();
        sResult += "(";
        sRest = sRest.Substring(match.Index + match.Length);
        match = m_function.Match(sRest);
      }

      return sResult + sRest;
    }

    /// <summary>Converts text from UI form to optfile form (each field's value is used)</summary>
    /// <param name="a_value">Text to convert</param>
    /// <param name="a_list">List of parameters, used for replacing parameter names with parameter IDs</param>
    /// <param name="a_accessFunc">Name accessor function to write</param>
    /// <param name="a_language">The language in which the user formula is written (JScript or Compatiblity mode)</param>
    /// <returns>Converted text</returns>
    public static string ConvertFromUi(string a_value,
      domParameterList a_list, domCommandList a_cmdList,
      string a_accessFunc, eLanguage a_language,
      string a_cmdFunc = "StandardResponse")
    {
      if (string.IsNullOrEmpty(a_value))
      {
        return string.Empty;
      }

      var keys = new Dictionary<int, string>();

      if (a_language == eLanguage.JScript)
      {
        var parser = new JScriptExpression.Parser(a_value);
        parser.Parse();

        // On any parse error the input is returned unchanged, so a formula that does not parse is
        // kept exactly as typed.
        if (parser.errors.count > 0)
        {
          return a_value;
        }

        // m_keys maps a start position in a_value to the token text found there; each converter
        // below checks that token and rewrites strOut around that position.
        keys = parser.m_keys;
      }
      else
      {
        return ConvertFromUiCompatible(a_value, a_list, a_accessFunc);
      }

      var lKeys = new List<int>(keys.Keys);
      lKeys.Sort();

      var strOut = a_value;
      // Going from the highest position down means that a replacement which changes length only
      // shifts text after it, which has already been handled, so the remaining positions still
      // point at their tokens.
      for (var k = lKeys.Count - 1; k >= 0; k--) //We're using this for-cycle trick to be sure we're replacing right to left
      {
        var iPos = lKeys[k];
        var val = keys[iPos];
        // The first converter that returns true ends the chain for this token. The order is: math
        // function; GetParam-style call with a quoted argument, for parameters and then for
        // commands; bare %p(name)% and %b(name)%; and finally quoted "%p(name)%" and "%b(name)%".
        if (!ConvertMathFunc(iPos, val, ref strOut, true))
        {
          if (!ConvertGetNamedObject(iPos, val, a_list, a_accessFunc, true, "pr", m_reStringParamId, m_reStringParamName, ref strOut))
          {
            if (!ConvertGetNamedObject(iPos, val, a_cmdList, a_cmdFunc, true, "br", m_reStringCmdId, m_reStringCmdName, ref strOut))
            {
              if (!ParseExplicitNamedObject(iPos, val, a_list, a_accessFunc, "pr", m_reExplicitParam, ref strOut))
              {
                if (!ParseExplicitNamedObject(iPos, val, a_cmdList, a_cmdFunc, "br", m_reExplicitCmd, ref strOut))
                {
                  if (!ParseNamedObject(iPos, val, a_list, "pr", m_reStringParamName, true, ref strOut))
                  {
                    ParseNamedObject(iPos, val, a_cmdList, "br", m_reStringCmdName, true, ref strOut);
                  }
                }
              }
            }
          }
        }
      }

      return strOut;
    }

    private static bool ParseExplicitNamedObject<C>(int a_pos, string a_text, domNamedElementList<C, domOptfile, IOptfileVisitor> a_list, string a_accessFunc, string a_sPrefix, Regex a_reExplicitElement, ref string a_result) where C : domNamedElement<IOptfileVisitor>
    {
      Match match = a_reExplicitElement.Match(a_text);

      // The pattern must match at the token's start, and the whole token span, a_text.Length
      // characters from a_pos, is replaced. E.g. the token %p(Depth)% at position 4 of x +
      // %p(Depth)%, with accessor GetParam, gives x + GetParam("%pr(12)%").
      if (match.Success && match.Index == 0)
      {
        string sName = match.Groups[1].Value;
        C element;
        if (a_list.ByName.TryGetValue(sName, out element))
        {
          a_result = string.Format("{0}{1}(\"%{2}({3})%\"){4}", a_result.Substring(0, a_pos), a_accessFunc, a_sPrefix, element.Id, a_result.Substring(a_pos + a_text.Length));
          return true;
        }
      }

      return false;
    }

    private static bool ParseNamedObject<C>(int a_pos, string a_text, domNamedElementList<C, domOptfile, IOptfileVisitor> a_list, string a_sPrefix, Regex a_regEx, bool a_bIsFromUi, ref string a_result) where C : domNamedElement<IOptfileVisitor>
    {
      Match match = a_regEx.Match(a_text);

      if (match.Success && match.Index == 0)
      {
        string sName = match.Groups[1].Value;

        // From UI, the captured text is a name, checked with ContainsName and written as its id;
        // otherwise it is an id, checked with ContainsKey and written as its name. The result
        // stays quoted: with prefix pr, "%p(Depth)%" becomes "%pr(12)%", and with prefix p the
        // reverse happens.
        if (a_bIsFromUi ? a_list.ContainsName(sName) : a_list.ContainsKey(sName))
        {
          a_result = string.Format("{0}\"%{1}({2})%\"{3}", a_result.Substring(0, a_pos), a_sPrefix, a_bIsFromUi ? a_list.ByName[sName].Id : a_list[sName].Name, a_result.Substring(a_pos + a_text.Length));
          return true;
        }
      }

      return false;
    }

    /// <summary>Replaces even connected functions
    /// For example, for "Abs.Test" if you only want to detect "Abs"</summary>
    private static void ReplaceFunc(int a_pos, string a_key, string a_replacement, ref string a_text)
    {
      string sLastText = a_text.Substring(0, a_pos);
      string sCurrentText = a_text.Substring(a_pos);

      // Each dot-separated segment of a_key must follow in order from a_pos, matched
      // case-insensitively, with spaces or tabs allowed around the dots; if any segment is
      // missing, the text is left untouched. E.g. the key Math.abs over Math . ABS(x) matches Math
      // . ABS, and that span is replaced, leaving (x).
      string[] keys = a_key.Split(new[] { '.' });
      for (int t = 0; t < keys.Length; t++)
      {
        sCurrentText = sCurrentText.TrimStart(new[] { ' ', '\t' });
        if (t > 0)
        {
          if (sCurrentText[0] != '.')
            return;
          sCurrentText = sCurrentText.Substring(1);
          sCurrentText = sCurrentText.TrimStart(new[] { ' ', '\t' });
        }
        if (sCurrentText.IndexOf(keys[t], System.StringComparison.OrdinalIgnoreCase) != 0)
          return;
        sCurrentText = sCurrentText.Substring(keys[t].Length);
      }

      a_text = sLastText + a_replacement + sCurrentText;
    }

    private static bool ConvertMathFunc(int a_pos, string a_func, ref string a_text, bool a_bIsFromUI)
    {
      Match m = m_reMathFunc.Match(a_func);
      // The token must be exactly a math name, optionally Math.-prefixed. From UI, abs or Math.abs
      // becomes Math.abs; toward UI, Math.abs becomes abs, keeping the name's case as written.
      // True is returned whenever the pattern matches, even if ReplaceFunc leaves the text
      // unchanged, so the rest of the chain is skipped.
      if (m.Success && m.Index == 0 && m.Length == a_func.Length)
      {
        string sReplacement = a_bIsFromUI ? "Math." + m.Groups[2] : m.Groups[2].ToString();
        ReplaceFunc(a_pos, a_func, sReplacement, ref a_text);
        return true;
      }
      return false;
    }

    private static bool ConvertGetNamedObject<C>(int a_pos, string a_func, domNamedElementList<C, domOptfile, IOptfileVisitor> a_list, string a_accessFunc, bool a_bIsFromUI,
      string a_sPrefix, Regex a_reElementId, Regex a_reElementName, ref string a_text) where C : domNamedElement<IOptfileVisitor>
    {
      // Only these three exact, case-sensitive call names are handled, whatever a_accessFunc is.
      if (!a_func.Equals("GetParam") &&
        !a_func.Equals("activeTableObject.GetParameter") &&
        !a_func.Equals("StandardResponse"))
      {
        return false;
      }

      var sLastText = a_text.Substring(0, a_pos);
      // Ignoring spaces and tabs, the text after the call name must be an opening parenthesis, a
      // quoted argument and a closing parenthesis; anything else returns false.
      var sCurrentText = a_text.Substring(a_pos + a_func.Length).TrimStart(new[] { ' ', '\t' });

      if (sCurrentText[0] != '(')
      {
        return false;
      }

      sCurrentText = sCurrentText.Substring(1).TrimStart(new[] { ' ', '\t' });

      if (sCurrentText[0] != '"')
      {
        return false;
      }

      int iNext = sCurrentText.IndexOf('"', 1);
      if (iNext < 0)
      {
        return false;
      }

      var sParameterName = sCurrentText.Substring(1, iNext - 1);

      C namedElement;
      // A plain name is tried first. Failing that, the quoted argument is tried against the
      // caller's name pattern and then its id pattern. A form that matches but refers to an
      // unknown element fails at once, and text that matches neither form leaves namedElement
      // null.
      if (!a_list.ByName.TryGetValue(sParameterName, out namedElement))
      {
        Match match = a_reElementName.Match(sCurrentText);
        if (match.Success && match.Index == 0 &&
          !a_list.ByName.TryGetValue(match.Groups[1].ToString(), out namedElement))
        {
          return false;
        }

        match = a_reElementId.Match(sCurrentText);
        if (match.Success && match.Index == 0 &&
          !a_list.TryGetValue(match.Groups[1].ToString(), out namedElement))
        {
          return false;
        }

        if (namedElement == null)
        {
          return false;
        }
      }

      sCurrentText = sCurrentText.Substring(iNext + 1).TrimStart(new[] { ' ', '\t' });

      if (sCurrentText[0] != ')')
      {
        return false;
      }

      // From UI, the argument becomes an id and the closing parenthesis is kept from sCurrentText:
      // GetParam("Depth") becomes GetParam("%pr(12)%") with the given accessor. Toward UI, the
      // whole call collapses to %p(Depth)%, and Substring(1) drops the closing parenthesis.
      if (a_bIsFromUI)
      {
        a_text = sLastText + a_accessFunc + "(\"%" + a_sPrefix + "(" + namedElement.Id + ")%\"" + sCurrentText;
      }
      else
      {
        a_text = sLastText + "%" + a_sPrefix + "(" + namedElement.Name + ")%" + sCurrentText.Substring(1);
      }

      return true;
    }

    /// <summary>Converts text from optfile form to UI form (name or param/cmd IDs are used)</summary>
    /// <param name="a_value">Text to convert</param>
    /// <param name="a_paramList">List of parameters, used for replacing parameter IDs in UI Expressions</param>
    /// <param name="a_cmdList">List of commands, used for replacing command IDs in UI Expressions</param>
    /// <param name="a_accessFunc">Name accessor function to detect</param>
    /// <param name="a_language">The language in which the user formula is written (JScript or Compatiblity mode)</param>
    /// <returns>Converted text</returns>
    public static string ConvertForUi(string a_value,
      domParameterList a_paramList, domCommandList a_cmdList,
      string a_accessFunc, eLanguage a_language,
      string a_cmdFunc = "StandardResponse")
    {
      var keys = new Dictionary<int, string>();

      if (a_language == eLanguage.JScript)
      {
        var parser = new JScriptExpression.Parser(a_value);
        parser.Parse();

        if (parser.errors.count > 0)
        {
          return a_value;
        }

        keys = parser.m_keys;
      }
      else
      {
        return ConvertForUiCompatible(a_value, a_paramList, a_accessFunc);
      }

      var lKeys = new List<int>(keys.Keys);
      lKeys.Sort();

      var strOut = a_value;

      // Same right-to-left rewrite as ConvertFromUi, but turning ids back into names; no
      // bare-reference step is tried in this direction.
      for (var k = lKeys.Count - 1; k >= 0; k--) //We're using this for-cycle trick to be sure we're replacing right to left
      {
        var iPos = lKeys[k];
        var val = keys[iPos];
        if (!ConvertMathFunc(iPos, val, ref strOut, false))
        {
          if (!ConvertGetNamedObject(iPos, val, a_paramList, a_accessFunc, false, "p", m_reStringParamId, m_reStringParamName, ref strOut))
          {
            if (!ConvertGetNamedObject(iPos, val, a_cmdList, a_cmdFunc, false, "b", m_reStringCmdId, m_reStringCmdName, ref strOut))
            {
              if (!ParseNamedObject(iPos, val, a_paramList, "p", m_reStringParamId, false, ref strOut))
              {
                ParseNamedObject(iPos, val, a_cmdList, "b", m_reStringCmdId, false, ref strOut);
              }
            }
          }
        }
      }

      return strOut;
    }

    #region Generation

    /// <summary>Parses an operator</summary>
    private static bool ParseOperator(ref string a_src, ref string a_dest)
    {
      // Takes the longest run of characters that cannot start any other token (anything but a
      // letter, digit, space, underscore, quote or percent sign); e.g. from )*(x it copies )*( and
      // leaves x.
      int i = 0;
      while (i < a_src.Length &&
        !Char.IsLetterOrDigit(a_src[i]) &&
        a_src[i] != ' ' &&
        a_src[i] != '_' &&
        a_src[i] != '"' &&
        a_src[i] != '\'' &&
        a_src[i] != '%')
      {
        i++;
      }

      if (i > 0)
      {
        a_dest += a_src.Substring(0, i);
        a_src = a_src.Substring(i);
        return true;
      }

      return false;
    }

    /// <summary>Parses functions</summary>
    private static bool ParseFunction(ref string a_src, ref string a_dest)
    {
      Match match = m_function.Match(a_src);

      // Consumes the name and its opening parenthesis and writes a lower-case, Math.-prefixed
      // call: ABS (x) yields Math.abs( and leaves x).
      if (match.Success && match.Index == 0)
      {
        a_dest += "Math.";
        a_dest += match.Groups[2].Value.ToLowerInvariant();
        a_dest += "(";
        a_src = a_src.Substring(match.Length);
        return true;
      }

      return false;
    }

    /// <summary>Parses a number</summary>
    private static bool ParseNumber(ref string a_src, ref string a_dest)
    {
      // Accepts integers and decimals, with or without a leading digit, plus an optional exponent,
      // so 1.5e-3 is copied as one token. A sign is not part of the number; ParseOperator takes
      // it.
      Match match = m_number.Match(a_src);

      if (match.Success && match.Index == 0)
      {
        a_dest += match.Value;
        a_src = a_src.Substring(match.Length);
        return true;
      }

      return false;
    }

    /// <summary>Parses a string</summary>
    private static bool ParseString(domParameterList a_list, ref string a_src, ref string a_dest)
    {
      if (!string.IsNullOrEmpty(a_src) && a_src[0] != '"' && a_src[0] != '\'')
      {
        return false;
      }

      // A quoted %p(name)% with a known name, matched case-insensitively, is written as a
      // parenthesised id string, e.g. "%P(Depth)%" gives ("%pr(12)%"); an unknown name is copied
      // as it is.
      Regex reCheckString = new Regex(string.Format("\"{0}([\\w\\d_ ]+){1}\"", Regex.Escape(ParameterPrefixUI), Regex.Escape(ParameterPostfixUI)), RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
      Match match = reCheckString.Match(a_src);
      if (match.Success && match.Index == 0)
      {
        domParameterBase param;
        if (a_list.ByName.TryGetValue(match.Groups[1].ToString(), out param))
        {
          a_dest += "(\"" + ParameterPrefix + param.Id + ParameterPostfix + "\")";
        }
        else
        {
          a_dest += match.Value;
        }
        a_src = a_src.Substring(match.Length);
        return true;
      }

      // Otherwise copies a single- or double-quoted literal up to its matching quote, skipping any
      // character that follows a backslash; an unterminated literal takes the rest of the input.
      char quote = a_src[0];
      int iNext = 1;
      while (iNext < a_src.Length)
      {
        if (a_src[iNext] == '\\')
        {
          iNext += 2;
        }
        else if (a_src[iNext] == quote)
        {
          iNext++;
          break;
        }
        else
        {
          iNext++;
        }
      }

      if (iNext >= a_src.Length)
      {
        a_dest += a_src;
        a_src = string.Empty;
      }
      else
      {
        a_dest += a_src.Substring(0, iNext);
        a_src = a_src.Substring(iNext);
      }
      return true;
    }

    /// <summary>Parses parameters</summary>
    private static bool ParseParameter(domParameterList a_list, string a_accessFunc, ref string a_src, ref string a_dest)
    {
      domParameterBase param = null;
      Match match = null;

      // Form 1: a bare %p(name)% at the start is wrapped in the accessor call. A known name
      // becomes its id and an unknown name is kept in UI form; e.g. %p(Depth)% gives
      // GetParam("%pr(12)%") for accessor GetParam.
      Regex detectParameterbyID = new Regex(string.Format("{0}([\\w\\d_ ]+){1}", Regex.Escape(ParameterPrefixUI), Regex.Escape(ParameterPostfixUI)), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
      match = detectParameterbyID.Match(a_src);
      if (match.Success && match.Index == 0)
      {
        if (match.Groups[1].ToString() == ParameterPrefix)
        {
          a_dest += a_accessFunc + "(\"" + ParameterPrefix + match.Groups[1].ToString() + ParameterPostfix + "\")";
        }
        else if (a_list.ByName.TryGetValue(match.Groups[1].ToString(), out param))
        {
          a_dest += a_accessFunc + "(\"" + ParameterPrefix + param.Id + ParameterPostfix + "\")";
        }
        else
        {
          a_dest += a_accessFunc + "(\"" + ParameterPrefixUI + match.Groups[1] + ParameterPostfixUI + "\")";
        }
        a_src = a_src.Substring(match.Length);
        return true;
      }

      // Form 2: an existing GetParam or activeTableObject.GetParameter call, up to the closing
      // quote of its argument, which may be a plain name or be wrapped in %p( )% or %pr( )%. Only
      // this opening part is rewritten; the call's closing parenthesis stays in a_src and
      // ParseOperator copies it later.
      Regex detectGetParamFunc = new Regex("(GetParam|activeTableObject\\.GetParameter)\\s*\\(\\s*[\\\"\\'](%pr?\\()?([\\w\\d_ ]+)(\\)%)?[\\\"']",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
      match = detectGetParamFunc.Match(a_src);
      if (match.Success && match.Index == 0)
      {
        if (match.Groups[2].ToString() == ParameterPrefix)
        {
          a_dest += a_accessFunc + "(\"" + ParameterPrefix + match.Groups[3].ToString() + ")%\"";
        }
        else if (a_list.ByName.TryGetValue(match.Groups[3].ToString(), out param))
        {
          a_dest += a_accessFunc + "(\"" + ParameterPrefix + param.Id + ")%\"";
        }
        else
        {
          a_dest += a_accessFunc + "(\"" + ParameterPrefixUI + match.Groups[3] + ")%\"";
        }
        a_src = a_src.Substring(match.Length);
        return true;
      }

      // Form 3: a plain name, which may contain spaces. The run of letters, digits, spaces and
      // underscores is tried whole, then cut back at each space from the right until a listed name
      // matches. E.g. for Feed Rate + 1 the run is "Feed Rate "; if that fails, "Feed Rate" is
      // tried, and on a match only those 9 characters are consumed.
      int i = 0;
      while (i < a_src.Length && (Char.IsLetterOrDigit(a_src[i]) || a_src[i] == ' ' || a_src[i] == '_'))
      {
        i++;
      }

      string nameParam = (i < a_src.Length) ? a_src.Substring(0, i) : a_src;

      if (!a_list.ByName.TryGetValue(nameParam, out param))
      {
        i--;
        while (i > 0)
        {
          if (Char.IsLetterOrDigit(a_src[i]) || a_src[i] == '_')
          {
            i--;
          }
          else if (a_src[i] == ' ')
          {
            nameParam = a_src.Substring(0, i);
            if (a_list.ByName.TryGetValue(nameParam, out param))
            {
              break;
            }
            i--;
            nameParam = string.Empty;
          }
          else
          {
            break;
          }
        }
      }

      if (!string.IsNullOrEmpty(nameParam) && param != null)
      {
        // This form writes a GetParam call regardless of a_accessFunc.
        a_dest += "GetParam(\"" + ParameterPrefix + param.Id + ParameterPostfix + "\")";
        a_src = a_src.Substring(nameParam.Length);
        return true;
      }

      // When nothing matches, nothing is consumed, and the caller goes on to ParseFunction.
      return false;
    }

    /// <summary>General parse method.  If nothing else worked, this will process a word</summary>
    private static bool SkipKeyword(ref string a_src, ref string a_dest)
    {
      // Starting at 1 means the first character is always taken, even a lone symbol such as %,
      // which keeps the conversion loop moving; letters, digits and underscores after it are taken
      // too, so foo.bar yields foo.
      int i = 1;
      while (i < a_src.Length && (Char.IsLetterOrDigit(a_src[i]) || a_src[i] == '_'))
      {
        i++;
      }

      a_dest += a_src.Substring(0, i);
      a_src = a_src.Substring(i);

      return true;
    }

    #endregion

    #region Static Fields

    /// <summary>
    /// The opening parenthesis is required, so a bare name such as max that is not called is not
    /// treated as a function.
    /// </summary>
    private static Regex m_function = new Regex("(Math\\.)?(abs|acos|asin|atan|ceil|cos|exp|floor|log|max|min|pow|round|sin|sqrt|tan)\\s*\\(", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    private static Regex m_number = new Regex("(\\d+\\.?\\d*|\\.\\d+)([eE][+-]?\\d+)?", RegexOptions.CultureInvariant);

    /// <summary>
    /// These patterns use the prefix properties below. Because those are getters returning
    /// constants, the static initializers can use them even though they are declared later. Name
    /// patterns allow spaces inside names; id patterns allow only word characters.
    /// </summary>
    private static Regex m_reExplicitParam = new Regex(Regex.Escape(ParameterPrefixUI) + "([\\w\\d_ ]+)" + Regex.Escape(ParameterPostfixUI), RegexOptions.CultureInvariant);
    private static Regex m_reStringParamName = new Regex("\"" + Regex.Escape(ParameterPrefixUI) + "([\\w\\d_ ]+)" + Regex.Escape(ParameterPostfixUI) + "\"", RegexOptions.CultureInvariant);
    private static Regex m_reStringParamId = new Regex("\"" + Regex.Escape(ParameterPrefix) + "([\\w\\d]+)" + Regex.Escape(ParameterPostfix) + "\"", RegexOptions.CultureInvariant);
    private static Regex m_reExplicitCmd = new Regex(Regex.Escape(CommandPrefixUI) + "([\\w\\d_ ]+)" + Regex.Escape(CommandPostfixUI), RegexOptions.CultureInvariant);
    private static Regex m_reStringCmdName = new Regex("\"" + Regex.Escape(CommandPrefixUI) + "([\\w\\d_ ]+)" + Regex.Escape(CommandPostfixUI) + "\"", RegexOptions.CultureInvariant);
    private static Regex m_reStringCmdId = new Regex("\"" + Regex.Escape(CommandPrefix) + "([\\w\\d]+)" + Regex.Escape(CommandPostfix) + "\"", RegexOptions.CultureInvariant);
    /// <summary>
    /// Same names as m_function but without the parenthesis; ConvertMathFunc requires it to match
    /// the whole token.
    /// </summary>
    private static Regex m_reMathFunc = new Regex("(Math\\.)?(abs|acos|asin|atan|ceil|cos|exp|floor|log|max|min|pow|round|sin|sqrt|tan)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    #endregion

    /// <summary>
    /// Optfile forms are %pr(id)% and %br(id)%, UI forms are %p(name)% and %b(name)%, and every
    /// kind shares the same )% closing.
    /// </summary>
    public static string ParameterPrefix { get { return "%pr("; } }
    public static string ParameterPostfix { get { return ")%"; } }

    public static string ParameterPrefixUI { get { return "%p("; } }
    public static string ParameterPostfixUI { get { return ParameterPostfix; } }

    public static string CommandPrefix { get { return "%br("; } }
    public static string CommandPostfix { get { return ParameterPostfix; } }

    public static string CommandPrefixUI { get { return "%b("; } }
    public static string CommandPostfixUI { get { return ParameterPostfix; } }

  }
}
