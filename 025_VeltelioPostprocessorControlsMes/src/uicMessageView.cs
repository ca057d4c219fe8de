/*
 * Shows errors, warnings and messages in a five-column grid: a kind icon, a running number, a
 * wrapped description, one clickable location per row, and an optional help link. Each Append
 * method adds one entry at the bottom. When an entry has several locations it spans several grid
 * rows. Row heights are set from the measured description text, and the entry is hidden if its
 * kind is filtered out. The three checked toolbar buttons filter entries by the tag on the icon
 * cell, and their labels show the counters kept by the count properties. Link clicks and the
 * context menu raise events carrying the stored location object, help URL or warning code, and a
 * toolbar box searches cell text, wrapping around from the active cell.
 */
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Editors;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AutoSizeMode = Veltelio.Postprocessor.Controls.SourceGrid.AutoSizeMode;
using Button = Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers.Button;
using Cell = Veltelio.Postprocessor.Controls.SourceGrid.Cells.Cell;
using ColumnHeader = Veltelio.Postprocessor.Controls.SourceGrid.Cells.ColumnHeader;
using Image = Veltelio.Postprocessor.Controls.SourceGrid.Cells.Image;
using Link = Veltelio.Postprocessor.Controls.SourceGrid.Cells.Link;

namespace Veltelio.Postprocessor.Controls.MessageView {
	public partial class uicMessageView: UserControl {
		/// <summary>
		/// Column indexes used throughout; row 0 of the grid is the header row, so entries start at
		/// row 1.
		/// </summary>
		internal const int CELL_TYPE = 0;
		internal const int CELL_NUMBER = 1;
		internal const int CELL_DESCRIPTION = 2;
		internal const int CELL_POSITION = 3;
		internal const int CELL_HELP = 4;

		/// <summary>
		/// Backing fields for the count properties; set them through the properties so the toolbar
		/// labels stay in step.
		/// </summary>
		private int m_errorCount;
		private int m_warningCount;
		private int m_messageCount;

        /// <summary>
        /// Raised when a location link is clicked and carries the object stored for that path;
        /// OpenHelp carries the help URL, and the last two carry the four-digit code taken from a
        /// warning description.
        /// </summary>
        public event EventHandler<uicParameterizedEventArgs<object>> OpenDocument;
        public event EventHandler<uicParameterizedEventArgs<string>> OpenHelp;
        public event EventHandler<uicParameterizedEventArgs<string>> IgnoreWarning;
        public event EventHandler<uicParameterizedEventArgs<string>> TreatAsError;

		/// <summary>
		/// InitializeGrid needs the designer-made grid, so it must run after InitializeComponent;
		/// localisation runs last over the finished control.
		/// </summary>
		public uicMessageView() {
			InitializeComponent();
			InitializeGrid();
            uicDialogs.uicLocaliser.LocaliseControl(this, Strings.ResourceManager);
        }

		/// <summary>
		/// Sets up the five columns, their headers and the resize handlers, then calls Clear, which
		/// also sets the counters and so the toolbar button labels.
		/// </summary>
		private void InitializeGrid() {
			m_grid.ColumnsCount = 5;
			m_grid.MinimumWidth = 20;
			m_grid.Controller.AddController(uicMouseController.Default);
			m_grid.BorderStyle = BorderStyle.FixedSingle;

			m_grid.Columns[CELL_TYPE].Width = 20;
			m_grid.Columns[CELL_TYPE].AutoSizeMode = SourceGrid.AutoSizeMode.None;

			m_grid.Columns[CELL_NUMBER].Width = 20;
			m_grid.Columns[CELL_NUMBER].AutoSizeMode = SourceGrid.AutoSizeMode.EnableResize;

			m_grid.Columns[CELL_DESCRIPTION].AutoSizeMode = SourceGrid.AutoSizeMode.DisplayedCells | SourceGrid.AutoSizeMode.EnableStretch;
			m_grid.Columns[CELL_POSITION].AutoSizeMode = SourceGrid.AutoSizeMode.None;

			m_grid.Columns[CELL_HELP].Width = 20;
			m_grid.Columns[CELL_HELP].AutoSizeMode = SourceGrid.AutoSizeMode.None;

			// Both handlers feed resize_columns, which keeps the description and position columns
			// filling the width left by the three fixed columns.
			m_grid.Columns.ColumnWidthChanged += Columns_ColumnWidthChanged;
			m_grid.SizeChanged += m_grid_SizeChanged;

			ColumnHeader header = new ColumnHeader(null);
			header.ResizeEnabled = false;
			m_grid[0, CELL_TYPE] = header;

			ColumnHeader numberHeader = new ColumnHeader(null);
			numberHeader.ResizeEnabled = false;
			m_grid[0, CELL_NUMBER] = numberHeader;

            m_grid[0, CELL_DESCRIPTION] = new ColumnHeader(Strings.s71146003);
			m_grid[0, CELL_POSITION] = new ColumnHeader(Strings.s71146004);
			m_grid[0, CELL_HELP] = new ColumnHeader(header);

			m_grid.AutoStretchColumnsToFitWidth = true;

			m_grid.SelectionMode = GridSelectionMode.Row;
			m_grid.Selection = new uicMessageViewSelection();

			Clear();
		}

		/// <summary>
		/// Drops every entry by cutting the grid back to the header row, and zeroes all three
		/// counters, so numbering restarts at 1 and the button labels show zero.
		/// </summary>
		public void Clear() {
			m_grid.RowsCount = 1;
			((ColumnHeader) m_grid[0, CELL_TYPE]).AutomaticSortEnabled = false;
			((ColumnHeader) m_grid[0, CELL_NUMBER]).AutomaticSortEnabled = false;
			((ColumnHeader) m_grid[0, CELL_DESCRIPTION]).AutomaticSortEnabled = false;
			((ColumnHeader) m_grid[0, CELL_POSITION]).AutomaticSortEnabled = false;
			((ColumnHeader) m_grid[0, CELL_HELP]).AutomaticSortEnabled = false;
			ErrorCount = 0;
			WarningCount = 0;
			MessageCount = 0;
		}

		/// <summary>
		/// Appends at the bottom, since Rows.Insert at RowsCount adds a row after the last one.
		/// UpdateVisibility matches on the Tag of the icon cell. Numbering reads the counters
		/// before ErrorCount is raised, so the first entry after Clear is numbered 1.
		/// </summary>
		public void AppendError(string a_text, Dictionary<string, object> a_list, string a_helpUrl) {
			int line = m_grid.RowsCount;
			m_grid.Rows.Insert(line);

			m_grid[line, CELL_TYPE] = new Image(Properties.Resources.iconError);
			m_grid[line, CELL_TYPE].Tag = RowType.Error;
			m_grid[line, CELL_TYPE].Editor.EnableEdit = false;

			AppendIndex(line);
			AppendDescription(a_text, line);
			AppendLocation(a_list, line);

			// Called after AppendLocation, so a multi-row entry's help link sits only on its first
			// row.
			AppendHelp(line, a_helpUrl);
			resize_columns(m_grid.Columns[CELL_DESCRIPTION]);

			// If errors are filtered out, every row the entry spans is hidden; it reappears when
			// the button is checked again and UpdateVisibility runs.
			if(!m_btnErrors.Checked) {
				for(int i = 0; i < m_grid[line, CELL_DESCRIPTION].RowSpan; i++) {
					m_grid.Rows[line + i].Visible = m_btnErrors.Checked;
				}
			}
			ErrorCount++;
		}

		/// <summary>
		/// Same steps as AppendError, tagged and counted as a warning and hidden while the warnings
		/// button is unchecked.
		/// </summary>
		public void AppendWarning(string a_text, Dictionary<string, object> a_list, string a_helpUrl) {
			int line = m_grid.RowsCount;
			m_grid.Rows.Insert(line);

			m_grid[line, CELL_TYPE] = new Image(Properties.Resources.iconWarning);
			m_grid[line, CELL_TYPE].Editor.EnableEdit = false;
			m_grid[line, CELL_TYPE].Tag = RowType.Warning;

			AppendIndex(line);
			AppendDescription(a_text, line);
			AppendLocation(a_list, line);
			AppendHelp(line, a_helpUrl);
			resize_columns(m_grid.Columns[CELL_DESCRIPTION]);

			if(!m_btnWarnings.Checked) {
				for(int i = 0; i < m_grid[line, CELL_DESCRIPTION].RowSpan; i++) {
					m_grid.Rows[line + i].Visible = m_btnWarnings.Checked;
				}
			}
			WarningCount++;
		}

		/// <summary>
		/// Like AppendError, but messages take no help URL, so their help cell is always plain.
		/// </summary>
		public void AppendMessage(string a_text, Dictionary<string, object> a_list) {
			int line = m_grid.RowsCount;
			m_grid.Rows.Insert(line);

			m_grid[line, CELL_TYPE] = new Image(Properties.Resources.iconMessage);
			m_grid[line, CELL_TYPE].Tag = RowType.Message;
			m_grid[line, CELL_TYPE].Editor.EnableEdit = false;

			AppendIndex(line);
			AppendDescription(a_text, line);
			AppendLocation(a_list, line);
			AppendHelp(line, string.Empty);
			resize_columns(m_grid.Columns[CELL_DESCRIPTION]);

			if(!m_btnMessages.Checked) {
				for(int i = 0; i < m_grid[line, CELL_DESCRIPTION].RowSpan; i++) {
					m_grid.Rows[line + i].Visible = m_btnMessages.Checked;
				}
			}
			MessageCount++;
		}
		
		/// <summary>
		/// A null or empty URL gives a plain cell. Otherwise the cell is a help icon link whose Tag
		/// holds the URL, which Help_Click reads back when the button controller fires.
		/// </summary>
		private void AppendHelp(int a_line, string a_sHelpUrl) {
			if(string.IsNullOrEmpty(a_sHelpUrl)) {
				m_grid[a_line, CELL_HELP] = new Cell();
				return;
			}

			m_grid[a_line, CELL_HELP] = new Link(string.Empty);
			m_grid[a_line, CELL_HELP].Tag = a_sHelpUrl;
			m_grid[a_line, CELL_HELP].View = new LinkedImage();
			m_grid[a_line, CELL_HELP].Image = Properties.Resources.iconHelp;

			Button button = new Button();
			button.Executed += Help_Click;
			m_grid[a_line, CELL_HELP].Controller.AddController(button);
		}

		private void AppendIndex(int a_line) {
			// The entry number is the total of all three counters plus one, read before the caller
			// raises its counter: with 2 errors and 1 warning already shown, the next entry gets
			// 4.
			m_grid[a_line, CELL_NUMBER] = new Cell((ErrorCount + WarningCount + MessageCount + 1).ToString(), typeof(string));
			m_grid[a_line, CELL_NUMBER].Editor.EnableEdit = false;
		}

		private void AppendDescription(string a_text, int a_line) {
			m_grid[a_line, CELL_DESCRIPTION] = new Cell(a_text, typeof(string));
			m_grid[a_line, CELL_DESCRIPTION].View.WordWrap = true;
			m_grid[a_line, CELL_DESCRIPTION].Editor.EnableEdit = false;
		}

		/// <summary>
		/// A null or empty dictionary leaves one blank position cell. With n paths, n - 1 rows are
		/// added and the icon, number and description cells span all n rows. Each path gets its own
		/// link on its own row, so 3 paths fill rows line, line+1 and line+2. Their order follows
		/// the dictionary's key enumeration.
		/// </summary>
		private void AppendLocation(Dictionary<string, object> a_list, int a_line) {
			int count = (a_list != null) ? a_list.Count : 0;
			if(count > 1) {
				m_grid.RowsCount += count - 1;
				m_grid[a_line, CELL_TYPE].RowSpan = count;
				m_grid[a_line, CELL_NUMBER].RowSpan = count;
				m_grid[a_line, CELL_DESCRIPTION].RowSpan = count;
			}
			if(count > 0) {
				int row = a_line;
				foreach(string path in a_list.Keys) {
					m_grid[row, CELL_POSITION] = new Link(path);
					m_grid[row, CELL_POSITION].Tag = a_list[path];
					// Each link's Tag is the dictionary value for its path, which Location_Click
					// passes on as it is.
					Button button = new SourceGrid.Cells.Controllers.Link();
					button.Executed += Location_Click;
					m_grid[row, CELL_POSITION].Controller.AddController(button);
					row++;
				}
			}
			else {
				m_grid[a_line, CELL_POSITION] = new Cell("");
			}
            UpdateRowHeight(a_line);
		}

		/// <summary>
		/// Sizes every row of an entry so the wrapped description fits. It takes the taller of span
		/// times the line height and the measured text height, then shares that evenly. E.g. a span
		/// of 2 with 17-pixel lines gives 34; measured text of 60 wins, so each row gets 30.
		/// </summary>
		private void UpdateRowHeight(int a_row) {
			if(m_grid[a_row, CELL_DESCRIPTION] == null) {
				return;
			}

			string text = m_grid[a_row, CELL_DESCRIPTION].Value.ToString();
			int span = m_grid[a_row, CELL_DESCRIPTION].RowSpan;

			using(Graphics gr = this.CreateGraphics()) {
				ViewBase vb = m_grid[a_row, CELL_DESCRIPTION].View as ViewBase;
				int gridheight = span
					* (int) Math.Ceiling(vb.Padding.Top + m_grid[a_row, CELL_DESCRIPTION].View.GetDrawingFont(m_grid).GetHeight() + vb.Padding.Bottom);
				int textheight = (int) Math.Ceiling(gr.MeasureString(text, m_grid[a_row, CELL_DESCRIPTION].View.GetDrawingFont(m_grid), m_grid.Columns[CELL_DESCRIPTION].Width).Height);
				// Integer division can drop up to span - 1 pixels from the total.
				int height = Math.Max(gridheight, textheight) / span;
				for(int row = a_row; row < a_row + span; row++) {
					m_grid.Rows[row].Height = height;
				}
			}
		}

		/// <summary>
		/// Setting a count rewrites the button label by formatting the resource string with the new
		/// value.
		/// </summary>
		private int ErrorCount {
			get {
				return m_errorCount;
			}
			set {
				m_errorCount = value;
                m_btnErrors.Text = string.Format(Strings.s71146000, m_errorCount);
			}
		}
		private int WarningCount {
			get {
				return m_warningCount;
			}
			set {
				m_warningCount = value;
                m_btnWarnings.Text = string.Format(Strings.s71146001, m_warningCount);
			}
		}
		private int MessageCount {
			get {
				return m_messageCount;
			}
			set {
				m_messageCount = value;
                m_btnMessages.Text = string.Format(Strings.s71146002, m_messageCount);
			}
		}

		private void m_btnErrors_Click(object sender, EventArgs e) {
			UpdateVisibility(RowType.Error, m_btnErrors.Checked);
		}
		private void m_btnWarnings_Click(object sender, EventArgs e) {
			UpdateVisibility(RowType.Warning, m_btnWarnings.Checked);
		}
		private void m_btnMessages_Click(object sender, EventArgs e) {
			UpdateVisibility(RowType.Message, m_btnMessages.Checked);
		}

		/// <summary>
		/// Walks entries rather than rows by stepping over each description's row span, so only
		/// first rows are tested against the kind tag. Shown entries get their heights recomputed
		/// from the current description width.
		/// </summary>
		private void UpdateVisibility(RowType a_type, bool a_visible) {
			for(int row = 1; row < m_grid.RowsCount; row += m_grid[row, CELL_DESCRIPTION].RowSpan) {
				if(m_grid[row, CELL_TYPE] != null // cell doesn't exists
					&& m_grid[row, CELL_TYPE].Tag != null
					&& m_grid[row, CELL_TYPE].Tag.Equals(a_type)) {
					for(int i = 0; i < m_grid[row, CELL_DESCRIPTION].RowSpan; i++) {
						m_grid.Rows[row + i].Visible = a_visible;
					}
					if(a_visible) {
						UpdateRowHeight(row);
					}
				}
			}
		}

		/// <summary>
		/// The sender is the cell context supplied by the grid's button controller; the Tag set in
		/// AppendLocation is forwarded as it is.
		/// </summary>
		private void Location_Click(object sender, EventArgs e) {
			Link link = (Link) ((CellContext) sender).Cell;
            OpenDocument?.Invoke(sender, new uicParameterizedEventArgs<object>(link.Tag));
        }

		/// <summary>
		/// The Tag holds the URL set by AppendHelp.
		/// </summary>
		private void Help_Click(object sender, EventArgs e) {
			Cell cell = (Cell) ((CellContext) sender).Cell;
            OpenHelp?.Invoke(sender, new uicParameterizedEventArgs<string>(cell.Tag.ToString()));
        }

		private void m_grid_SizeChanged(object sender, EventArgs e) {
			resize_columns(m_grid.Columns[CELL_DESCRIPTION]); // column 2 stretches
		}

		private void Columns_ColumnWidthChanged(object sender, ColumnInfoEventArgs e) {
			resize_columns(e.Column); // user changed size
        }

		/// <summary>
		/// Clamps the given column between a quarter of the free width and three quarters of the
		/// grid width. The other of description and position then gets the free width that remains,
		/// at least MinimumWidth. E.g. a display width of 466 with three 20-pixel columns leaves
		/// 406, so the minimum is 101 and the maximum 349. A description dragged to 500 becomes
		/// 349, and position gets 57. The number column is skipped.
		/// </summary>
		private void resize_columns(ColumnInfo a_column) {
			if(a_column.Index == CELL_NUMBER) {
				return; // number doesn't change size
			}
			int minWidth = Math.Max(m_grid.MinimumWidth,
				(m_grid.DisplayRectangle.Width
				- m_grid.Columns[CELL_TYPE].Width
				- m_grid.Columns[CELL_NUMBER].Width
				- m_grid.Columns[CELL_HELP].Width) / 4);
			int maxWidth = Math.Max(m_grid.MinimumWidth, 3 * m_grid.Width / 4);
			a_column.Width = Math.Max(minWidth, Math.Min(maxWidth, a_column.Width));
			m_grid.Columns[a_column.Index == CELL_DESCRIPTION ? CELL_POSITION : CELL_DESCRIPTION].Width = Math.Max(m_grid.MinimumWidth,
				m_grid.DisplayRectangle.Width
				- m_grid.Columns[CELL_TYPE].Width
				- m_grid.Columns[CELL_NUMBER].Width
				- m_grid.Columns[CELL_HELP].Width
				- a_column.Width);
			// Row heights depend on the description width, so every entry is remeasured; the loop
			// stops at the first row without a description cell.
			for(int row = 1; row < m_grid.RowsCount && m_grid[row, CELL_DESCRIPTION] != null; row += m_grid[row, CELL_DESCRIPTION].RowSpan) {
				UpdateRowHeight(row);
			}
			m_grid.Columns.AutoSizeColumn(CELL_NUMBER);
		}

		private void m_grid_MouseDown(object sender, MouseEventArgs e) {
			m_grid.Focus();
		}
		/// <summary>
		/// A right click first moves the selection to the cell under the pointer, so the menu acts
		/// on that cell. Ignore, Treat As Error and their separator are shown only when that row's
		/// description carries a warning code.
		/// </summary>
		private void m_grid_MouseUp(object sender, MouseEventArgs e) {
			if(e.Button == MouseButtons.Right) {
				Position p = m_grid.PositionAtPoint(e.Location);
				if(p.IsEmpty()) {
					return;
				}
				if(p != m_grid.Selection.ActivePosition) {
					m_grid.Selection.Focus(p, true);
					m_grid.Selection.SelectCell(p, true);
				}
                bool warningCell = !string.IsNullOrEmpty(get_warning_code(m_grid.Selection.ActivePosition));
                m_menuIgnore.Visible = warningCell;
                m_menuTreatAsError.Visible = warningCell;
                m_menuSeparator.Visible = warningCell;
                m_contextMenuStrip.Show(m_grid, e.Location);
			}
		}

		private void m_textBox_GotFocus(object sender, EventArgs e) {
			m_textBox.SelectAll();
        }
		private void m_textBox_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				FindText();
			}
		}
		/// <summary>
		/// Keeps the Find button off for empty text; Return in the box calls FindText without this
		/// check.
		/// </summary>
		private void m_textBox_TextChanged(object sender, EventArgs e) {
			m_btnFind.Enabled = m_textBox.TextLength > 0;
		}

		private void m_btnFind_Click(object sender, EventArgs e) {
			FindText();
		}

		/// <summary>
		/// Moves the selection to the next matching cell; when nothing matches, the selection is
		/// left as it was.
		/// </summary>
		private void FindText() {
			Position p = FindText(m_textBox.Text, m_grid.Selection.ActivePosition);
			if(!p.IsEmpty()) {
				m_grid.Selection.Focus(p, true);
				m_grid.Selection.SelectCell(p, true);
			}
		}
		
		/// <summary>
		/// Yields cell positions in reading order. It starts just after a_pos, or at row 1 when
		/// a_pos is empty, and wraps around to stop just before a_pos. Only the top-left position
		/// of a cell is yielded, so a description spanning three rows is visited once.
		/// </summary>
		private IEnumerable Cells(Position a_pos) {
			Position walker = a_pos;
			if(walker.IsEmpty()) {
				walker = new Position(1, CELL_TYPE);
			}
			else {
				walker.Column++;
			}
			while(walker.Row < m_grid.RowsCount) {
				while(walker.Column < m_grid.ColumnsCount) {
					ICell curCell = m_grid[walker.Row, walker.Column];
					if(curCell != null && curCell.Row.Index == walker.Row && curCell.Column.Index == walker.Column) {
						yield return walker;
					}
					walker.Column++; // we have to do next one even if it is the last one
				}
				walker.Column = 0;
				walker.Row++;
			}
			// The second pass covers the cells from row 1 up to the start, which gives the search
			// its wrap-around.
			walker.Row = 1;
			walker.Column = CELL_TYPE;
			while(walker.Row < a_pos.Row || walker.Column < a_pos.Column) {
				if(walker.Column < m_grid.ColumnsCount) {
					ICell curCell = m_grid[walker.Row, walker.Column];
					if(curCell != null && curCell.Row.Index == walker.Row && curCell.Column.Index == walker.Column) {
						yield return walker;
					}
					walker.Column++; // we have to do next one even if it is the last one
				}
				else {
					walker.Column = 0;
					walker.Row++;
				}
			}
		}
		/// <summary>
		/// A case-sensitive substring test on each cell's value text; returns Position.Empty when
		/// no cell matches.
		/// </summary>
		private Position FindText(string a_text, Position a_pos) {
			foreach(Position p in Cells(a_pos)) {
				if(m_grid[p.Row, p.Column].Value != null
					&& m_grid[p.Row, p.Column].Value.ToString().IndexOf(a_text) >= 0) {
					return p;
				}
			}
			return Position.Empty;
		}

		/// <summary>
		/// Collects the text of each selected cell in row-then-column order, visiting each spanning
		/// cell once at its top-left position. Items are joined by line breaks, and each new row
		/// adds one more once text exists. The clipboard is replaced only when something was
		/// collected.
		/// </summary>
		private void m_menuCopy_Click(object sender, EventArgs e) {
			StringBuilder text = new StringBuilder();
			Position p = new Position(1, CELL_TYPE);
			while(p.Row < m_grid.RowsCount) {
				if(text.Length > 0) { // not the first line
					text.AppendLine();
				}
				p.Column = CELL_TYPE;
				while(p.Column < m_grid.ColumnsCount) {
					var c = m_grid[p.Row, p.Column];
					if(c != null && c.Row.Index == p.Row && c.Column.Index == p.Column
					&& m_grid.Selection.IsSelectedCell(p) && c.Value != null) {
						var s = c.Value.ToString();
						if(!string.IsNullOrEmpty(s)) {
							if(text.Length > 0) { // not the first item
								text.AppendLine();
							}
							text.Append(s);
						}
					}
					p.Column++;
				}
				p.Row++;
			}
			if(text.Length > 0) {
				Clipboard.Clear();
				Clipboard.SetText(text.ToString());
			}
		}

		/// <summary>
		/// Selects every entry row across all columns, skipping the header; with no entries nothing
		/// changes.
		/// </summary>
		private void m_menuSelectAll_Click(object sender, EventArgs e) {
			if(m_grid.RowsCount > 1) {
				m_grid.Selection.SelectRange(new Range(new Position(1, CELL_TYPE), new Position(m_grid.RowsCount - 1, m_grid.ColumnsCount - 1)), true);
			}
		}

        /// <summary>
        /// Reads the description on the given row and returns the four digits after NCB and before
        /// a colon, e.g. 1234 for text starting "NCB1234: ...". An out-of-range row, a null value
        /// or no match gives an empty string.
        /// </summary>
        private string get_warning_code(Position cell_position) {
            if(cell_position.Row >= 0 && cell_position.Row < m_grid.RowsCount) { //Если адрес ячейки существует...
                if(m_grid[cell_position.Row, CELL_DESCRIPTION].Value != null) { //И если в ней указано какое-то значение...
                    string txt = m_grid[cell_position.Row, CELL_DESCRIPTION].Value.ToString(); //Запоминаем это значение...
                    //И выделяем предупреждение из текста ошибки...
                    Regex rx = new Regex(@"NCB(\d\d\d\d):", RegexOptions.CultureInvariant);
                    Match match = rx.Match(txt);
                    if (match.Success) return match.Groups[1].Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// With no subscriber nothing happens; otherwise the code from the active row is sent, and
        /// the menu offers this item only when that code is non-empty.
        /// </summary>
        private void m_menuIgnore_Click(object sender, EventArgs e) {
            if(IgnoreWarning != null) {
                //Получаем код предупреждения в выделенной строке...
                string code_to_ignore = get_warning_code(m_grid.Selection.ActivePosition);
                IgnoreWarning(sender, new uicParameterizedEventArgs<string>(code_to_ignore));
            }
        }

        private void m_menuTreatAsError_Click(object sender, EventArgs e) {
            if(TreatAsError != null) {
                //Получаем код предупреждения в выделенной строке...
                string code_to_treat_as_error = get_warning_code(m_grid.Selection.ActivePosition);
                TreatAsError(sender, new uicParameterizedEventArgs<string>(code_to_treat_as_error));
            }
        }

        /// <summary>
        /// Stored in the icon cell's Tag to tell the three kinds apart for filtering.
        /// </summary>
        private enum RowType {
			Error, Warning, Message
		}
	}
}
