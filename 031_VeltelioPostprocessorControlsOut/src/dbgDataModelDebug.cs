/*
 * Root of the debug output model, holding the names of the opt, input and output files and the
 * list of commands. Accept opens the model for a visitor, has each command accept it in list
 * order, then closes the model; when VisitStart returns false, the commands and VisitEnd are
 * skipped.
 */
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class dbgDataModelDebug : IAcceptor<IDebugModelVisitor>
  {
    uicOutputDataList<dbgCommand> m_commands = new uicOutputDataList<dbgCommand>(300, 500);
    private string m_optFileName;
    private string m_inputFileName;
    private string m_outputFileName;

    public string OptFileName { get => m_optFileName; set => m_optFileName = value; }
    public string InputFileName { get => m_inputFileName; set => m_inputFileName = value; }
    public string OutputFileName { get => m_outputFileName; set => m_outputFileName = value; }
    public uicOutputDataList<dbgCommand> Commands { get => m_commands; set => m_commands = value; }

    public void Accept(IDebugModelVisitor a_visitor)
    {
      if (a_visitor.VisitStart(this))
      {
        foreach (dbgCommand outputCmd in Commands)
        {
          outputCmd.Accept(a_visitor);
        }
        a_visitor.VisitEnd(this);
      }
    }
  }
}
