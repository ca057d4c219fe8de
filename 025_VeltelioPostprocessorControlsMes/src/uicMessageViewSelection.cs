using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Selection;

namespace Veltelio.Postprocessor.Controls.MessageView
{
  /// <summary>
  /// выделение строк таблицы сообщений, рисуемое декоратором uicDecoratorSelection
  /// </summary>
  public class uicMessageViewSelection : RowSelection
  {
    /// <summary>
    /// декоратор, рисующий это выделение
    /// </summary>
    private uicDecoratorSelection mDecorator;

    /// <summary>
    /// привязка к таблице: вместо декоратора базового класса добавляется свой
    /// </summary>
    /// <param name="p_grid">таблица</param>
    public override void BindToGrid( GridVirtual p_grid )
    {
      mGrid = p_grid;
      mDecorator = new uicDecoratorSelection( this );
      Grid.Decorators.Add( mDecorator );
    }

    /// <summary>
    /// отвязка от таблицы
    /// </summary>
    public override void UnBindToGrid()
    {
      Grid.Decorators.Remove( mDecorator );
      mGrid = null;
    }
  }
}
