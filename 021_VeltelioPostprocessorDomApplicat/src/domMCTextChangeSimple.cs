using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  /// <summary>
  /// Executes ChangeText methods with cloning like others modification commands.
  /// </summary>
  public class domMCTextChangeSimple : domMCBase
  {
    protected ITextHolder m_textHolder;
    protected domTextChangeInfo m_textChangeInfo;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="a_id">Command identificator.</param>
    public domMCTextChangeSimple(string a_id) :
      base(a_id)
    {
    }

    /// <summary>
    /// Parameters of command.
    /// The array cooresponded to it:
    /// { ITextHolder, domTextChangeInfo }.
    /// </summary>
    public override System.Collections.IList Parameters
    {
      set
      {
        m_textHolder = value[0] as ITextHolder;
        m_textChangeInfo = value[1] as domTextChangeInfo;
      }
    }

    /// <summary>
    /// Executes ChangeText method.
    /// </summary>
    public override void Execute()
    {
      // Undo calls the same ChangeText with the same info, so the change info must describe a
      // change that reverses itself when applied again.
      m_textHolder.ChangeText(m_textChangeInfo);
    }

    /// <summary>
    /// Executes ChangeText method.
    /// </summary>
    public override void Unexecute()
    {
      m_textHolder.ChangeText(m_textChangeInfo);
    }

    /// <summary>
    /// Get instance of class.
    /// </summary>
    /// <returns>The copy of the command.</returns>
    public override object Clone()
    {
      // The clone shares the text holder reference; the change info is not set here and comes from
      // the base clone or from Parameters.
      domMCTextChangeSimple l_cln = base.Clone() as domMCTextChangeSimple;
      l_cln.m_textHolder = m_textHolder;
      return l_cln;
    }
  }
}
