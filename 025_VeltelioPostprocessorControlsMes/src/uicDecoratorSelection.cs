/*
 * Paints the message view's selection over the grid as a decorator. Draw asks the shared selection
 * object for its region and turns each range into a rectangle path that stops at the fixed left
 * area. It fills each path with the selection colour, strokes it with the top border's pen, and
 * then paints the active cell with the focus colour. IntersectWith passes the grid's question
 * about a range on to the same selection object.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Decorators;

namespace Veltelio.Postprocessor.Controls.MessageView
{
  /// <summary>
  /// декоратор для рисования выделения
  /// </summary>
  public class uicDecoratorSelection : DecoratorBase
  {
    /// <summary>
    /// объект выделения
    /// </summary>
    private uicMessageViewSelection mSelection;

    /// <summary>
    /// конструктор класса
    /// </summary>
    /// <param name="selection">объект выделения</param>
    public uicDecoratorSelection( uicMessageViewSelection selection )
    {
      mSelection = selection;
    }

    /// <summary>
    /// рисование
    /// </summary>
    /// <param name="e">аргументы</param>
    public override void Draw( RangePaintEventArgs e )
    {
      RangeRegion region = this.mSelection.GetSelectionRegion();
      // When the region is empty nothing is painted, not even the focus cell.
      if( region.IsEmpty() )
        return;

      Brush brushSelection = e.GraphicsCache.BrushsCache.GetBrush( mSelection.BackColor );
      CellContext context = new CellContext( e.Grid, mSelection.ActivePosition );
      Rectangle rectangleFocus = e.Grid.PositionToRectangle( mSelection.ActivePosition );
      RangeCollection ranges = region.GetRanges();
      for( int i = 0; i <= ranges.Count - 1; i ++ )
      {
        GraphicsPath path = this.GetGraphicPath( ranges[ i ], e.Grid );
        if( path.PointCount != 0 )
        {
          // The fill uses a copy so that the border stroke below follows only the range outline. A
          // new path fills in alternate mode, so adding the focus rectangle cuts a hole where it
          // overlaps the range and leaves that cell for the focus fill.
          GraphicsPath componentPathSelection = path.Clone() as GraphicsPath;
          if( ranges[ i ].Contains( mSelection.ActivePosition ) )
          {
            // The hole is cut only when the active column is at or past the first scrollable
            // column shown after the fixed columns.
            if( mSelection.ActivePosition.Column >= e.Grid.CustomScrollPosition.X + e.Grid.FixedColumns )
            {
              componentPathSelection.AddRectangle( rectangleFocus );
            }
          }
          e.GraphicsCache.Graphics.FillPath( brushSelection, componentPathSelection );

          // All four sides use the top border's colour, width and dash style.
          Pen penBorderSelection = e.GraphicsCache.PensCache.GetPen( mSelection.Border.Top.Color, mSelection.Border.Top.Width, mSelection.Border.Top.DashStyle );
          e.GraphicsCache.Graphics.DrawPath( penBorderSelection, path );
        }
      }

      // This runs after the loop so the focus colour lies on top of any selection fill.
      Brush brushFocus = e.GraphicsCache.BrushsCache.GetBrush( mSelection.FocusBackColor );
      e.GraphicsCache.Graphics.FillRectangle( brushFocus, rectangleFocus );
    }

    /// <summary>
    /// путь для выделения
    /// </summary>
    /// <param name="a_range">диапазон, по которому строится путь</param>
    /// <param name="a_grid">объект таблицы печати сообщений</param>
    /// <returns>путь</returns>
    private GraphicsPath GetGraphicPath( Range a_range, GridVirtual a_grid )
    {
      #region Build the GraphicsPath to extend the region outside the
      // Every x coordinate is clamped to at least this value, so ranges scrolled under the fixed
      // columns stop at their edge. For example, with a fixed area 40 wide and a border of 2,
      // outside is 41, so a range starting at x 10 is drawn from 41.
      float outside = ( a_grid.GetFixedLeftArea().Width ) + ( mSelection.Border.Top.Width / 2f );
      // The right edge is pulled in by half the pen width, for example 1 for a width of 2, so the
      // stroke does not pass the range's right edge.
      float inFilled = ( mSelection.Border.Top.Width ) / 2f;

      GraphicsPath path = new GraphicsPath();
      path.StartFigure();

      Rectangle rect = a_grid.RangeToRectangle( a_range );

      PointF[] points =
      {
        new PointF( Math.Max( outside, rect.Left ), rect.Top ),
        new PointF( Math.Max( outside, rect.Right - inFilled ), rect.Top ),
        new PointF( Math.Max( outside, rect.Right - inFilled ), rect.Bottom ),
        new PointF( Math.Max( outside, rect.Left ), rect.Bottom )
      };

      path.AddLines( points );
      path.CloseFigure();
      #endregion

      return path;
    }

    /// <summary>
    /// проверка пересечения границ с указанным видом
    /// </summary>
    /// <param name="a_range">вид</param>
    /// <returns>пересекаются ли границы</returns>
    public override bool IntersectWith( Range a_range )
    {
      // The check is passed straight to the selection object.
      return mSelection.IntersectsWith( a_range );
    }
  }
}
