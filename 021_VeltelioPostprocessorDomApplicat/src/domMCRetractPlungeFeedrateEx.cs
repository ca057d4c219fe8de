using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  /// <summary>
  /// Sets the retract plunge feedrate together with the flag of its usage.
  /// </summary>
  class domMCRetractPlungeFeedrateEx : domMCCompoundBase
  {
    protected IModificationCommand m_mcRetractPlungeFeedrate;
    protected IModificationCommand m_mcRetractUsePlungeFeedrate;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="a_id">Command identificator.</param>
    public domMCRetractPlungeFeedrateEx(string a_id) :
      base(a_id)
    {
    }
    /// <summary>
    /// Parameters of command.
    /// The array cooresponded to it:
    /// { feedrate - float, usePlungeFeedrate - bool }.
    /// </summary>
    public override IList Parameters
    {
      set
      {
        // The usage flag is queued before the plunge feedrate value, so commands run flag first.
        IModificationCommand l_mc = (m_mcRetractUsePlungeFeedrate.Clone() as IModificationCommand);

        l_mc.Parameters = new object[]
        {
          value[1]//usePlungeFeedrate
        };

        m_mcSequence.Add(l_mc);

        l_mc = (m_mcRetractPlungeFeedrate.Clone() as IModificationCommand);
        l_mc.Parameters = new object[]
        {
          value[0]//feedrte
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
      // Child prototypes are looked up by fixed names and must be registered before Init.
      m_mcRetractUsePlungeFeedrate = a_modificationManager.Prototypes["retract use plunge feedrate"];
      m_mcRetractUsePlungeFeedrate.Init(a_modificationManager);
      m_mcRetractPlungeFeedrate = a_modificationManager.Prototypes["retract plunge feedrate"];
      m_mcRetractPlungeFeedrate.Init(a_modificationManager);
    }
  }
}
