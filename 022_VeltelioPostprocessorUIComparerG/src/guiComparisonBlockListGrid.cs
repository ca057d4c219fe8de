/*
 * Shows one side of a two-pane comparison as a block-list grid, paired with the other pane through
 * OppositeGrid, and offers a right-click menu to copy, fetch or remove a whole row (block) or a
 * single cell (item). Menu clicks do not change data directly; they raise Copy or RemoveElement
 * carrying a merge handler, whose CopyElement or RemoveElement builds a range from the current
 * selection and runs a modification command. Grid positions can include cells and rows whose tuple
 * lacks this side's element, so CorrectRowNumber and CorrectColumnNumber turn a selected position
 * into an index in this side's block list before any range is built. OppositeGrid, Application and
 * IsLeft must be set before the menu is used, because OnMouseUp and the handlers dereference them.
 */
using System;
using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.OptfileComparer;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.Controls.BlockListView;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;
using static Veltelio.Postprocessor.Controls.SourceGrid.Grid;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
	public class guiComparisonBlockListGrid : uicBlockListView
	{
		/// <summary>
		/// Row-level handler; the item handler below derives from it and changes only the range it
		/// builds, the opposite element it checks and its availability rule.
		/// </summary>
		private BlockMergeHandler m_blockMergeHandler;
		private BlockItemMergeHandler m_blockItemMergeHandler;
		private guiFillCompareBlockListVisitor m_blockListVisitor;

		private System.Windows.Forms.ContextMenuStrip m_contextMenu;
		private System.Windows.Forms.ToolStripMenuItem m_itemCopyItemTo;
		private System.Windows.Forms.ToolStripMenuItem m_itemRemoveItem;
		private System.Windows.Forms.ToolStripMenuItem m_itemGetItemFrom;
		private System.Windows.Forms.ToolStripMenuItem m_itemCopyBlockTo;
		private System.Windows.Forms.ToolStripMenuItem m_itemRemoveBlock;
		private System.Windows.Forms.ToolStripMenuItem m_itemGetBlockFrom;

		public guiComparisonBlockListGrid()
			: base()
		{
			m_blockMergeHandler = new BlockMergeHandler(this);
			m_blockItemMergeHandler = new BlockItemMergeHandler(this);
			// The visitor writes cells and rows straight into Grid and is returned by
			// BlockListVisitor, so Fill, InsertRow and InsertCell all go through it.
			m_blockListVisitor = new guiFillCompareBlockListVisitor(Grid);

			m_contextMenu = new System.Windows.Forms.ContextMenuStrip();
			{
				m_itemRemoveItem = new System.Windows.Forms.ToolStripMenuItem("Remove Item");
				m_itemRemoveItem.Click += new System.EventHandler(delegate(System.Object obj, System.EventArgs args) { OnRemoveElement(m_blockItemMergeHandler); });
				m_itemCopyItemTo = new System.Windows.Forms.ToolStripMenuItem();
				m_itemCopyItemTo.Click += new System.EventHandler(delegate(System.Object obj, System.EventArgs args) { OnCopy(m_blockItemMergeHandler); });
				m_itemGetItemFrom = new System.Windows.Forms.ToolStripMenuItem();
				// The "Get" entries pass the opposite grid's handler, so the raised event carries
				// a handler whose parent is the other grid and the copy runs from there into this
				// pane.
				m_itemGetItemFrom.Click += new System.EventHandler(delegate(System.Object obj, System.EventArgs args) { OnCopy(OppositeGrid.m_blockItemMergeHandler); });
				m_itemRemoveBlock = new System.Windows.Forms.ToolStripMenuItem("Remove Block");
				m_itemRemoveBlock.Click += new System.EventHandler(delegate(System.Object obj, System.EventArgs args) { OnRemoveElement(m_blockMergeHandler); });
				m_itemCopyBlockTo = new System.Windows.Forms.ToolStripMenuItem();
				m_itemCopyBlockTo.Click += new System.EventHandler(delegate(System.Object obj, System.EventArgs args) { OnCopy(m_blockMergeHandler); });
				m_itemGetBlockFrom = new System.Windows.Forms.ToolStripMenuItem();
				m_itemGetBlockFrom.Click += new System.EventHandler(delegate(System.Object obj, System.EventArgs args) { OnCopy(OppositeGrid.m_blockMergeHandler); });

				m_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					m_itemCopyItemTo,
					m_itemGetItemFrom,
					m_itemRemoveItem,
					new System.Windows.Forms.ToolStripSeparator(),
					m_itemCopyBlockTo,
					m_itemGetBlockFrom,
					m_itemRemoveBlock });
			}

			// The menu is opened from the inner Grid's MouseUp, routed to this control's OnMouseUp
			// override.
			Grid.MouseUp += new System.Windows.Forms.MouseEventHandler((sender, args) => { OnMouseUp(args); });
		}

		public override int LineHeight
		{
			get { return uicBlockListView.CellHeight; }
		}

		public domComparerApplication Application
		{
			get;
			set;
		}

		public guiComparisonBlockListGrid OppositeGrid
		{
			get;
			set;
		}

		public override uicFillBlockListViewVisitor BlockListVisitor
		{
			get { return m_blockListVisitor; }
		}

		public event EventHandler<uicParameterizedEventArgs<IMergeHandler>> Copy;
		public event EventHandler<uicParameterizedEventArgs<IMergeHandler>> RemoveElement;

		private void OnCopy(IMergeHandler a_MergeHandler)
		{
			if (a_MergeHandler == null)
				return;

			// Nothing is raised without a subscriber or while the selection is empty; unlike
			// OnRemoveElement, a null handler is also ignored here.
			if (Copy != null && !SelectedRange.IsEmpty())
				Copy(this, new uicParameterizedEventArgs<IMergeHandler>(a_MergeHandler));
		}

		private void OnRemoveElement(IMergeHandler a_MergeHandler)
		{
			if (RemoveElement == null)
				return;

			if (!SelectedRange.IsEmpty())
				RemoveElement(this, new uicParameterizedEventArgs<IMergeHandler>(a_MergeHandler));
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Only a right-button release rebuilds and shows the menu; the states below are
			// recomputed on each opening from the current selection of both grids.
			if (e.Button != System.Windows.Forms.MouseButtons.Right)
				return;

			m_itemCopyItemTo.Enabled = m_blockItemMergeHandler.IsMergeAvailable;
			m_itemGetItemFrom.Enabled = OppositeGrid.m_blockItemMergeHandler.IsMergeAvailable;
			// Remove Item appears only when this cell can be merged, and is enabled only when the
			// opposite grid has no active item, i.e. this side's element has no counterpart there.
			m_itemRemoveItem.Visible = m_blockItemMergeHandler.IsMergeAvailable;
			m_itemRemoveItem.Enabled = (OppositeGrid.ActiveBlockItem == null);
			m_itemCopyItemTo.Text = String.Format("Copy Item to {0}", NameOpposite);
			m_itemGetItemFrom.Text = String.Format("Get Item from {0}", NameOpposite);

			m_itemCopyBlockTo.Enabled = m_blockMergeHandler.IsMergeAvailable;
			m_itemGetBlockFrom.Enabled = OppositeGrid.m_blockMergeHandler.IsMergeAvailable;
			m_itemRemoveBlock.Visible = m_blockMergeHandler.IsMergeAvailable;
			// Same rule for blocks: removing is allowed only when the opposite grid's selected row
			// holds no block list on its side.
			m_itemRemoveBlock.Enabled = (OppositeGrid.ActiveBlockItemList == null);
			m_itemCopyBlockTo.Text = String.Format("Copy Block to {0}", NameOpposite);
			m_itemGetBlockFrom.Text = String.Format("Get Block from {0}", NameOpposite);

			// Cursor.Position is in screen coordinates, so it is converted to this control's
			// client coordinates before showing the menu.
			m_contextMenu.Show(this, PointToClient(System.Windows.Forms.Cursor.Position));
		}

		public string NameOpposite
		{
			get;
			set;
		}

		public override void Clear()
		{
			base.Clear();
			BlockListVisitor.Clear();
		}

		public void InsertCell(IBlockItem a_item, domBlockItemTuple a_tuple, System.Drawing.Color a_highlightColor)
		{
			m_blockListVisitor.InsertCell(a_item, a_tuple, a_highlightColor);
		}

		/// <summary>
		/// a_value indexes Grid.Rows directly, with fixed rows not subtracted; a row tagged with
		/// Position 4 yields block number 5, and an untagged row yields 1.
		/// </summary>
		public int LineNumberToBlockNumber(int a_value)
		{
			if (Grid.Rows[a_value].Tag == null)
				return 1;
			else
				return ((Grid.Rows[a_value].Tag as IBlockAggregator).Position + 1);
		}
		/// <summary>
		/// Returns the first tagged row whose Position equals a_value, minus the fixed rows;
		/// Position 4 found at row index 6 with one fixed row gives 5. Falls back to 1 when no row
		/// matches.
		/// </summary>
		public int BlockNumberToLineNumber(int a_value)
		{
			foreach (GridRow row in Grid.Rows)
			{
				if (row.Tag != null && (row.Tag as IBlockAggregator).Position == a_value)
					return (row.Index - Grid.FixedRows);
			}
			return 1;
		}
		public override void  Fill(IBlockAggregator a_obj)
		{
			base.Fill(a_obj);
			// EndFill runs after the base fill so the visitor can finish the grid once every block
			// has been visited.
			m_blockListVisitor.EndFill(a_obj);
		}

		public void InsertRow(domBlockItemList a_obj)
		{
			BlockListVisitor.InsertRow(a_obj);
		}
		public void CloseBlockList(domBlockList a_obj)
		{
			BlockListVisitor.VisitBlockListEnd(a_obj);
		}
		/// <summary>
		/// Turns a data-relative column into an item index on this side by counting, in the same
		/// row, the ItemCells to its left whose tuple lacks this side's element. Example: column 3
		/// with one fixed column checks grid columns 3, 2 and 1; if one of them has First null on
		/// the left side, the result is 2.
		/// </summary>
		public int CorrectColumnNumber(int a_row, int a_column)
		{
			int sub = 0;
			int value = a_column + Grid.FixedColumns;
			int row = a_row + Grid.FixedRows;
			while (value > Grid.FixedColumns)
			{
				value -= 1;
				ItemCell cell = Grid[row, value] as ItemCell;
				if (cell != null)
				{
					var tuple = cell.Tag as domBlockItemTuple;
					if (tuple != null)
					{
						if (IsLeft)
						{
							if (tuple.First == null)
								sub += 1;
						}
						else
						{
							if (tuple.Second == null)
								sub += 1;
						}
					}
				}
			}
			return (a_column - sub);
		}
		/// <summary>
		/// Row counterpart of CorrectColumnNumber: counts the rows above whose
		/// domBlockItemListTuple lacks this side's block list. Example: row 4 with rows 1 and 3
		/// having Second null on the right side gives 2.
		/// </summary>
		public int CorrectRowNumber(int a_row, int a_column)
		{
			int sub = 0;
			int col = a_column + Grid.FixedColumns;
			int value = a_row + Grid.FixedRows;
			while (value > Grid.FixedRows)
			{
				value -= 1;
				var tuple = Grid.Rows[value].Tag as domBlockItemListTuple;
				if (tuple != null)
				{
					if (IsLeft)
					{
						if (tuple.First == null)
							sub += 1;
					}
					else
					{
						if (tuple.Second == null)
							sub += 1;
					}
				}
			}
			return (a_row - sub);
		}

		public IComparisonTuple SelectedItemTuple
		{
			get
			{
				// Only ItemCells carry item tuples; any other cell at the active position yields
				// null.
				var cell = Grid.GetCell(Grid.Selection.ActivePosition) as ItemCell;
				return (cell == null ? null : cell.Tag as IComparisonTuple);
			}
		}

		public IComparisonTuple SelectedBlockTuple
		{
			get
			{
				// An empty active position is checked first so Grid.Rows is not indexed with an
				// invalid row.
				if (Grid.Selection.ActivePosition.IsEmpty())
					return null;
				GridRow row = Grid.Rows[Grid.Selection.ActivePosition.Row];
				return (row == null ? null : row.Tag as IComparisonTuple);
			}
		}

		public override IBlockItem ActiveBlockItem
		{
			get
			{
				var tuple = SelectedItemTuple;
				if (tuple == null)
					return null;
				// IsLeft chooses which half of the tuple belongs to this pane, so the result is
				// null when this side has no element in the selected cell.
				return (IsLeft ? tuple.First as IBlockItem : tuple.Second as IBlockItem);
			}
		}

		public IBlockAggregator ActiveBlockItemList
		{
			get
			{
				var tuple = SelectedBlockTuple;
				if (tuple == null)
					return null;
				return (IsLeft ? tuple.First as IBlockAggregator : tuple.Second as IBlockAggregator);
			}
		}

		public bool IsLeft
		{
			get;
			set;
		}

		/// <summary>
		/// Locates the tuple holding a_item, redraws its cell with the chosen side's element, then
		/// recompares the tuple before computing the highlight, so the brush reflects the new
		/// comparison result rather than the old one.
		/// </summary>
		public void UpdateCell(IBlockItem a_item, bool a_isLeft, System.Drawing.Color a_highlightColor)
		{
			var tuple = GetBlockItemTupleByItem(a_item);

			if (tuple == null)
				return;

			Position cellPosition = GetCellPositionByTag(tuple);
			UpdateCell(cellPosition, a_isLeft ? tuple.First : tuple.Second);
			var cell = Grid[cellPosition.Row, cellPosition.Column] as ItemCell;
			tuple.Recompare();
			cell.Tag = tuple;
			cell.View.HighlightBrush = guiFillCompareBlockListVisitor.GetHighlightBrush(
				tuple, cell, a_isLeft ? tuple.First : tuple.Second, a_highlightColor);
		}

		public domBlockItemTuple GetBlockItemTupleByItem(IBlockItem a_item)
		{
			// Scans every cell, fixed ones included, comparing by reference; the first tuple
			// holding the item on either side wins.
			for (int rowIndex = 0; rowIndex < Grid.RowsCount; rowIndex++)
			{
				for (int columnIndex = 0; columnIndex < Grid.ColumnsCount; columnIndex++)
				{
					domBlockItemTuple tuple = Grid[rowIndex, columnIndex].Tag as domBlockItemTuple;
					if (tuple == null)
						continue;
					if (tuple.First == a_item || tuple.Second == a_item)
						return tuple;
				}
			}

			return null;
		}

		public domBlockItemListTuple GetBlockItemListTuple(domBlockItemList a_block)
		{
			if (BlockListTuple == null)
				return null;

			// Null when BlockListTuple is not set or no block tuple holds a_block on either side.
			return BlockListTuple.BlockTuples.FirstOrDefault(o => o.First == a_block || o.Second == a_block);
		}

		public domBlockListTuple BlockListTuple
		{
			get;
			set;
		}

		public Position GetCellPositionByTag(domBlockItemTuple a_item)
		{
			for (int rowIndex = 0; rowIndex < Grid.RowsCount; rowIndex++)
			{
				for (int columnIndex = 0; columnIndex < Grid.ColumnsCount; columnIndex++)
				{
					domBlockItemTuple tuple = Grid[rowIndex, columnIndex].Tag as domBlockItemTuple;
					if (tuple != null && tuple == a_item)
						return new Position(rowIndex, columnIndex);
				}
			}
			// Position.Empty signals that no cell carries this exact tuple.
			return Position.Empty;
		}

		private class BlockMergeHandler : IMergeHandler
		{
			protected guiComparisonBlockListGrid m_parent;

			public BlockMergeHandler(guiComparisonBlockListGrid a_parent)
			{
				m_parent = a_parent;
			}

			public virtual bool IsMergeAvailable
			{
				// A block can be merged only when this side has a block at the selected row and
				// the row tuple reports a difference between its two sides.
				get { return (m_parent.ActiveBlockItemList != null && m_parent.SelectedBlockTuple.AreDifferent()); }
			}

			/// <summary>
			/// Decides in CopyElement whether the opposite side's selection is replaced or new
			/// content is inserted there.
			/// </summary>
			protected virtual object OppositeElement
			{
				get { return m_parent.OppositeGrid.ActiveBlockItemList; }
			}

			/// <summary>
			/// Copies the selected range out of this grid's aggregator (Grid.Tag), wraps it in a
			/// clipboard tagged with the opposite optfile's Guid and passes it through the paste
			/// wizard; nothing happens if either grid lacks an aggregator or the wizard returns no
			/// content.
			/// </summary>
			public void CopyElement()
			{
				var activeBlock = m_parent.Grid.Tag as IBlockAggregator;
				var oppositeBlock = m_parent.OppositeGrid.Grid.Tag as IBlockAggregator;
				if (activeBlock == null || oppositeBlock == null)
					return;

				var clipboard = UI.ApplicationGui.guiPasteWizard.Paste(m_parent.Application.Optfile, null,
					domFactory<domClipboardFactory>.Instance.CreateClipboard(m_parent.Application.OppositeOptfile.Guid,
						activeBlock.CopyRange(GetSelectedBlockRange(m_parent, activeBlock))));

				if (clipboard == null || clipboard.Format == eClipboardFormat.Empty)
					return;

				if (OppositeElement != null)
				{
					var prevRange = GetSelectedBlockRange(m_parent.OppositeGrid, oppositeBlock);

					// With a counterpart present, the opposite selection range is replaced; the
					// extra empty range at its start is passed along with the command.
					Dom.Application.domModificationManagerEx.ExecuteCommand(m_parent.Application.ModificationManager,
						eModificationCommand.ComparerClipboardReplace, m_parent.Application.Optfile, clipboard,
						oppositeBlock, prevRange, oppositeBlock.CreateRange(prevRange.Start, prevRange.Start));
				}
				else
				{
					var position = GetSelectedBlockRange(m_parent.OppositeGrid, oppositeBlock);
					// Without a counterpart, the clipboard is pasted at an empty range at the
					// start of the opposite selection, which inserts rather than overwrites.
					Dom.Application.domModificationManagerEx.ExecuteCommand(m_parent.Application.ModificationManager,
						eModificationCommand.ClipboardPaste, m_parent.Application.Optfile, clipboard,
						oppositeBlock, oppositeBlock.CreateRange(position.Start, position.Start));
				}
			}

			protected virtual domBlockItemRange GetSelectedBlockRange(guiComparisonBlockListGrid a_grid, IBlockAggregator a_blockAggregator)
			{
				int row = a_grid.CorrectRowNumber(a_grid.SelectedRange.Start.Row, a_grid.SelectedRange.Start.Column);
				// Covers the whole corrected row: columns 0 to int.MaxValue select every item in
				// that block list.
				return a_blockAggregator.CreateRange(row, 0, row, int.MaxValue);
			}

			public void RemoveElement()
			{
				var block = m_parent.Grid.Tag as IBlockAggregator;
				if (block == null)
					return;

				// Removes the selected range from this grid's own aggregator; nothing happens when
				// Grid.Tag is not an IBlockAggregator.
				Dom.Application.domModificationManagerEx.ExecuteCommand(m_parent.Application.ModificationManager,
					eModificationCommand.BlockListRemove, block, GetSelectedBlockRange(m_parent, block));
			}

			public bool IsLeft
			{
				get { return m_parent.IsLeft; }
			}
		}

		/// <summary>
		/// Same copy and remove flow as the row handler, but limited to one item cell.
		/// </summary>
		private class BlockItemMergeHandler : BlockMergeHandler
		{
			public BlockItemMergeHandler(guiComparisonBlockListGrid a_parent)
				: base(a_parent)
			{
			}

			protected override object OppositeElement
			{
				get { return m_parent.OppositeGrid.ActiveBlockItem; }
			}

			protected override domBlockItemRange GetSelectedBlockRange(guiComparisonBlockListGrid a_grid, IBlockAggregator a_blockAggregator)
			{
				int column = a_grid.CorrectColumnNumber(a_grid.SelectedRange.Start.Row, a_grid.SelectedRange.Start.Column);
				int row = a_grid.CorrectRowNumber(a_grid.SelectedRange.Start.Row, a_grid.SelectedRange.Start.Column);
				// A single-cell range at the corrected row and column; both corrections use the
				// same selected start position.
				return a_blockAggregator.CreateRange(row, column, row, column);
			}

			public override bool IsMergeAvailable
			{
				get
				{
					// The opposite grid must have a block list at its selected row, so there is a
					// block for the item to be copied into.
					if (m_parent.OppositeGrid.ActiveBlockItemList == null)
						return false;
					return (m_parent.ActiveBlockItem != null && m_parent.SelectedItemTuple.AreDifferent());
				}
			}
		}
	}
}
