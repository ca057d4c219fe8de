/*
 * Represents support for one cycle type as a list element. Name, resolved once from the type's
 * localised description, identifies the element, and Supported is its item value. Reading
 * Supported calls the supplied delegate, while writing it issues SupportedCycle with the cycle
 * type through Modifier.
 */
using System;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
  [AllowMerge]
  public class domSingleCycleWrapper : domWrapperBase
  {
    private eCycleType m_type;
    private string m_name;
    private Func<bool> m_value;

    public domSingleCycleWrapper(eCycleType a_type, Func<bool> a_value)
    {
      m_type = a_type;
      m_name = domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eCycleType), a_type);
      m_value = a_value;
    }

    [Comparable]
    [AllowMerge]
    [ListElementIdentifier]
    public string Name
    {
      get { return m_name; }
    }

    [Comparable]
    [AllowMerge]
    [ItemValue()]
    public bool Supported
    {
      get { return m_value(); }
      set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.SupportedCycle, m_type, value); }
    }    

    /// <summary>
    /// Copy sends SupportedCycle with this cycle type and the current Supported value through
    /// a_execMC rather than through Modifier.
    /// </summary>
    public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
    {
      a_execMC(eModificationCommand.SupportedCycle, m_type, Supported);
    }
  }
}
