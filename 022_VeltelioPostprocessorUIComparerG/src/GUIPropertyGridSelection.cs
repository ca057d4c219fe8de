namespace Veltelio.Postprocessor.UI.ComparerGui
{
    using System;
    using Veltelio.Postprocessor.Controls.SourceGrid;
    using Veltelio.Postprocessor.Controls.SourceGrid.Selection;
    using Veltelio.Postprocessor.UI.ComparerGui.Decorators;

    /// <summary>
    /// Represent a selection of a complete row inside a grid.
    /// </summary>
    public class guiPropertyGridSelection : RowSelection
    {
        private guiDecoratorPropertyGridSelection mDecorator;

        public guiPropertyGridSelection()
            : base()
        {
        }

        public override void BindToGrid(GridVirtual p_grid)
        {
            this.mGrid = p_grid;
            mDecorator = new Veltelio.Postprocessor.UI.ComparerGui.Decorators.guiDecoratorPropertyGridSelection(this);
            // The decorator draws this selection, so it must be added after mGrid is set and
            // removed again on unbind.
            base.Grid.Decorators.Add(mDecorator);
        }

        public override void UnBindToGrid()
        {
            // Removes the decorator before mGrid is cleared, because the grid is reached through
            // base.Grid.
            base.Grid.Decorators.Remove(mDecorator);
            this.mGrid = null;
        }

        /// <summary>
        /// SelectRow Selects or Unselect an entire row
        /// </summary>
        /// <param name="row">The row number</param>
        /// <param name="select">true to select a row. false to unselect</param>
        public override void SelectRow(int row, bool select)
        {
            // Selecting a row already in the list, or deselecting one not in it, changes nothing
            // and raises no SelectionChanged event, so listeners only hear about real changes.
            if (select && !mList.Contains(row))
            {
                mList.Add(row);
                OnSelectionChanged(EventArgs.Empty);
            }
            else if (select == false && mList.Contains(row))
            {
                mList.Remove(row);
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Column and whole-grid selection are ignored; only rows are selected.
        /// </summary>
        public override void SelectColumn(int column, bool select)
        {
        }

        public override void SelectAll(bool select)
        {
        }
    }
}
