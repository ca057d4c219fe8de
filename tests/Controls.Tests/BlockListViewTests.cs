/*
 * These tests fill the option file's "LT" command block list with blocks and condition markers,
 * load that list into a new view through Fill, and then read the view's Grid. They check the row
 * count, each row's Tag and number, each cell's Tag and value, and the indentation of blocks
 * between condition markers. They also check that SetSelection moves the active item and raises
 * SelectionChanged, and that UpdateCell rewrites a single cell. Each test first clears the list,
 * so row counts depend only on the blocks that test adds.
 */
using System;
using Veltelio.Postprocessor.Controls.BlockListView;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Dom.Optfile;
using Xunit;

namespace Veltelio.Postprocessor.Controls.Tests
{
	/// <summary>The block list view: a command's blocks fill one row each, selection follows the items.</summary>
	public class BlockListViewTests
	{
		/// <summary>
		/// xUnit creates a new class instance for each test, so each test gets its own option file.
		/// Its Parameters and Commands lookups supply "TN" and "LT".
		/// </summary>
		private readonly domOptfile m_optfile = domOptfileFactory.Instance.CreateOptfile();

		/// <summary>
		/// Items are added in argument order, so item i of a block shows in grid column
		/// FixedColumns + i.
		/// </summary>
		private domBlock CreateBlock(params IBlockItem[] a_items)
		{
			domBlock l_block = domBlockListFactory.Instance.CreateBlock();
			foreach(IBlockItem l_item in a_items)
				l_block.Add(l_item);
			return l_block;
		}

		/// <summary>
		/// The item refers to the option file's existing parameter of that name. Its cell therefore
		/// shows that parameter's Name, as checked below.
		/// </summary>
		private domBlockItemParameter CreateParameterItem(string a_name)
		{
			return domBlockListFactory.Instance.CreateBlockItemParameter(m_optfile.Parameters[a_name]);
		}

		/// <summary>
		/// This returns a freshly built view. The tests inspect it only through its Grid and its
		/// selection members.
		/// </summary>
		private static uicBlockListView Fill(domBlockList a_blocks)
		{
			uicBlockListView l_view = new uicBlockListView();
			l_view.Clear();
			l_view.Fill(a_blocks);
			return l_view;
		}

		[Fact]
		public void FillPutsOneRowPerBlockAndOneCellPerItem()
		{
			domBlockList l_blocks = m_optfile.Commands["LT"].Blocks;
			l_blocks.Clear();
			l_blocks.Add(CreateBlock(domBlockListFactory.Instance.CreateBlockItemText("G0"), CreateParameterItem("TN")));
			l_blocks.Add(CreateBlock(CreateParameterItem("TN")));

			uicBlockListView l_view = Fill(l_blocks);
			Grid l_grid = l_view.Grid;

			// Two blocks give exactly two rows below the fixed rows.
			Assert.Equal(l_grid.FixedRows + 2, l_grid.RowsCount);
			for(int l_block = 0; l_block < 2; l_block++)
			{
				int l_row = l_grid.FixedRows + l_block;
				Assert.Same(l_blocks[l_block], l_grid.Rows[l_row].Tag);
				// Column 0 numbers the blocks from 1, so block index 0 shows "1".
				Assert.Equal((l_block + 1).ToString(), l_grid[l_row, 0].Value);
				// Each item cell carries its block item as Tag, in the same order as the block's
				// Items.
				for(int l_item = 0; l_item < l_blocks[l_block].Count; l_item++)
					Assert.Same(l_blocks[l_block].Items[l_item], l_grid[l_row, l_grid.FixedColumns + l_item].Tag);
			}
			Assert.Equal("G0", l_grid[l_grid.FixedRows, l_grid.FixedColumns].Value);
			Assert.Equal(m_optfile.Parameters["TN"].Name, l_grid[l_grid.FixedRows, l_grid.FixedColumns + 1].Value);
			// The shorter row is completed, so every position holds a cell.
			for(int l_row = 0; l_row < l_grid.RowsCount; l_row++)
				for(int l_column = 0; l_column < l_grid.ColumnsCount; l_column++)
					Assert.NotNull(l_grid[l_row, l_column]);
		}

		[Fact]
		public void BlocksBetweenConditionMarkersAreIndented()
		{
			domBlockList l_blocks = m_optfile.Commands["LT"].Blocks;
			l_blocks.Clear();
			// The If marker takes a row of its own at FixedRows. That row has the marker height
			// instead of the normal row height.
			l_blocks.Add(domBlockListFactory.Instance.CreateConditionMarkerIf(m_optfile.Parameters, m_optfile.Commands));
			domBlock l_inner = CreateBlock(CreateParameterItem("TN"));
			l_blocks.Add(l_inner);
			l_blocks.Add(domBlockListFactory.Instance.CreateConditionMarkerEndIf());
			domBlock l_after = CreateBlock(CreateParameterItem("TN"));
			l_blocks.Add(l_after);

			uicBlockListView l_view = Fill(l_blocks);
			Grid l_grid = l_view.Grid;

			Assert.Equal(l_grid.FixedRows + 4, l_grid.RowsCount);
			Assert.Equal(uicFillBlockListViewVisitor.RowConditionMarkerHight, l_grid.Rows[l_grid.FixedRows].Height);
			// Rows run If at FixedRows, the inner block at +1, EndIf at +2 and the block after at
			// +3. The inner block's first item sits one column further right, at FixedColumns + 1.
			Assert.Same(l_inner.Items[0], l_grid[l_grid.FixedRows + 1, l_grid.FixedColumns + 1].Tag);
			// After EndIf the indentation is undone, and the item is back at FixedColumns.
			Assert.Same(l_after.Items[0], l_grid[l_grid.FixedRows + 3, l_grid.FixedColumns].Tag);
		}

		[Fact]
		public void SelectionRaisesSelectionChangedAndActiveBlockItemFollows()
		{
			domBlockList l_blocks = m_optfile.Commands["LT"].Blocks;
			l_blocks.Clear();
			domBlockItemText l_text = domBlockListFactory.Instance.CreateBlockItemText("M6");
			l_blocks.Add(CreateBlock(CreateParameterItem("TN")));
			l_blocks.Add(CreateBlock(CreateParameterItem("TN"), l_text));
			uicBlockListView l_view = Fill(l_blocks);
			int l_changes = 0;
			l_view.SelectionChanged += (sender, args) => l_changes++;

			// These coordinates are not grid cells. The test expects (1, 1) to resolve to the
			// second block's second item, l_text.
			l_view.SetSelection(1, 1);

			// The test only requires at least one SelectionChanged event, not an exact number.
			Assert.True(l_changes > 0);
			Assert.Same(l_text, l_view.ActiveBlockItem);
			Assert.Equal(new Position(1, 1), l_view.ActivePosition);
			Assert.Equal(new Position(1, 1), l_view.SelectedRange.Start);
		}

		[Fact]
		public void UpdateCellShowsTheItemsNewText()
		{
			domBlockList l_blocks = m_optfile.Commands["LT"].Blocks;
			l_blocks.Clear();
			domBlockItemText l_text = domBlockListFactory.Instance.CreateBlockItemText("M6");
			l_blocks.Add(CreateBlock(l_text));
			uicBlockListView l_view = Fill(l_blocks);
			// UpdateCell takes grid coordinates: this is the first body cell after the fixed rows
			// and columns.
			Position l_position = new Position(l_view.Grid.FixedRows, l_view.Grid.FixedColumns);

			// The text is changed on the item first. UpdateCell then writes the new value into the
			// cell and keeps the same item as its Tag.
			l_text.Text = "M7";
			l_view.UpdateCell(l_position, l_text);

			Assert.Equal("M7", l_view.Grid[l_position.Row, l_position.Column].Value);
			Assert.Same(l_text, l_view.Grid[l_position.Row, l_position.Column].Tag);
		}
	}
}
