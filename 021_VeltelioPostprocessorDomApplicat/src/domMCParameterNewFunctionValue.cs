/*
 * Queues two child commands: one creates a script function and the other makes a parameter take
 * its value from that function. The Parameters setter builds a default body from the parameter's
 * value type and the script language. It then fills a clone of the new-function prototype and a
 * clone of the set-value prototype. Init must run first, because it fetches both prototypes by the
 * names given to the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  /// <summary>
  /// Assigns domScript style value to the specified parameter.
  /// </summary>
  public class domMCParameterNewFunctionValue : domMCCompoundBase
  {
    private string[] m_commandNames;
    private IModificationCommand m_mcNewFunction;
    private IModificationCommand m_mcSetValue;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="a_sId">Command id.</param>
    /// <param name="a_commandNames">Child command names.</param>
    public domMCParameterNewFunctionValue(string a_sId, params string[] a_commandNames) : base(a_sId)
    {
      m_commandNames = a_commandNames;
    }

    /// <summary>
    /// Parameters of command.
    /// The array corresponded to it:
    /// { domBlockItemParameter, function reference, function name, domScript }.
    /// </summary>
    public override IList Parameters
    {

      set
      {
        domBlockItemParameter l_brik = value[0] as domBlockItemParameter;
        // Default text: group and string values are quoted, integer and real values become "0",
        // and any other type keeps its default value's text.
        string l_total = l_brik.Reference.ParameterValue.DefaultValue.ToString();
        if ((l_brik.Reference.ValueType == eValueType.Group)
          || (l_brik.Reference.ValueType == eValueType.String))
        {
          l_total = "\"" + l_total + "\"";
        }
        else if ((l_brik.Reference.ValueType == eValueType.Integer)
          || (l_brik.Reference.ValueType == eValueType.Real))
        {
          l_total = "0";
        }
        
        domScript l_script = value[3] as domScript;
        string l_ref = value[1].ToString();
        // JScript gets a body that declares out and returns it. Other languages get an assignment,
        // so reference "f1" with total "0" gives "f1 = 0".
        string l_return = l_script.Language == eLanguage.JScript
          ? "var out = " + l_total + ";" + Environment.NewLine + "  return out;" : l_ref + " = " + l_total;
        IModificationCommand l_mc = (m_mcNewFunction.Clone() as IModificationCommand);

        l_mc.Parameters = new object[]
        {
          l_ref,
          value[2],
          l_script.UiText,
          l_return
        };

        // The function is queued ahead of the assignment that refers to it by the same reference.
        m_mcSequence.Add(l_mc);

        l_mc = (m_mcSetValue.Clone() as IModificationCommand);

        l_mc.Parameters = new object[]
        {
          l_brik, domBlockListFactory.Instance.CreateParameterValueHolder(
          eParameterValueHolderType.Function, l_ref)
        };

        m_mcSequence.Add(l_mc);
      }
    }

    /// <summary>
    /// Init the obhect.
    /// </summary>
    /// <param name="a_modificationManager">Modification manager.
    /// Cannot be null.</param>
    public override void Init(IModificationManager a_modificationManager)
    {
      // The first name must be the new-function command and the second the set-value command.
      m_mcNewFunction = a_modificationManager.Prototypes[m_commandNames[0]];
      m_mcNewFunction.Init(a_modificationManager);
      m_mcSetValue = a_modificationManager.Prototypes[m_commandNames[1]];
      m_mcSetValue.Init(a_modificationManager);
    }
  }
}
