using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers;

namespace Veltelio.Postprocessor.Controls.MessageView
{
  /// <summary>
  /// контроллер мыши таблицы сообщений: над ссылками (места и справка) курсор руки
  /// </summary>
  public class uicMouseController : ControllerBase
  {
    /// <summary>
    /// общий экземпляр для всей таблицы
    /// </summary>
    public static readonly uicMouseController Default = new uicMouseController();

    public override void OnMouseEnter( CellContext sender, EventArgs e )
    {
      base.OnMouseEnter( sender, e );
      sender.Grid.Cursor = sender.Cell is SourceGrid.Cells.Link ? Cursors.Hand : sender.Grid.NormalCursor;
    }

    public override void OnMouseLeave( CellContext sender, EventArgs e )
    {
      base.OnMouseLeave( sender, e );
      sender.Grid.Cursor = sender.Grid.NormalCursor;
    }
  }
}
