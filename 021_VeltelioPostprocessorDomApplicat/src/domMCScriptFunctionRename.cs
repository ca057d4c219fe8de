using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using System.Text.RegularExpressions;


namespace Veltelio.Postprocessor.Dom.Application
{
  /// <summary>
  /// Renames function and it user's references in the file script.
  /// </summary>
  public class domMCScriptFunctionRename : domMCCompoundBase
  {
    private string[] m_commandNames;
    private IModificationCommand m_mcScript;
    private IModificationCommand m_mcAdvanced;
    private IModificationCommand m_mcBlockItemValue;
    private IModificationCommand m_mcColumnValue;

    private IModificationCommand m_mcChangeBeforeProcessing;
    private IModificationCommand m_mcChangeAfterProcessing;

    private string m_name;
    private string m_text;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="a_id">Command identificator.</param>
    /// <param name="a_commandNames">Child command names.</param>
    public domMCScriptFunctionRename(string a_id, params string[] a_commandNames) :
      base(a_id)
    {
      m_commandNames = a_commandNames;
    }

    /// <summary>
    /// Parameters of command.
    /// The array cooresponded to it:
    /// { domFunction, name - string }.
    /// </summary>
    public override IList Parameters
    {
      set
      {
        // Function.
        domFunction l_function = value[0] as domFunction;


        // Check for renaming opportunity.

        // Equal.
        m_name = value[1].ToString().Trim();

        // Renaming to the same name, after trimming, is rejected as a no-op.
        if (l_function.Name.Equals(m_name))
        {
          throw new domExceptionNull();
        }

        // Bad name.
        domNameChecker<domNameCheckerOfFunction>.Instance.Check(m_name);

        // Already exist.
        if ((l_function.Parent as domFunctionList).ContainsKey(m_name))
        {
          throw new domExceptionBadName(Veltelio.Postprocessor.CommonResources.Properties.Strings.s71632001, m_name);
        }

        // Is inside text.
        m_text = ((l_function.Parent as domFunctionList).Parent as
          domScript).Text;

        // JSON scripts are matched case-insensitively; other languages are matched with exact
        // case.
        RegexOptions l_regexOptions = RegexOptions.CultureInvariant;

        if (((l_function.Parent as domFunctionList).Parent as domScript).Language ==
          eLanguage.VBScript)
        {
          l_regexOptions |= RegexOptions.IgnoreCase;
        }

        // Word boundaries keep longer identifiers that contain the old name from matching.
        Regex l_regex = new Regex(@"\b" + l_function.Name + @"\b", l_regexOptions);
        domOptfile l_diptface = ((l_function.Parent as domFunctionList).Parent as
          domScript).Parent as domOptfile;

        // NameReplacer reads m_text to skip matches inside string literals, so m_text must hold
        // the script text before this call.
        string l_newText = l_regex.Replace(l_diptface.Script.Text, new
          MatchEvaluator(NameReplacer));

        m_text = string.Empty;

        // If no occurrence outside strings changed, there is nothing to rename and the command is
        // rejected.
        if (l_diptface.Script.Text.Equals(l_newText))
        {
          throw new domExceptionNull();
        }


        // Now we are sure that the renaming is both needed and allowed.


        // Change references in event handler.
        if (l_diptface.Script.OnBeforePostprocessing == l_function.Id)
        {
          IModificationCommand l_mc = (m_mcChangeBeforeProcessing.Clone()
            as IModificationCommand);

          l_mc.Parameters = new object[]
          {
            m_name
          };

          m_mcSequence.Add(l_mc);
        }

        if (l_diptface.Script.OnAfterPostprocessing == l_function.Id)
        {
          IModificationCommand l_mc = (m_mcChangeAfterProcessing.Clone()
            as IModificationCommand);

          l_mc.Parameters = new object[]
          {
            m_name
          };

          m_mcSequence.Add(l_mc);
        }

        IModificationCommand l_mcScript = (m_mcScript.Clone() as IModificationCommand);

        l_mcScript.Parameters = new object[]
        {
          l_newText
        };

        m_mcSequence.Add(l_mcScript);

        // Script text, handlers and then each referencing element are queued in this order.
        domElementFinder l_finder = new domElementFinder();
        List<object> l_list = l_finder.Find(l_function, l_diptface);

        foreach (object l_item in l_list)
        {
          ParseResults(l_item);
        }
      }
    }

    /// <summary>
    /// Return true if the poind is inside string.
    /// </summary>
    /// <param name="a_pos">Position.</param>
    /// <returns>True if the poind is inside string.</returns>
    private bool isString(int a_pos)
    {
      // Backward search for begining of line and last string limitter.
      int l_pos = -1;

      // Scans the current line from its start, toggling inside/outside at each quote; the opening
      // quote type (single or double) decides which quote closes the string.
      if (a_pos > 0)
      {
        // For position 0 the scan starts at -1, i.e. the text start.
        l_pos = m_text.LastIndexOf('\n', a_pos, a_pos);
      }
      bool l_tSearch = false;
      char l_limit = '\"';

      while (l_pos < a_pos)
      {
        if (l_tSearch)
        {
          l_pos = m_text.IndexOf(l_limit, l_pos + 1);

          if ((l_pos < 0) || (l_pos > a_pos))
            return l_tSearch;


          // A quote preceded by a backslash is escaped and does not close the string.
          if ((l_pos > 0) && (m_text[l_pos - 1] == '\\'))
          {
            ++l_pos;
            continue;
          }
        }
        else
        {
          l_pos = m_text.IndexOfAny(new char[] { '\'', '\"' }, l_pos + 1);

          if ((l_pos < 0) || (l_pos > a_pos))
            return l_tSearch;

          l_limit = m_text[l_pos];
        }

        l_tSearch = !l_tSearch;

        ++l_pos;
      }

      return l_tSearch;
    }

    /// <summary>
    /// Return name for replacement.
    /// </summary>
    /// <param name="a_match">Found occurrence of the old name.</param>
    /// <returns>The new name, or the match itself inside a string.</returns>
    private string NameReplacer(Match a_match)
    {
      // Occurrences inside string literals are kept unchanged.
      if (isString(a_match.Index))
      {
        return (a_match).Value;
      }

      return m_name;
    }

    /// <summary>
    /// Parse founded item.
    /// </summary>
    /// <param name="a_obj">Founded item.</param>
    private void ParseResults(object a_obj)
    {
      // Each kind of referencing element is routed to its own child prototype; items of other
      // types are ignored.
      if (a_obj is domCommandBase)
      {
        domCommandBase l_cmd = a_obj as domCommandBase;
        IModificationCommand l_mcFix = (m_mcAdvanced.Clone() as IModificationCommand);

        l_mcFix.Parameters = new object[]
          {
            l_cmd,
            m_name
          };

        m_mcSequence.Add(l_mcFix);
      }
      else if (a_obj is domColumnValueHolderFunction)
      {
        domColumnValueHolderFunction l_holder =
          a_obj as domColumnValueHolderFunction;

        IModificationCommand l_mcArrItem = (m_mcColumnValue.Clone() as
          IModificationCommand);

        l_mcArrItem.Parameters = new object[]
           {
            l_holder.Parent,
            m_name
           };

        m_mcSequence.Add(l_mcArrItem);
      }
      else if (a_obj is domParameterValueHolderFunction)
      {
        domParameterValueHolderFunction l_holder =
          a_obj as domParameterValueHolderFunction;

        IModificationCommand l_mcBrik = (m_mcBlockItemValue.Clone() as IModificationCommand);

        l_mcBrik.Parameters = new object[]
        {
          (l_holder.Parent as domBlockItemBase),
          m_name
        };

        m_mcSequence.Add(l_mcBrik);
      }
    }

    /// <summary>
    /// Init the obhect.
    /// </summary>
    /// <param name="a_modificationManager">Modification manager.
    /// Cannot be null.</param>
    public override void Init(IModificationManager a_modificationManager)
    {
      // The six child names must be given in this exact order: script, advanced, block item value,
      // column value, before-processing handler, after-processing handler.
      m_mcScript = a_modificationManager.Prototypes[m_commandNames[0]];
      m_mcScript.Init(a_modificationManager);

      m_mcAdvanced = a_modificationManager.Prototypes[m_commandNames[1]];
      m_mcAdvanced.Init(a_modificationManager);

      m_mcBlockItemValue = a_modificationManager.Prototypes[m_commandNames[2]];
      m_mcBlockItemValue.Init(a_modificationManager);

      m_mcColumnValue = a_modificationManager.Prototypes[m_commandNames[3]];
      m_mcColumnValue.Init(a_modificationManager);

      m_mcChangeBeforeProcessing = a_modificationManager.Prototypes[m_commandNames[4]];
      m_mcChangeBeforeProcessing.Init(a_modificationManager);

      m_mcChangeAfterProcessing = a_modificationManager.Prototypes[m_commandNames[5]];
      m_mcChangeAfterProcessing.Init(a_modificationManager);
    }
  }
}
