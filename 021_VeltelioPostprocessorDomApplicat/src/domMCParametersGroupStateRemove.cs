/*
 * Removes a state from a parameter group's state list as a compound command, first undoing what
 * depends on that state. The Parameters setter queues up to three commands in order. It
 * uninitialises the parameter when its initial value is the removed state, resets the matching
 * block items to a null value holder, and removes the state from the list. Init must run before
 * the setter, since it supplies the prototypes the setter clones.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  public class domMCParametersGroupStateRemove : domMCParametersGroupStatesBase
  {
    /// <summary>
    /// The command parameters are the state list and the state; applying removes the state by its
    /// Id, and undoing adds the same state object back.
    /// </summary>
    private static IModificationCommand s_mcRemoveState
      = domModificationManager.CreateSimpleReversible("remove group state internal",
      a_parameters => (a_parameters[0] as domGroupStateList).Remove((a_parameters[1] as domGroupState).Id),
      a_parameters => (a_parameters[0] as domGroupStateList).Add(a_parameters[1] as domGroupState));

    private string[] m_commandNames;
    private IModificationCommand m_mcUninitialise;
    private IModificationCommand m_mcChangeValue;

    public domMCParametersGroupStateRemove(string a_id, params string[] a_commandNames) : base(a_id)
    {
      m_commandNames = a_commandNames;
    }

    public override System.Collections.IList Parameters
    {
      set
      {
        m_stateList = value[0] as domGroupStateList;
        m_state = value[1] as domGroupState;
        // The state list's parent is the parameter value, whose parent is the parameter; two
        // levels above the parameter is the option file searched below.
        domParameterValueBase pvInfo = m_stateList.Parent;
        domParameterBase param = pvInfo.Parent;
        domOptfile optfile = param.Parent.Parent as domOptfile;

        if (pvInfo.IsInitialised && m_state.Id == pvInfo.InitialValue.ToString())
        {
          IModificationCommand mcUninit = m_mcUninitialise.Clone() as IModificationCommand;
          mcUninit.Parameters = new object[] {param, pvInfo.InitialValue, pvInfo.FirstOutput, pvInfo.InitialisationType};
          m_mcSequence.Add(mcUninit);
        }

        domFindResultList prmdll = domElementFinder.Instance.Find(
          param,
          optfile,
          ParamValueFilter);

        // One change-value command covers the whole result list, and none is queued when nothing
        // matches.
        if (prmdll.Count > 0)
        {
          IModificationCommand mcChanger = m_mcChangeValue.Clone() as IModificationCommand;
          mcChanger.Parameters = new object[] {prmdll, domFactory<domBlockListFactory>.Instance.CreateParameterValueHolderNull()};
          m_mcSequence.Add(mcChanger);
        }

        IModificationCommand mc = s_mcRemoveState.Clone() as IModificationCommand;
        mc.Parameters = new object[] {m_stateList, m_state};
        m_mcSequence.Add(mc);
      }
    }

    public override void Init(IModificationManager a_modificationManager)
    {
      m_mcUninitialise = a_modificationManager.Prototypes[m_commandNames[0]];
      m_mcUninitialise.Init(a_modificationManager);
      m_mcChangeValue = a_modificationManager.Prototypes[m_commandNames[1]];
      m_mcChangeValue.Init(a_modificationManager);
    }
  }
}
