using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  /// <summary>
  /// Sets the retract feedrate together with the flag of its usage.
  /// </summary>
  public class domMCRetractFeedrateEx : domMCCompoundBase
  {
    protected IModificationCommand m_mcRetractFeedrate;
    protected IModificationCommand m_mcUseSpecificRetractFeedrate;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="a_id">Command identificator.</param>
    public domMCRetractFeedrateEx(string a_id) :
      base(a_id)
    {
    }
    /// <summary>
    /// Parameters of command.
    /// The array cooresponded to it:
    /// { feedrate - float, useFeedrate - bool }.
    /// </summary>
    public override IList Parameters
    {
      set
      {
        // The usage flag is queued before the feedrate value, so commands run flag first.
        IModificationCommand l_mc = (m_mcUseSpecificRetractFeedrate.Clone() as IModificationCommand);

        l_mc.Parameters = new object[]
        {
          value[1]//useFeedrate
        };

        m_mcSequence.Add(l_mc);

        l_mc = (m_mcRetractFeedrate.Clone() as IModificationCommand);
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
      // Child prototypes are looked up by fixed names; a missing name throws from the dictionary
      // lookup during Init.
      m_mcUseSpecificRetractFeedrate = a_modificationManager.Prototypes["retract use feedrate"];
      m_mcUseSpecificRetractFeedrate.Init(a_modificationManager);
      m_mcRetractFeedrate = a_modificationManager.Prototypes["retract feedrate"];
      m_mcRetractFeedrate.Init(a_modificationManager);
    }
  }
}
