/*
 * Changes a parameter's value type and brings the explicit values of block items that reference
 * the parameter in line with the new type, as one compound command. Init must run first, because
 * the Parameters setter clones the two prototype commands that Init looks up. The setter queues
 * the type change itself, then one command per affected block item: a value change when conversion
 * succeeds, or a reset to a null value holder when it throws.
 */
using System;
using System.Collections.Generic;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  public class domMCParameterChangeValueType : domMCCompoundBase
  {
    /// <summary>
    /// The command parameters are the parameter, the old value and the new value; applying sets
    /// index 2 and undoing restores index 1.
    /// </summary>
    private static IModificationCommand s_mcChangeValueType
      = domModificationManager.CreateSimpleReversible("change parameter value type internal",
      a_parameters => (a_parameters[0] as domParameterBase).ParameterValue = a_parameters[2] as domParameterValueBase,
      a_parameters => (a_parameters[0] as domParameterBase).ParameterValue = a_parameters[1] as domParameterValueBase);

    protected string[] m_commandNames;
    protected IModificationCommand m_mcBlockItemValue;
    protected IModificationCommand m_mcBlockItemValueType;
    private  domParameterBase m_param;

    public domMCParameterChangeValueType(string a_id, params string[] a_commandNames) : base(a_id)
    {
      m_commandNames = a_commandNames;
    }

    public override System.Collections.IList Parameters
    {
      set
      {
        m_mcSequence.Add(s_mcChangeValueType.Clone() as IModificationCommand);
        m_param = value[0] as domParameterBase;
        domParameterValueBase pvNew = value[1] as domParameterValueBase;
        m_mcSequence[0].Parameters = new object[] {m_param, m_param.ParameterValue, pvNew};

        // Searches from the parent of the parameter's list for elements that pass
        // ParamValueFilter.
        domFindResultList obfr = domElementFinder.Instance.Find(
          m_param,
          (m_param.Parent as domParameterList).Parent,
          ParamValueFilter);

        IValueConverter conv = new domValueConverter(pvNew.Type);
        foreach (object obj in obfr)
        {
          object newValue = null;
          IModificationCommand mc = null;
          domBlockItemParameter bip = obj as domBlockItemParameter;
          if (bip != null)
          {
            try
            {
              newValue = conv.ConvertTo(bip.ValueHolder.Value);
              // Items whose converted value equals the current one get no command.
              if (bip.ValueHolder.Value.Equals(newValue)) continue;
              mc = m_mcBlockItemValue.Clone() as IModificationCommand;
              mc.Parameters = new object[] {bip, newValue};
            }
            catch
            {
              // Any exception from conversion or comparison lands here, and the item's value
              // holder is replaced with a null holder instead of a converted value.
              mc = m_mcBlockItemValueType.Clone() as IModificationCommand;
              mc.Parameters = new object[] {bip, domFactory<domBlockListFactory>.Instance.CreateParameterValueHolderNull()};
            }
            m_mcSequence.Add(mc);
          }
        }
      }
    }

    public bool ParamValueFilter(object a_obj)
    {
      domBlockItemParameter bip = a_obj as domBlockItemParameter;
      if (bip != null && bip.Reference.Id.Equals(m_param.Id) &&
        bip.ValueHolder.Type == eParameterValueHolderType.Explicit)
      {
        return true;
      }
      return false;
    }

    public override void Init(IModificationManager a_modificationManager)
    {
      m_mcBlockItemValue = a_modificationManager.Prototypes[m_commandNames[0]];
      m_mcBlockItemValue.Init(a_modificationManager);
      m_mcBlockItemValueType = a_modificationManager.Prototypes[m_commandNames[1]];
      m_mcBlockItemValueType.Init(a_modificationManager);
    }
  }
}
