/*
 * Extends the base document controller so that each supported view, once visited by the base, is
 * also handed to the status control through its Accept, letting the status bar adjust to that
 * view. The base runs first in every Visit. Clear resets the base and then returns the status bar
 * to its standard view, which also drops its subscription to the last view.
 */
namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  public class guiDocumentStatusController : guiDocumentControllerBase
  {
    guiStatusControl m_statusControl;

    /// <summary>
    /// Same as calling the constructor.
    /// </summary>
    public static guiDocumentStatusController Create(guiStatusControl a_statusControl)
    {
      return new guiDocumentStatusController(a_statusControl);
    }

    public guiDocumentStatusController(guiStatusControl a_statusControl)
    {
      m_statusControl = a_statusControl;
    }


    #region Overrides
    public override void Visit(guiCommandView a_obj)
    {
      base.Visit(a_obj);
      a_obj.Accept(m_statusControl);
    }

    public override void Visit(guiStructureView a_obj)
    {
      base.Visit(a_obj);
      a_obj.Accept(m_statusControl);
    }


    public override void Visit(guiTableView a_obj)
    {
      base.Visit(a_obj);
      a_obj.Accept(m_statusControl);
    }

    public override void Visit(guiScriptView a_obj)
    {
      base.Visit(a_obj);
      a_obj.Accept(m_statusControl);
    }

    public override void Visit(guiTextView a_obj)
    {
      base.Visit(a_obj);
      a_obj.Accept(m_statusControl);
    }

    public override void Visit(guiPTCommandView a_obj)
    {
      base.Visit(a_obj);
      a_obj.Accept(m_statusControl);
    }

    public override void Visit(guiPTOptfileView a_obj)
    {
      base.Visit(a_obj);
      a_obj.Accept(m_statusControl);
    }

    public override void Clear()
    {
      base.Clear();
      m_statusControl.TakeStandardView();
    }
    #endregion
  }
}
