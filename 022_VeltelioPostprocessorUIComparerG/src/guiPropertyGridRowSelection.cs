/*
 * Tracks the selected rows of a property grid one row at a time and keeps CurrentRow pointing at
 * the most recently selected row still in effect. Binding stores the grid and registers a
 * selection decorator on it; unbinding removes that same decorator instance before dropping the
 * grid. Every actual change is reported through OnSelectionChanged with a shared
 * SelectionEventArgs object naming the affected row and whether it was deselected.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Veltelio.Postprocessor.Controls.SourceGrid.Selection;
using Veltelio.Postprocessor.Controls.SourceGrid.Decorators;
using Veltelio.Postprocessor.Controls.SourceGrid;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiPropertyGridRowSelection : RowSelection
    {
        private guiDecoratorPropertyGridSelection mDecorator;
        /// <summary>
        /// One args object is reused for every notification, so a handler that keeps the reference
        /// sees its values overwritten by the next change.
        /// </summary>
        private SelectionEventArgs mSelectRowEventArgs;
        public guiPropertyGridRowSelection()
            : base()
        {
            mSelectRowEventArgs = new SelectionEventArgs();
        }

        public int CurrentRow
        { get; set; }
        public override void BindToGrid(GridVirtual p_grid)
        {
            mGrid = p_grid;
            mDecorator = new guiDecoratorPropertyGridSelection(this);
            Grid.Decorators.Add(mDecorator);
        }

        public override void UnBindToGrid()
        {
            Grid.Decorators.Remove(mDecorator);
            mGrid = null;
        }
        public override void SelectRow( int row, bool select )
		{
			// Selecting a row that is already selected, or deselecting one that is not, changes
			// nothing and raises no notification.
			if ( select && mList.Contains( row ) == false )
			{
				mList.Add( row );
                mSelectRowEventArgs.IsDeselectRow = false;
                mSelectRowEventArgs.RowToHandle = row;
                this.CurrentRow = row;
			    OnSelectionChanged( mSelectRowEventArgs );
			}
			else if ( !select && mList.Contains( row ) == true )
			{
				mList.Remove( row );
                mSelectRowEventArgs.IsDeselectRow = true;
                mSelectRowEventArgs.RowToHandle = row;

                // CurrentRow falls back to the last row left in the list: select 3 then 7
                // (CurrentRow 7), deselect 7 and it becomes 3. Deselecting the only remaining row
                // leaves CurrentRow at the removed row's value.
                if (mList.Count > 0)
                {
                    this.CurrentRow = mList[mList.Count - 1];
                }

			    OnSelectionChanged( mSelectRowEventArgs );
            }
        }

        public override void SelectColumn(int column, bool select)
        {
        }

        public override void SelectAll(bool select)
        {
        }
    }
    public class SelectionEventArgs : EventArgs
    {
        public bool IsDeselectRow;
        public int RowToHandle;
    }
}
