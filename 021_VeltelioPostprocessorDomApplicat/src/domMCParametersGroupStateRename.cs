/*
 * Renames a parameter group state and carries the new name into the places that use it, as a
 * compound command. The first queued command renames the state and also updates the parameter's
 * initial value when that value is the renamed state. If the list belongs to a parameter, the
 * setter then rewrites script SetParam calls that set that parameter to the old name. It also
 * queues a value change for each explicit block-item value equal to the old name. Init must run
 * first to supply the script and value prototypes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  public class domMCParametersGroupStateRename : domMCParametersGroupStatesBase
  {
    /// <summary>
    /// The command parameters are the state list, the old name and the new name; undo looks the
    /// state up by the new name and restores the old one, reverting the initial value the same way.
    /// </summary>
    private static IModificationCommand s_mcRenameGroup
      = domModificationManager.CreateSimpleReversible("rename group state internal",
      a_parameters =>
      {
        domGroupStateList stateList = a_parameters[0] as domGroupStateList;
        string oldName = a_parameters[1].ToString();
        string newName = a_parameters[2].ToString();
        stateList[oldName].Id = newName;
        // update initial value if it is set to that state
        if (stateList.Parent != null
          && stateList.Parent.IsInitialised
          && stateList.Parent.InitialValue.ToString() == oldName)
        {
          stateList.Parent.InitialValue = newName;
        }
      },
      a_parameters =>
      {
        domGroupStateList stateList = a_parameters[0] as domGroupStateList;
        string oldName = a_parameters[1].ToString();
        string newName = a_parameters[2].ToString();
        stateList[newName].Id = oldName;
        // update initial value if it is set to that state
        if (stateList.Parent != null
          && stateList.Parent.IsInitialised
          && stateList.Parent.InitialValue.ToString() == newName)
        {
          stateList.Parent.InitialValue = oldName;
        }
      });

    string[] m_comandNames;
    private IModificationCommand m_mcScript;
    private IModificationCommand m_mcBlockItemValue;
    private String m_oldStateName;
    private String m_newStateName;
    private string m_paramId;

    public domMCParametersGroupStateRename(string a_id, params string[] a_comandNames) : base(a_id)
    {
      m_comandNames = a_comandNames;
    }

    public override void Init(IModificationManager a_modificationManager)
    {
      m_mcScript = a_modificationManager.Prototypes[m_comandNames[0]];
      m_mcScript.Init(a_modificationManager);
      m_mcBlockItemValue = a_modificationManager.Prototypes[m_comandNames[1]];
      m_mcBlockItemValue.Init(a_modificationManager);
    }

    public override System.Collections.IList Parameters
    {
      set
      {
        m_stateList = value[0] as domGroupStateList;
        m_oldStateName = value[1].ToString();
        // Only the new name is trimmed, so the old name must match the existing state Id exactly
        // as given.
        m_newStateName = value[2].ToString().Trim();

        IModificationCommand mcState = s_mcRenameGroup.Clone() as IModificationCommand;
        mcState.Parameters = new object[] {m_stateList, m_oldStateName, m_newStateName};
        m_mcSequence.Add(mcState);

        // rename state change in data matrix
        if (m_stateList.Parent == null || m_stateList.Parent.Parent == null) return;
        domParameterBase param = m_stateList.Parent.Parent;
        m_paramId = param.Id;
        // Group 1 captures everything up to the opening quote of the state name, and Regex.Escape
        // makes the Id and old name match literally. For Id P1 and a rename from A to B,
        // SetParam("%pr(P1)%", "A" becomes SetParam("%pr(P1)%", "B".
        Regex r1 = new Regex(@"\b(SetParam\s*\(\s*""%pr\("
                            +Regex.Escape(param.Id)
                            +@"\)%""\s*,\s*"")"
                            +Regex.Escape(m_oldStateName)+"\"",
                            RegexOptions.CultureInvariant);
        domOptfile optfile = param.Parent.Parent as domOptfile;
        string newText = r1.Replace(optfile.Script.Text, NameReplacer);
        // A script command is queued only when at least one call was rewritten.
        if (!optfile.Script.Text.Equals(newText))
        {
          IModificationCommand mcScript = m_mcScript.Clone() as IModificationCommand;
          mcScript.Parameters = new object[] {newText};
          m_mcSequence.Add(mcScript);
        }

        domTextFinder finder = new domTextFinder();
        domFindResultList mtchs = finder.Find(m_oldStateName,
          new domFinderSettings(true, true, false, true, false),
          optfile);
        mtchs.ForEach(ParseResults);
      }
    }

    protected string NameReplacer(Match a_match)
    {
      return a_match.Groups[1] + m_newStateName + "\"";
    }

    /// <summary>
    /// Keeps only hits on block-item parameters that reference this parameter and hold an explicit
    /// value exactly equal to the old name; it relies on m_paramId having been set earlier in the
    /// setter.
    /// </summary>
    protected void ParseResults(object a_obj)
    {
      domFindTextInfo dfti = a_obj as domFindTextInfo;
      if (dfti == null) return;
      domBlockItemParameter bik = dfti.Element as domBlockItemParameter;
      if (bik == null) return;
      if (bik.Reference.Id == m_paramId &&
        bik.ValueHolder.Type == eParameterValueHolderType.Explicit &&
        bik.ValueHolder.Value.ToString() == m_oldStateName)
      {
        IModificationCommand mcValue = m_mcBlockItemValue.Clone() as IModificationCommand;
        mcValue.Parameters = new object[] {bik, m_newStateName};
        m_mcSequence.Add(mcValue);
      }
    }
  }
}
