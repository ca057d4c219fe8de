/*
 * A Grid subclass calls the grid's protected mouse, key and paint handlers directly. It runs on
 * grids that have a fixed header row of ColumnHeader cells above Cell bodies, with rows 20 px high
 * and columns 60 px wide. The tests check that a spanned cell takes over and paints its covered
 * positions, and that clicks and arrow keys move a row selection across spans and the fixed row.
 * They also check that a Link controller runs only for its own cell, with that cell's context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;
using Xunit;
using ColumnHeader = Veltelio.Postprocessor.Controls.SourceGrid.Cells.ColumnHeader;
using LinkController = Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers.Link;
using CellView = Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views.Cell;

namespace Veltelio.Postprocessor.Controls.Tests
{
	/// <summary>The SourceGrid stand-in: spans lay out and paint, mouse and keys move the selection, links execute.</summary>
	public class SourceGridTests
	{
		/// <summary>
		/// This subclass exists only to reach the protected handlers, since a test has no real
		/// mouse, keyboard or window paint.
		/// </summary>
		private class TestGrid : Grid
		{
			public void ClickCell(Position a_position)
			{
				// The click lands on the centre of the cell's rectangle, with the button pressed
				// and then released.
				Rectangle l_rect = PositionToRectangle(a_position);
				MouseEventArgs l_args = new MouseEventArgs(MouseButtons.Left, 1, l_rect.X + l_rect.Width / 2, l_rect.Y + l_rect.Height / 2, 0);
				OnMouseDown(l_args);
				OnMouseUp(l_args);
			}

			public void PressKey(Keys a_keys)
			{
				OnKeyDown(new KeyEventArgs(a_keys));
			}

			public void PaintTo(Graphics a_graphics)
			{
				// This paints the whole client area onto the given Graphics, here a bitmap, so
				// pixels can be read back.
				OnPaint(new PaintEventArgs(a_graphics, ClientRectangle));
			}
		}

		private static TestGrid CreateGrid(int a_rows, int a_columns)
		{
			// Without spans, cell (r, c) covers x 60c to 60c + 59 and y 20r to 20r + 19 of the 300
			// × 200 control.
			TestGrid l_grid = new TestGrid { Size = new Size(300, 200), DefaultHeight = 20, DefaultWidth = 60 };
			l_grid.RowsCount = a_rows;
			l_grid.ColumnsCount = a_columns;
			l_grid.FixedRows = 1;
			for(int l_row = 0; l_row < a_rows; l_row++)
				for(int l_column = 0; l_column < a_columns; l_column++)
					l_grid[l_row, l_column] = l_row == 0 ? new ColumnHeader("H" + l_column) : new Cell(l_row + ";" + l_column);
			return l_grid;
		}

		private static Cell Coloured(Color a_color)
		{
			Cell l_cell = new Cell();
			((CellView) l_cell.View).BackColor = a_color;
			return l_cell;
		}

		[Fact]
		public void SpannedCellCoversItsPositionsAndPaintsOverThem()
		{
			using(TestGrid l_grid = CreateGrid(4, 3))
			{
				l_grid[2, 1] = Coloured(Color.Red);
				Cell l_span = Coloured(Color.Blue);
				l_grid[1, 0] = l_span;
				// The spans are set after the cell is placed at (1, 0), so it covers rows 1–2 and
				// columns 0–1.
				l_span.RowSpan = 2;
				l_span.ColumnSpan = 2;

				// The span takes the covered positions; the red cell that stood in one of them is gone.
				Assert.Same(l_span, l_grid[2, 1]);
				Assert.NotSame(l_span, l_grid[3, 1]);
				// A covered position returns the whole span: x 0, y 20 (row 1), width 2 × 60 and
				// height 2 × 20.
				Assert.Equal(new Rectangle(0, 20, 120, 40), l_grid.PositionToRectangle(new Position(2, 1)));
				// The point (100, 50) lies in column 1 (60–119) and row 2 (40–59), inside the
				// span, so the range starts at (1, 0).
				Assert.Equal(new Position(1, 0), l_grid.PositionToCellRange(l_grid.PositionAtPoint(new Point(100, 50))).Start);

				using(Bitmap l_bitmap = new Bitmap(300, 200))
				{
					using(Graphics l_graphics = Graphics.FromImage(l_bitmap))
						l_grid.PaintTo(l_graphics);
					// (90, 50) is where the red cell stood and (10, 25) is in row 1, column 0.
					// Both show the span's blue.
					Assert.Equal(Color.Blue.ToArgb(), l_bitmap.GetPixel(90, 50).ToArgb());
					Assert.Equal(Color.Blue.ToArgb(), l_bitmap.GetPixel(10, 25).ToArgb());
				}
			}
		}

		[Fact]
		public void ClicksAndArrowKeysMoveTheRowSelection()
		{
			using(TestGrid l_grid = CreateGrid(6, 2))
			{
				// In row mode a selection covers whole rows, so the tests read row indexes.
				l_grid.SelectionMode = GridSelectionMode.Row;
				// The cell at (3, 0) now also covers (4, 0).
				l_grid[3, 0].RowSpan = 2;
				int l_changed = 0;
				List<Position> l_focused = new List<Position>();
				l_grid.Selection.SelectionChanged += (sender, e) => l_changed++;
				l_grid.Selection.CellGotFocus += (sender, e) => l_focused.Add(e.NewFocusPosition);

				l_grid.ClickCell(new Position(2, 1));
				Assert.Equal(new Position(2, 1), l_grid.Selection.ActivePosition);
				Assert.Equal(new[] { 2 }, l_grid.Selection.GetSelectionRegion().GetRowsIndex());
				Assert.True(l_changed > 0);

				// Left lands on the two-row cell's first row; Down then moves past both its rows.
				l_grid.PressKey(Keys.Down);
				l_grid.PressKey(Keys.Left);
				Assert.Equal(new Position(3, 0), l_grid.Selection.ActivePosition);
				Assert.Equal(new[] { 3, 4 }, l_grid.Selection.GetSelectionRegion().GetRowsIndex());
				// Down from the span skips row 4, which the span covers, and goes to (5, 0).
				l_grid.PressKey(Keys.Down);
				Assert.Equal(new Position(5, 0), l_grid.Selection.ActivePosition);

				// Shift+Up moves back onto the span and extends the selection over rows 3 to 5.
				l_grid.PressKey(Keys.Up | Keys.Shift);
				Assert.Equal(new Position(3, 0), l_grid.Selection.ActivePosition);
				Assert.Equal(new[] { 3, 4, 5 }, l_grid.Selection.GetSelectionRegion().GetRowsIndex());

				// The header row is fixed: Up stops below it, and clicking it selects nothing.
				l_grid.PressKey(Keys.Up);
				l_grid.PressKey(Keys.Up);
				l_grid.PressKey(Keys.Up);
				// From (3, 0) the three Ups reach (2, 0) and then (1, 0). The third finds no body
				// row above and adds no focus change.
				Assert.Equal(new Position(1, 0), l_grid.Selection.ActivePosition);
				l_grid.ClickCell(new Position(0, 1));
				Assert.Equal(new[] { 1 }, l_grid.Selection.GetSelectionRegion().GetRowsIndex());
				// Focus changes come in order from the click, Down, Left, Down, Shift+Up and two
				// of the Ups. The header click adds none.
				Assert.Equal(new[] { new Position(2, 1), new Position(3, 1), new Position(3, 0), new Position(5, 0), new Position(3, 0), new Position(2, 0), new Position(1, 0) }, l_focused);
			}
		}

		[Fact]
		public void LinkControllerExecutesWithTheClickedCellsContext()
		{
			using(TestGrid l_grid = CreateGrid(3, 2))
			{
				// The Link replaces the plain cell at (2, 1). The extra controller is attached to
				// that cell alone.
				Link l_link = new Link("open");
				l_grid[2, 1] = l_link;
				LinkController l_controller = new LinkController();
				List<CellContext> l_executed = new List<CellContext>();
				l_controller.Executed += (sender, e) => l_executed.Add((CellContext) sender);
				l_grid[2, 1].Controller.AddController(l_controller);

				// A click on another cell in the same column must not run the link.
				l_grid.ClickCell(new Position(1, 1));
				Assert.Empty(l_executed);
				l_grid.ClickCell(new Position(2, 1));

				// The event's sender is the CellContext of the clicked cell, carrying its cell,
				// grid and position.
				CellContext l_context = Assert.Single(l_executed);
				Assert.Same(l_link, l_context.Cell);
				Assert.Same(l_grid, l_context.Grid);
				Assert.Equal(new Position(2, 1), l_context.Position);
			}
		}
	}
}
