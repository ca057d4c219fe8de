using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  /// <summary>
  /// Creates a new function and assigns it to the domOptfile's property.
  /// </summary>
  public class domMCPropertyNewFunction : domMCCompoundBase
  {
    private string[] m_commandNames;
    private IModificationCommand m_mcNewFunction;
    private IModificationCommand m_mcSetProperty;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="a_sId">Command id.</param>
    /// <param name="a_commandNames">Child command names.</param>
    public domMCPropertyNewFunction(string a_sId, params string[] a_commandNames) : base(a_sId)
    {
      m_commandNames = a_commandNames;
    }

    /// <summary>
    /// Parameters of command.
    /// The array cooresponded to it:
    /// { ref to property, name, text }.
    /// </summary>
    public override IList Parameters
    {
      set
      {
        //  Create new function.
        IModificationCommand l_mc = (m_mcNewFunction.Clone() as IModificationCommand);

        // The function body is left empty; value[0] serves both as the new function's reference
        // and, below, as the property value.
        l_mc.Parameters = new object[]
        {
          value[0],
          value[1],
          value[2],
          string.Empty
        };

        m_mcSequence.Add(l_mc);

        //  Set property.
        l_mc = (m_mcSetProperty.Clone() as IModificationCommand);

        // Runs after the creation command, so the property refers to a function created earlier in
        // the sequence.
        l_mc.Parameters = new object[]
        {
          value[0]
        };

        m_mcSequence.Add(l_mc);

        // The log line shows the command id and the quoted property reference.
        m_sLogText = m_sId + " : \"" + value[0] + "\"";
      }
    }

    /// <summary>
    /// Init the obhect.
    /// </summary>
    /// <param name="a_modificationManager">Modification manager.
    /// Cannot be null.</param>
    public override void Init(IModificationManager a_modificationManager)
    {
      m_mcNewFunction = a_modificationManager.Prototypes[m_commandNames[0]];
      m_mcNewFunction.Init(a_modificationManager);
      m_mcSetProperty = a_modificationManager.Prototypes[m_commandNames[1]];
      m_mcSetProperty.Init(a_modificationManager);
    }
  }
}
