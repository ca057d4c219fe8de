/*
 * A dockable tool window that lists find results in a grid whose row 0 is a fixed header spanning
 * all columns. SetSearchResult cuts the grid back to the header and appends one link row for each
 * result object that ParseResults can caption. It then adds a summary row formatted with the
 * number of rows added, resizes the columns and activates the dock page. Each link cell keeps its
 * object in Tag, and clicking it raises OpenDocument with that object. Loading or closing an
 * optfile or a session clears the rows back to the header.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevAge.Drawing;

using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers;
using C = Veltelio.Postprocessor.Controls.GeneralControls;
using P = Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	public class guiFindResultsWindow : guiToolWindow
	{
		private const int C_CELL_RESULT = 0;

		/// <summary>
		/// Every row holds one cell spanning all 21 columns, and the constructor and span
		/// assignments repeat the literal 21, so all these values must stay equal.
		/// </summary>
		private const int m_cellCount = 21;

		private IContainer components;

		private Grid m_grid;

		public static string DefaultId
		{
			get
			{
				return "FindResultsWindow";
			}
		}

		public event EventHandler<Veltelio.Postprocessor.Controls.GeneralControls.uicParameterizedEventArgs<object>> OpenDocument;
		
		public guiFindResultsWindow()
		{
			this.DefaultDockState = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(guiFindResultsWindow));
			this.InitializeComponent();
			base.Icon = Icon.FromHandle(Resources.imgFind.GetHicon());
			base.Text = Veltelio.Postprocessor.CommonResources.Properties.Strings.sFindAndReplaceResults;
			this.DockPage.Content = this;
			this.Name = guiFindResultsWindow.DefaultId;
			base.Id = guiFindResultsWindow.DefaultId;
			this.DockPage.Id = guiFindResultsWindow.DefaultId;

			// A single header row whose cell spans every column, so the grid reads as one list.
			this.m_grid.ColumnsCount = 21;
			this.m_grid.RowsCount = 1;
			((Panel)this.m_grid).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Veltelio.Postprocessor.Controls.SourceGrid.Cells.ColumnHeader columnHeader = new Veltelio.Postprocessor.Controls.SourceGrid.Cells.ColumnHeader(Veltelio.Postprocessor.CommonResources.Properties.Strings.s71148002);
			columnHeader.AutomaticSortEnabled = false;
			columnHeader.SortStyle = HeaderSortStyle.None;
			columnHeader.ColumnSpan = 21;
			this.m_grid[0, 0] = columnHeader;
			this.m_grid.Controller.AddController(StandardBehavior.Default);
			this.m_grid.Controller.AddController(MouseSelection.Default);
		}

		public void SetSearchResult(domFindResultList a_resultList)
		{
			this.SetSearchResult(a_resultList, Veltelio.Postprocessor.CommonResources.Properties.Strings.s71148003);
		}

		public void SetSearchResult(domFindResultList a_resultList, string a_sMsg)
		{
			// Drops earlier results but keeps header row 0.
			if (this.m_grid.RowsCount > 1)
			{
				this.m_grid.RowsCount = 1;
			}
			
			// ParseResults appends a row only for objects it can caption, so unrecognised objects
			// add nothing and are left out of the count.
			a_resultList.ForEach(ParseResults);

			// RowsCount is now 1 header plus n result rows; for example, 3 captioned results give
			// rowCount 4, so the summary goes in row 4 and {0} becomes 3.
			int rowCount = this.m_grid.RowsCount;
			this.m_grid.Rows.Insert(rowCount);
			this.m_grid[rowCount, 0] = new Cell(string.Format(a_sMsg, rowCount - 1));
			this.m_grid[rowCount, 0].ColumnSpan = 21;
			ResizeColumns();
			// Brings the docked page forward so the new results are visible.
			DockPage.Activate();
		}

		public override void InitializeNotificationHandlers()
		{
			// Any load or close of an optfile or session empties the list back to the header.
			this.Handlers.Add(eContext.Optfile, eAction.Load, new HandlerMethod(CleanWindow));
			this.Handlers.Add(eContext.Session, eAction.Load, new HandlerMethod(CleanWindow));
			this.Handlers.Add(eContext.Optfile, eAction.Closed, new HandlerMethod(CleanWindow));
			this.Handlers.Add(eContext.Session, eAction.Closed, new HandlerMethod(CleanWindow));
		}

		public void CleanWindow(INotification a_notification)
		{
			// Same truncation as in SetSearchResult; the notification argument is not used.
			if (this.m_grid.RowsCount > 1)
			{
				this.m_grid.RowsCount = 1;
			}
		}

		private void ParseResults(object a_obj)
		{
			// The new row goes at the end, after the header and earlier results.
			int rowPos = this.m_grid.RowsCount;
			string caption = null;

			// The checks run in order and the first matching type wins, so an object matching
			// several types gets the earlier caption.
			domFindTextInfo info = a_obj as domFindTextInfo;
			if ((object)info != null)
			{
				caption = info.Description;
			}
			else if (a_obj is domCommandBase)
			{
				caption = "Command: " + (a_obj as domCommandBase).Name;
			}
			else if (a_obj is domStructure)
			{
				caption = "Structure: " + (a_obj as domStructure).Name;
			}
			else if (a_obj is domTable)
			{
				caption = "Table: " + (a_obj as domTable).Name;
			}
			else if (a_obj is domParameterBase)
			{
				caption = "Parameter: " + (a_obj as domParameterBase).Name;
			}
			else if (a_obj is domFormat)
			{
				caption = "Format: " + (a_obj as domFormat).Name;
			}
			else if (a_obj is domText)
			{
				caption = "Text: " + (a_obj as domText).Name;
			}
			else if (a_obj is domFunction)
			{
				// Functions are captioned by Id rather than Name.
				caption = "Script Function: " + (a_obj as domFunction).Id;
			}
			else if (a_obj is IBlockItem)
			{
				IBlockItem item = a_obj as IBlockItem;
				// Block items are captioned by the owner of their top parent list; owners other
				// than a command or structure leave the caption null, so no row is added.
				IChild hierarchyNode = item.TopParentList;
				if (hierarchyNode.Parent is domCommandBase)
				{
					caption = string.Format("Command '{0}' block item: {1}", (hierarchyNode.Parent as domCommandBase).Name, item.Position2D);
				}
				else if (hierarchyNode.Parent is domStructure)
				{
					caption = string.Format("Structure '{0}' item: {1}", (hierarchyNode.Parent as domStructure).Name, item.Position2D);
				}
			}
			else if (a_obj is domParameterValueHolderBase)
			{
				domParameterValueHolderBase holder = a_obj as domParameterValueHolderBase;
				// Value holders are traced through their parent block item to the owner, read as
				// INamed; tables are recognised only on this path, not for plain block items.
				INamed parent = ((IChild)holder.Parent.TopParentList).Parent as INamed;
				if (parent is domCommandBase)
				{
					caption = string.Format("Command '{0}' block item value: {1}", parent.Name, holder.Parent.Position2D);
				}
				else if (parent is domStructure)
				{
					caption = string.Format("Structure '{0}' item value: {1}", parent.Name, holder.Parent.Position2D);
				}
				else if (parent is domTable)
				{
					caption = string.Format("Table '{0}' column value: {1}", parent.Name, holder.Parent.Position2D);
				}
			}

			// A null or empty caption means the type was not recognised, or a domFindTextInfo had
			// an empty Description.
			if (!string.IsNullOrEmpty(caption))
			{
				this.m_grid.Rows.Insert(rowPos);
				this.m_grid[rowPos, 0] = new Veltelio.Postprocessor.Controls.SourceGrid.Cells.Link(caption);
				this.m_grid[rowPos, 0].ColumnSpan = 21;
				// Tag keeps the found object so the click handler can pass it on.
				this.m_grid[rowPos, 0].Tag = a_obj;

				Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers.Link link = new Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers.Link();
				// Each row gets its own Link controller wired to Location_Click.
				link.Executed += Location_Click;
				this.m_grid[rowPos, 0].Controller.AddController(link);
			}
		}

		private void Location_Click(object sender, EventArgs e)
		{
			// The sender is the cell context of the clicked link; its Cell is cast back to Link to
			// read the stored Tag.
			Veltelio.Postprocessor.Controls.SourceGrid.Cells.Link panel = (Veltelio.Postprocessor.Controls.SourceGrid.Cells.Link)((CellContext)sender).Cell;
			if (this.OpenDocument != null)
			{
				this.OpenDocument(this, new Veltelio.Postprocessor.Controls.GeneralControls.uicParameterizedEventArgs<object>(panel.Tag));
			}
			// Focus returns to the grid after any OpenDocument handlers have run.
			this.m_grid.Focus();
		}

		private void m_grid_SizeChanged(object sender, EventArgs e)
		{
			this.ResizeColumns();
		}

		private void ResizeColumns()
		{
			// Guards against Last() throwing on an empty column collection.
			if (this.m_grid.Columns.Count == 0)
			{
				return;
			}
			this.m_grid.Columns.AutoSize(false);
			
			// Check for the empty space at the right.. if there is, resize the last column to use this space
			var totalwidth = this.m_grid.Columns.Sum(o => o.Width);
			// For example, columns summing to 400 in a display rectangle 466 wide widen the last
			// column by 66.
			if (totalwidth < this.m_grid.DisplayRectangle.Width)
				this.m_grid.Columns.Last().Width += this.m_grid.DisplayRectangle.Width - totalwidth;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_grid = new Grid();
			base.SuspendLayout();
			this.m_dockPage.Location = new System.Drawing.Point(125, 125);

			this.m_grid.AllowDrop = true;
			this.m_grid.AutoSize = true;
			this.m_grid.AutoStretchColumnsToFitWidth = true;
			this.m_grid.BackColor = System.Drawing.Color.White;
			this.m_grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grid.EditedCell = null;
			this.m_grid.FixedRows = 1;
			this.m_grid.ForeColor = System.Drawing.SystemColors.ControlText;

			this.m_grid.Location = new System.Drawing.Point(0, 0);
			this.m_grid.Margin = new System.Windows.Forms.Padding(0);
			this.m_grid.MinimumHeight = 20;
			this.m_grid.MinimumWidth = 20;
			this.m_grid.MouseScrollMode = MouseScrollMode.Both;
			this.m_grid.Name = "m_grid";
			this.m_grid.NormalCursor = Cursors.Default;
			this.m_grid.OptimizeMode = CellOptimizeMode.ForRows;
			this.m_grid.SelectionMode = GridSelectionMode.Cell;
			this.m_grid.Size = new System.Drawing.Size(466, 222);
			this.m_grid.TabIndex = 1;
			this.m_grid.TabStop = true;
			this.m_grid.ToolTipText = "";
			this.m_grid.VScrollBarLeftAlign = false;
			this.m_grid.SizeChanged += new System.EventHandler(this.m_grid_SizeChanged);
			
			this.Controls.Add(this.m_grid);
			this.DefaultDockState = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
			
			this.Name = "guiFindResultsWindow";
			this.Size = new System.Drawing.Size(466, 222);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
