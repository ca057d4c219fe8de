/*
 * Drives the GUI's block list views against a real domApplication with a new session. The command
 * view and the structure view each show their document's blocks in a SourceGrid grid, take inserts
 * and drops, and follow undo through the application's ModificationManager. NewApplication sets
 * the global application and starts the session; Show registers the view for notifications and
 * hosts it in a visible form; ItemCells collects the grid cells that show block items. Each test
 * changes the document through the view, checks both the model and the grid rows, then undoes and
 * checks them again.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.BlockListView;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Xunit;

namespace Gui.Tests
{
    public class BlockListDocumentsTests
    {
        private static domApplication NewApplication()
        {
            domApplication application = new domApplication();
            // guiGlobal.Instance is shared static state; each test overwrites it with its own
            // application before building any view.
            guiGlobal.Instance.Application = application;
            // The tests then take their commands and parameters from the Optfile of this new
            // session.
            application.ModificationManager.ExecuteCommand("session new");
            return application;
        }

        private static Form Show(domApplication a_application, guiBlockListViewBase a_view)
        {
            // Registering the view lets model changes, undo included, reach it as notifications.
            a_application.NotificationManager.Register(a_view);
            Form form = new Form { Size = new Size(800, 600) };
            a_view.Dock = DockStyle.Fill;
            form.Controls.Add(a_view);
            form.Show();
            // DoEvents lets the shown form process its pending messages before the grid is
            // inspected.
            Application.DoEvents();
            return form;
        }

        private static ItemCell[] ItemCells(Grid a_grid, int a_row)
        {
            // Columns before FixedColumns are headers; only cells whose Tag is a block item count,
            // so empty cells and other cell kinds are skipped.
            return Enumerable.Range(a_grid.FixedColumns, a_grid.ColumnsCount - a_grid.FixedColumns)
                .Select(column => a_grid[a_row, column] as ItemCell).Where(cell => cell != null && cell.Tag is IBlockItem).ToArray();
        }

        [Fact]
        public void CommandViewShowsBlocksAndItsEditsUndo()
        {
            domApplication application = NewApplication();
            domCommandBase command = application.Optfile.Commands.Values.Cast<domCommandBase>().First(c => c.Blocks.Count > 0);
            guiCommandView view = new guiCommandView(command);
            using (Form form = Show(application, view))
            {
                Grid grid = view.BlockListView.Grid;
                int blocks = command.Blocks.Count;
                // One grid row per block, below the fixed header rows.
                Assert.Equal(blocks, grid.RowsCount - grid.FixedRows);

                // With no active cell the text goes into a new block at the end.
                view.InsertItem(domFactory<domBlockListFactory>.Instance.CreateBlockItemText(string.Empty));
                Assert.Equal(blocks + 1, command.Blocks.Count);
                Assert.Equal(blocks + 1, grid.RowsCount - grid.FixedRows);
                // The new last block holds only the text item, so its row has exactly one item
                // cell.
                ItemCell cell = ItemCells(grid, grid.RowsCount - 1).Single();
                domBlockItemText text = (domBlockItemText)cell.Tag;
                Assert.Same(command.Blocks.Last.Items.Single(), text);

                // The cell's editor writes the typed text to the item.
                Assert.True(cell.Editor.StartEdit(new CellContext(grid, new Position(grid.RowsCount - 1, cell.Column.Index))));
                grid.Controls.Cast<Control>().Single(c => c.Visible).Text = "G90";
                // EndEdit(false) commits rather than cancels, writing G90 to the item as a step
                // that undo can revert.
                cell.Editor.EndEdit(false);
                Assert.Equal("G90", text.Text);

                // Undo goes in reverse order: first the edit, back to empty text in model and
                // cell, then the insert, which removes the added block and its row.
                application.ModificationManager.Undo();
                Assert.Equal(string.Empty, text.Text);
                Assert.Equal(string.Empty, ItemCells(grid, grid.RowsCount - 1).Single().Value);
                application.ModificationManager.Undo();
                Assert.Equal(blocks, command.Blocks.Count);
                Assert.Equal(blocks, grid.RowsCount - grid.FixedRows);
            }
        }

        /// <summary>
        /// Carries the dragged object, stored in the DataObject under the IDragDataSimple type
        /// name.
        /// </summary>
        private class DragData : IDragDataSimple
        {
            public object DataObject { get; set; }
        }

        [Fact]
        public void ParameterDroppedOnAnItemIsInsertedBeforeItAndUndone()
        {
            domApplication application = NewApplication();
            domCommandBase command = application.Optfile.Commands.Values.Cast<domCommandBase>().First(c => c.Blocks.Count > 0 && c.Blocks[0].Count > 0);
            domParameterBase parameter = application.Optfile.Parameters.Values.Cast<domParameterBase>().First();
            guiCommandView view = new guiCommandView(command);
            using (Form form = Show(application, view))
            {
                Grid grid = view.BlockListView.Grid;
                IBlockItem first = command.Blocks[0][0];
                ItemCell cell = ItemCells(grid, grid.FixedRows).First();
                Assert.Same(first, cell.Tag);
                Rectangle bounds = grid.PositionToRectangle(new Position(grid.FixedRows, cell.Column.Index));
                // DragEventArgs takes screen coordinates, so a point 2 pixels inside the first
                // item cell is converted from grid to screen.
                Point target = grid.PointToScreen(new Point(bounds.X + 2, bounds.Y + 2));
                DragEventArgs args = new DragEventArgs(new DataObject(typeof(IDragDataSimple).FullName, new DragData { DataObject = parameter }),
                    0, target.X, target.Y, DragDropEffects.Copy, DragDropEffects.Copy);
                // OnDragDrop is protected on Control, so reflection raises the drop without a real
                // drag operation.
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { args });

                // Flattening every block shows the parameter first and the former first item moved
                // to second.
                IBlockItem[] items = command.Blocks.Cast<domBlock>().SelectMany(block => block).ToArray();
                Assert.Same(parameter, items[0].Reference);
                Assert.Same(first.Reference, items[1].Reference);
                application.ModificationManager.Undo();
                Assert.Same(first.Reference, command.Blocks[0][0].Reference);
            }
        }

        [Fact]
        public void StructureViewShowsItsItemsAndInsertsUndo()
        {
            domApplication application = NewApplication();
            domParameterBase[] parameters = application.Optfile.Parameters.Values.Cast<domParameterBase>().Take(2).ToArray();
            domBlockListFactory factory = domFactory<domBlockListFactory>.Instance;
            domStructure structure = domFactory<domStructureFactory>.Instance.CreateStructure("s1", "S1",
                factory.CreateBlockItemParameter(parameters[0]).CreateParentList<domBlockItemList>());
            // The structure enters the document through the manager's structure add command before
            // the view is built for it.
            application.ModificationManager.ExecuteCommand("structure add", structure);
            guiStructureView view = new guiStructureView(structure);
            using (Form form = Show(application, view))
            {
                Grid grid = view.BlockListView.Grid;
                Assert.Equal(1, grid.RowsCount - grid.FixedRows);
                // All of the structure's items appear in its single row, in their order.
                Assert.Equal(structure.Items.Items, ItemCells(grid, grid.FixedRows).Select(cell => cell.Tag));

                view.InsertItem(factory.CreateBlockItemParameter(parameters[1]));
                Assert.Equal(new[] { parameters[0], parameters[1] }, structure.Items.Items.Select(item => item.Reference));
                Assert.Equal(structure.Items.Items, ItemCells(grid, grid.FixedRows).Select(cell => cell.Tag));

                application.ModificationManager.Undo();
                // Undoing the insert leaves only the original item cell.
                Assert.Equal(1, ItemCells(grid, grid.FixedRows).Length);
            }
        }
    }
}
