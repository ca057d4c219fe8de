/*
 * Presents the three join-up flags from an optfile's General section as comparable, mergeable
 * properties with display names. Getters read the stored optfile on every access. Setters never
 * write it directly but issue the matching join-up modification command through Modifier. A new
 * value therefore appears in the getter only once that command has updated the same optfile.
 */
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using System.ComponentModel;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
  public class domJoinUpWrapper : domWrapperBase
  {
    private domOptfile m_obj;

    public domJoinUpWrapper(domOptfile a_obj)
    {
      m_obj = a_obj;
    }

    [Comparable]
    [AllowMerge]
    [DisplayName("Join Up Before Tool Change")]
    public bool JoinUpBeforeToolChange
    {
      get { return m_obj.General.JoinUpBeforeToolChange; }
      set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.JoinUpBeforeToolChange, value); }
    }

    [Comparable]
    [AllowMerge]
    [DisplayName("Join Up After Tool Change")]
    public bool JoinUpAfterToolChange
    {
      get { return m_obj.General.JoinUpAfterToolChange; }
      set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.JoinUpAfterToolChange, value); }
    }

    [Comparable]
    [AllowMerge]
    [DisplayName("Join Up No Tool Change")]
    public bool JoinUpNoToolChange
    {
      get { return m_obj.General.JoinUpNoToolChange; }
      set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.JoinUpNoToolChange, value); }
    }
  }
}
