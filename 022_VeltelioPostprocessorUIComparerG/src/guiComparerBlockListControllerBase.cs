/*
 * Shows two option files side by side in two grids whose scrolling and selection are kept in step.
 * Update saves the current selections and scroll positions, builds a new domComparisonOptFile and
 * starts UpdateInternal on the background worker, which calls the overridable UpdateComparison and
 * AddComparisonTuples. When the worker completes, OnRunWorkerCompleted clears both grids and fills
 * them by having the Comparison tuple tree accept this object as its visitor. It then restores the
 * saved scroll positions and selections. Focusing a cell raises ItemSelected with wrappers built
 * from the tuple stored in that cell's Tag.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.BlockListView;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Editors;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views;
using static Veltelio.Postprocessor.Controls.SourceGrid.Grid;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
#endregion

namespace Veltelio.Postprocessor.UI.ComparerGui
{
	/// <summary>
	/// Comparison returns null here, so OnRunWorkerCompleted, which calls Comparison.Accept,
	/// depends on a derived class overriding it.
	/// </summary>
	public class guiComparerBlockListControllerBase: uicAsyncProviderBase, IComparisonTupleVisitor
	{
		protected guiComparisonBlockListControl m_control;
		domComparisonTuple<string> m_namesTuple;
		domComparerApplication m_application;

		/// <summary>
		/// Each scroll handler copies the value to the other grid, clamped to that grid's Maximum.
		/// For example, 500 on grid 1 with a Maximum of 320 on grid 2 sets grid 2 to 320.
		/// </summary>
		public guiComparerBlockListControllerBase(domComparerApplication a_application, guiComparisonBlockListControl a_control)
		{
			m_control = a_control;
			m_application = a_application;
			m_control.Control1.Grid.VScrollBar.ValueChanged += new EventHandler((object sender, EventArgs args) =>
			{
				m_control.Control2.Grid.VScrollBar.Value = Math.Min(m_control.Control1.Grid.VScrollBar.Value, m_control.Control2.Grid.VScrollBar.Maximum);
			});
			m_control.Control2.Grid.VScrollBar.ValueChanged += new EventHandler((object sender, EventArgs args) =>
			{
				m_control.Control1.Grid.VScrollBar.Value = Math.Min(m_control.Control2.Grid.VScrollBar.Value, m_control.Control1.Grid.VScrollBar.Maximum);
			});
			m_control.Control1.Grid.HScrollBar.ValueChanged += new EventHandler((object sender, EventArgs args) =>
			{
				m_control.Control2.Grid.HScrollBar.Value = Math.Min(m_control.Control1.Grid.HScrollBar.Value, m_control.Control2.Grid.HScrollBar.Maximum);
			});
			m_control.Control2.Grid.HScrollBar.ValueChanged += new EventHandler((object sender, EventArgs args) =>
			{
				m_control.Control1.Grid.HScrollBar.Value = Math.Min(m_control.Control2.Grid.HScrollBar.Value, m_control.Control1.Grid.HScrollBar.Maximum);
			});

			// Mirroring only happens while the source grid has focus, so a SetSelection on the
			// unfocused grid does not copy its selection back. Only the first range of the
			// selection region is copied.
			m_control.Control1.SelectionChanged += new EventHandler((object sender, EventArgs args) =>
			{
				if (m_control.Control1.Grid.Focused)
				{
					if (!m_control.Control1.Grid.Selection.ActivePosition.IsEmpty() &&
						m_control.Control2.Grid.Selection.ActivePosition != m_control.Control1.Grid.Selection.ActivePosition)
					{
						m_control.Control2.SetSelection(m_control.Control1.Grid.Selection.GetSelectionRegion().GetRanges()[0]);
					}
				}
			});
			m_control.Control2.SelectionChanged += new EventHandler((object sender, EventArgs args) =>
			{
				if (m_control.Control2.Grid.Focused)
				{
					if (!m_control.Control2.Grid.Selection.ActivePosition.IsEmpty() &&
						m_control.Control1.Grid.Selection.ActivePosition != m_control.Control2.Grid.Selection.ActivePosition)
					{
						m_control.Control1.SetSelection(m_control.Control2.Grid.Selection.GetSelectionRegion().GetRanges()[0]);
					}
				}
			});
			// Both grids share one focus handler, which looks up the same position in both grids.
			m_control.Control1.CellGotFocus += new ChangeActivePositionEventHandler(CellGotFocus);
			m_control.Control2.CellGotFocus += new ChangeActivePositionEventHandler(CellGotFocus);
		}
		
		
		/// <summary>
		/// Replaced by every Update call, and also settable through OptFileComparison.
		/// </summary>
		protected domComparisonOptFile m_optFileComparison;


		/// <summary>
		/// Redraws the item's cell in both grids with the current highlight colour, then recompares
		/// the tuple of the item's parent list, if Comparison has one.
		/// </summary>
		public void UpdateBlockItem(IBlockItem a_item) 
		{
			m_control.Control1.UpdateCell(a_item, true, m_highlightColor);
			m_control.Control2.UpdateCell(a_item, false, m_highlightColor);
			domBlockItemListTuple t = Comparison.GetBlockItemListTuple(a_item.Parent);
			if (t != null)
				t.Recompare();
		}

		public virtual IBlockAggregatorTuple Comparison
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Exposes the same object as Comparison through the general tuple interface.
		/// </summary>
		public IComparisonTuple ComparisonTuple
		{
			get
			{
				return Comparison;
			}
		}

		public domComparisonTuple<string> NamesTuple
		{
			get
			{
				return m_namesTuple;
			}
			set
			{
				m_namesTuple = value;
			}
		}

		public domComparisonOptFile OptFileComparison
		{
			get
			{
				return m_optFileComparison;
			}
			set
			{
				m_optFileComparison = value;
			}
		}

		public event ParameterizedEventHandler<domComparisonTuple<IWrapper>> ItemSelected;
		
		/// <summary>
		/// A null tuple still raises the event, carrying a tuple of two null wrappers, so listeners
		/// also see focus on cells that have no comparison tag.
		/// </summary>
		protected void OnItemSelected(IComparisonTuple a_obj)
		{
			if (ItemSelected != null)
				ItemSelected(this, new uicParameterizedEventArgs<domComparisonTuple<IWrapper>>(
					new domComparisonTuple<IWrapper>(a_obj != null ? domWrapperFactory.Instance.CreateWrapper(a_obj.First): null,
						a_obj != null ? domWrapperFactory.Instance.CreateWrapper(a_obj.Second): null)));
		}

		public override void Clear()
		{
			m_control.Control1.Clear();
			m_control.Control2.Clear();
		}

		/// <summary>
		/// The visit runs between BeginUpdate and EndUpdate on both grids. Afterwards each grid's
		/// Tag holds its side of the comparison. Scroll positions are restored after the base call
		/// and clamped, because the new content may be shorter than before. Setting grid 1's scroll
		/// value also fires the mirroring handler.
		/// </summary>
		protected override void OnRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			Clear();
			// Stops after clearing when ContinueWork returns false, leaving both grids empty.
			if (!ContinueWork())
				return;

		    m_control.Control1.Grid.BeginUpdate();
		    m_control.Control2.Grid.BeginUpdate();
			Comparison.Accept(this);
			m_control.Control1.Grid.EndUpdate();
		    m_control.Control2.Grid.EndUpdate();
			m_control.Control1.Grid.Tag = Comparison.First;
			m_control.Control2.Grid.Tag = Comparison.Second;

			m_control.Control1.Grid.Selection.ResetSelection(false); 
			m_control.Control2.Grid.Selection.ResetSelection(false);
			CurrentProgress = 100;
			base.OnRunWorkerCompleted(sender, e);
			
			m_control.Control1.Grid.VScrollBar.Value = Math.Min(m_vScroll1, m_control.Control1.Grid.VScrollBar.Maximum);
			m_control.Control2.Grid.VScrollBar.Value = Math.Min(m_vScroll2, m_control.Control2.Grid.VScrollBar.Maximum);
			m_control.Control1.Grid.HScrollBar.Value = Math.Min(m_hScroll1, m_control.Control1.Grid.HScrollBar.Maximum);
			m_control.Control2.Grid.HScrollBar.Value = Math.Min(m_hScroll2, m_control.Control2.Grid.HScrollBar.Maximum);

			if (!m_selection1.IsEmpty())
			{
				m_control.Control1.SetSelection(m_selection1.Start.Row, m_selection1.Start.Column, m_selection1.End.Row, m_selection1.End.Column);
			}

			if (!m_selection2.IsEmpty())
			{
				m_control.Control2.SetSelection(m_selection2.Start.Row, m_selection2.Start.Column, m_selection2.End.Row, m_selection2.End.Column);
			}
		}

		/// <summary>
		/// Control1's tag is preferred; Control2's cell is consulted only when Control1's cell has
		/// no tuple tag.
		/// </summary>
		private void CellGotFocus(object sender, ChangeActivePositionEventArgs args)
		{
			ICell cell1 = m_control.Control1.GetCellByPosition(args.NewFocusPosition);
			IComparisonTuple t = null;
			if (cell1 != null)
				t = (cell1.Tag as IComparisonTuple);
			ICell cell2 = m_control.Control2.GetCellByPosition(args.NewFocusPosition);
			if (cell2 != null && t == null)
				t = (cell2.Tag as IComparisonTuple);
			OnItemSelected(t);
		}

		/// <summary>
		/// Selections and scroll positions saved by Update and restored after the refill.
		/// </summary>
		Range m_selection1;
		Range m_selection2;
		int m_vScroll1;
		int m_vScroll2;
		int m_hScroll1;
		int m_hScroll2;
		/// <summary>
		/// Set for each block item list in VisitBlockItemListTupleStart and used by InsertCell and
		/// UpdateBlockItem until the next list changes it.
		/// </summary>
		protected Color m_highlightColor = Color.Transparent;

		/// <summary>
		/// Recompares the files of the current comparison, so OptFileComparison must already be
		/// set.
		/// </summary>
		public void Update()
		{
			Update(m_optFileComparison.First, m_optFileComparison.Second);
		}

		public void Update(domOptfile a_optFile1, domOptfile a_optFile2)
		{
			// A request made while the worker is running is dropped, not queued.
			if (IsBusy)
				return;

			m_selection1 = m_control.Control1.SelectedRange;
			m_selection2 = m_control.Control2.SelectedRange;

			m_vScroll1 = m_control.Control1.Grid.VScrollBar.Value;
			m_vScroll2 = m_control.Control2.Grid.VScrollBar.Value;
			m_hScroll1 = m_control.Control1.Grid.HScrollBar.Value;
			m_hScroll2 = m_control.Control2.Grid.HScrollBar.Value;
			
			m_optFileComparison = new domComparisonOptFile(a_optFile1, a_optFile2);
			
			// The worker only gets the delegate. Grid filling happens in OnRunWorkerCompleted, not
			// here.
			m_backgroundWorker.RunWorkerAsync(new EmptyDelegate(UpdateInternal));
		}

		void UpdateInternal()
		{
			// Progress starts at 0 here; OnRunWorkerCompleted sets it to 100.
			CurrentProgress = 0;
			UpdateComparison();
			AddComparisonTuples();
		}

		public virtual void UpdateComparison()
		{
		}

		protected virtual void AddComparisonTuples()
		{
		}

		public virtual bool VisitBlockListStart(domBlockListTuple a_obj)
		{
			return true;
		}

		/// <summary>
		/// Returns the Inserted back colour at alpha 150 when exactly one side is missing, or one
		/// side is empty while the other is not. It returns the Replaced colour when both sides are
		/// present but AreDifferent reports a difference, and Transparent otherwise. For example,
		/// First set and Second null gives the inserted colour.
		/// </summary>
		protected Color GetHighlightColor(domBlockItemListTuple a_obj)
		{
			if ((a_obj.First != null && a_obj.Second == null) || (a_obj.First == null && a_obj.Second != null) ||
				(a_obj.First.IsEmpty && !a_obj.Second.IsEmpty) || (!a_obj.First.IsEmpty && a_obj.Second.IsEmpty))
			{
				return Color.FromArgb(150, guiComparerSettings.Instance.TextStyleInserted.BackColor);
			}
			else if (a_obj.AreDifferent())
			{
				return Color.FromArgb(150, guiComparerSettings.Instance.TextStyleReplaced.BackColor);
			}
			else
				return Color.Transparent;
		}

		/// <summary>
		/// The colour is computed before the early returns, so it is already set for later item
		/// tuples even when filling is skipped. Nothing is drawn when one side is empty and the
		/// other is missing.
		/// </summary>
		public virtual bool VisitBlockItemListTupleStart(domBlockItemListTuple a_obj)
		{
			m_highlightColor = GetHighlightColor(a_obj);

			if (a_obj.First != null && a_obj.First.IsEmpty && a_obj.Second == null)
			{
				return true;
			}
			if (a_obj.Second != null && a_obj.Second.IsEmpty && a_obj.First == null)
			{
				return true;
			}

			m_control.Control1.BlockListVisitor.ShowVerticalRuller =
			m_control.Control2.BlockListVisitor.ShowVerticalRuller = a_obj.First is domBlock || a_obj.Second is domBlock;
			// PostAddRow tags every row added with this list tuple. It is not reset at the end, so
			// it remains until the next list tuple replaces it.
			m_control.Control1.BlockListVisitor.PostAddRow =
			m_control.Control2.BlockListVisitor.PostAddRow = 
				new Action<GridRow>((GridRow a_row) => 
				{
					a_row.Tag = a_obj;
                }
			);

			m_control.Control1.BlockListVisitor.PreAddCell = new Action<ItemCell>((ItemCell a_cell) =>
			    {
					a_cell.Tag = a_obj;
					a_cell.View.HighlightBrush =
						 guiFillCompareBlockListVisitor.GetHighlightBrush(a_obj, a_cell, a_obj.First as IBlockItem, m_highlightColor);
			    }
			);

			// Unlike Control1's hook, this one leaves cells that already carry a Tag untouched.
			m_control.Control2.BlockListVisitor.PreAddCell = new Action<ItemCell>((ItemCell a_cell) =>
			{
			    if (a_cell.Tag != null)
					return;

				a_cell.Tag = a_obj;
				a_cell.View.HighlightBrush =
				guiFillCompareBlockListVisitor.GetHighlightBrush(a_obj, a_cell, a_obj.Second as IBlockItem, m_highlightColor);
			}
			);
			// A missing side gets a placeholder row. If the other side is a condition marker, the
			// placeholder takes the condition marker row height so the two grids stay aligned.
			if (a_obj.First != null)
			{
				m_control.Control1.Fill(a_obj.First);
			}
			else
			{
				m_control.Control1.InsertRow(a_obj.First);
				if (a_obj.Second.IsConditionMarker)
					m_control.Control1.Grid.Rows[m_control.Control1.Grid.RowsCount - 1].Height = uicFillBlockListViewVisitor.RowConditionMarkerHight;
			}
			if (a_obj.Second != null)
			{
				m_control.Control2.Fill(a_obj.Second);
			}
			else
			{
				m_control.Control2.InsertRow(a_obj.Second);
				if (a_obj.First.IsConditionMarker)
					m_control.Control2.Grid.Rows[m_control.Control2.Grid.RowsCount - 1].Height = uicFillBlockListViewVisitor.RowConditionMarkerHight;
			}

			// Cleared so that these closures, which capture a_obj, stop tagging cells after this
			// list is filled.
			m_control.Control1.BlockListVisitor.PreAddCell = null;
			m_control.Control2.BlockListVisitor.PreAddCell = null;

			return true;
		}

		/// <summary>
		/// Each side goes into its own grid, both with the colour of the enclosing list.
		/// </summary>
		public void VisitBlockItemTuple(domBlockItemTuple a_obj)
		{
			m_control.Control1.InsertCell(a_obj.First, a_obj, m_highlightColor);
			m_control.Control2.InsertCell(a_obj.Second, a_obj, m_highlightColor);
		}

		public void VisitBlockListEnd(domBlockListTuple a_obj)
		{
			m_control.Control1.CloseBlockList(a_obj.First);
			m_control.Control2.CloseBlockList(a_obj.Second);
		}

		/// <summary>
		/// Tuple kinds with an empty visit produce no rows in this controller. The help document
		/// and help image visits are virtual so derived classes can handle them.
		/// </summary>
		public void VisitOptfileTuple(domOptfileTuple a_obj)
		{
		}

		public void VisitCommandTuple(domCommandTuple a_obj)
		{
		}

		public void VisitStructureTuple(domStructureTuple a_obj)
		{
		}

		public void VisitTableTuple(domTableTuple a_obj)
		{
		}

		public void VisitScriptTuple(domScriptTuple a_obj)
		{
		}

		public void VisitTextTuple(domTextTuple a_obj)
		{
		}
		
		public virtual void VisitHelpDocumentTuple(domHelpDocumentTuple a_obj)
		{
		}

		public virtual void VisitHelpImageTuple(domHelpImageTuple a_obj)
		{
		}

		/// <summary>
		/// For a missing side, moves to the first non-fixed column of the current row and pads it
		/// with empty cells. The indent comes from the other grid's condition indent, so the padded
		/// row lines up with the filled one.
		/// </summary>
		public void VisitBlockItemListTupleEnd(domBlockItemListTuple a_obj)
		{
			if (a_obj.First == null)
			{
				m_control.Control1.BlockListVisitor.SetCurrentPosition(new Position(m_control.Control1.BlockListVisitor.CurRowPos,
					m_control.Control1.Grid.FixedColumns));
				m_control.Control1.BlockListVisitor.CompleteRowByEmptyCells(false, m_control.Control2.BlockListVisitor.GetConditionIndent(a_obj.Second as domBlock, false));
			}
			if (a_obj.Second == null)
			{
				m_control.Control2.BlockListVisitor.SetCurrentPosition(new Position(m_control.Control2.BlockListVisitor.CurRowPos,
					m_control.Control2.Grid.FixedColumns));
				m_control.Control2.BlockListVisitor.CompleteRowByEmptyCells(false, m_control.Control1.BlockListVisitor.GetConditionIndent(a_obj.First as domBlock, false));
			}
		}
	}
}
