using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  /// <summary>
  /// Execute textHolder ChangeText methods and take into accunt simple
  /// MCTextChangeSimple-like objects cloning.
  /// </summary>
  public class domMCTextChange : domMCCompoundBase
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public domMCTextChange(string a_id) :
      base(a_id)
    {
    }

    /// <summary>
    /// Parameters of command.
    /// The array cooresponded to it:
    /// { ITextHolder, enumeration of domTextChangeInfo }.
    /// </summary>
    public override IList Parameters
    {
      set
      {
        // Break parameters.
        var l_arrayLength = value.Count;

        // The second element may be any enumerable; every item must be a domTextChangeInfo or the
        // foreach cast throws.
        var l_textHolder = value[0] as ITextHolder;
        var l_textChangeInfoEnumerator = value[1] as IEnumerable;

        // Cleared so that reassigning Parameters rebuilds the sequence; an empty enumeration
        // leaves no child commands.
        m_mcSequence.Clear();

        foreach (domTextChangeInfo l_textChangeInfo in l_textChangeInfoEnumerator)
        {
          // Each change gets a fresh command instead of a clone from the prototype list.
          IModificationCommand l_mcItem = new domMCTextChangeSimple("script change simple");

          m_mcSequence.Add(l_mcItem);

          l_mcItem.Parameters = new object[]
          {
            l_textHolder,
            l_textChangeInfo
          };
        }
      }
    }
  }
}
