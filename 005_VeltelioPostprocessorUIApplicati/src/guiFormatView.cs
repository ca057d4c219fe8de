using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Document of a format: its settings in a property grid, which shows them through the
  /// format's proxy, so edits run the format's modification commands.
  /// </summary>
  public class guiFormatView : guiDocumentWindow
  {
    private domFormat m_format;
    private guiPropertyGrid m_propertyGrid;

    public guiFormatView(domFormat a_format)
      : base(a_format)
    {
      m_format = a_format;
      Text = a_format.Name;
      m_propertyGrid = new guiPropertyGrid();
      m_propertyGrid.Dock = DockStyle.Fill;
      m_propertyGrid.Modifier = Modifier;
      m_propertyGrid.SelectedObject = a_format;
      Controls.Add(m_propertyGrid);
    }

    public domFormat Format
    {
      get { return m_format; }
    }

    public override object Document
    {
      get { return m_format; }
    }

    public override void Accept(IDocumentVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }

    /// <summary>
    /// The grid's own handlers (refresh after change, undo, redo) and the format's rename and
    /// removal.
    /// </summary>
    public override void InitializeNotificationHandlers()
    {
      base.InitializeNotificationHandlers();
      foreach (domNotificationHandler l_handler in m_propertyGrid.Handlers.Values)
      {
        Handlers.Add(l_handler);
      }

      Handlers.Add(eContext.Format, eAction.Rename, a_notification =>
      {
        if (m_format.Equals(a_notification.Parameters[1]) && m_dockPage != null)
        {
          m_dockPage.TabText = m_format.Name;
        }
      });

      Handlers.Add(eContext.Format, eAction.Remove, a_notification =>
      {
        if (m_format.Equals(a_notification.Parameters[0]) && m_dockPage != null)
        {
          m_application.NotificationManager.Unregister(this);
          m_dockPage.Dispose();
        }
      });
    }
  }
}
