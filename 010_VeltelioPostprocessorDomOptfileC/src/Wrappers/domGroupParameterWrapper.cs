/*
 * Adds a States property for parameters whose value is a group. Reading casts ParameterValue with
 * as, so a non-group value gives a wrapper over null; writing targets ParameterValue with a clone
 * of the incoming states.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
  public class domGroupParameterWrapper : domParameterWrapper
  {
    public domGroupParameterWrapper(domParameterBase a_obj)
      : base(a_obj)
    {
    }

    [Comparable, AllowMerge, DisplayName("States")]
    public domParameterValueGroupWrapper States
    {
      get { return new domParameterValueGroupWrapper(m_obj.ParameterValue as domParameterValueGroup); }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.GroupParameterStates, m_obj.ParameterValue, value.Value.States.Clone());
      }
    }
  }
}
