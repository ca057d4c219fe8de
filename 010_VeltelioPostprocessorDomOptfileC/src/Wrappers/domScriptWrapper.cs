/*
 * Presents a script's language and its before- and after-postprocessing hooks as comparable,
 * mergeable properties, plus the read-only UI text for comparison. Getters read the wrapped
 * domScript, while setters send only the command and the value, with no target object.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
  [AllowMerge]
  public class domScriptWrapper : domWrapperBase
  {
    public domScriptWrapper(domScript a_obj)
    {
      m_obj = a_obj;
    }

    [Comparable, AllowMerge, DisplayName("Language")]
    public eLanguage Language
    {
      get { return m_obj.Language; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.ScriptLanguage, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("On Before Postprocessing")]
    public string OnBeforePostprocessing
    {
      get { return m_obj.OnBeforePostprocessing; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.BeforePostprocessing, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("On After Postprocessing")]
    public string OnAfterPostprocessing
    {
      get { return m_obj.OnAfterPostprocessing; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.AfterPostprocessing, value);
      }
    }

    /// <summary>
    /// This property is compared but not merged: it has no setter, so a difference in the text is
    /// carried over through Copy.
    /// </summary>
    [Comparable]
    public string Text
    {
      get { return m_obj.UiText; }
    }

    public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
    {
      // The arguments go in the order UI text, after hook, then before hook, and the receiving
      // command must read them in that order.
      a_execMC(eModificationCommand.ComparerOptfileScript, m_obj.UiText, m_obj.OnAfterPostprocessing, m_obj.OnBeforePostprocessing);
    }

    private domScript m_obj;
  }
}
