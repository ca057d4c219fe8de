/*
 * Shows one side of a property comparison as a tree flattened into a three-column grid of
 * expander, name and value, linked to the grid of the other side. SetLines replaces the top-level
 * lines, and ReloadProperties rebuilds the rows depth first, so row i always holds
 * AllLines.ElementAt(i). Selection, arrow keys and the context menu all rely on that mapping.
 * Collapsed or hidden lines keep their rows but get zero height through the nested rows class.
 * Expanding a line mirrors the state onto its opposite line and repaints both grids. The
 * right-click menu raises CopyList or RemoveElementList with the selected lines or their
 * opposites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Virtual;
using Veltelio.Postprocessor.Controls.GeneralControls;
using System.ComponentModel;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiPropertyGrid : Grid
    {
        /// <summary>
        /// The other side's grid, repainted whenever expansion here changes the row heights.
        /// </summary>
        private guiPropertyGrid m_oppositePropertyGrid;

        /// <summary>
        /// Top-level lines only; sub-lines are reached through each line's SubLines.
        /// </summary>
        private List<guiPropertyLineBase> m_lines = new List<guiPropertyLineBase>();
        private ContextMenuStrip m_contextMenu;
        private ToolStripMenuItem m_itemCopyTo, m_itemRemove, m_itemGetFrom;
        private System.ComponentModel.IContainer components;

        public guiPropertyGrid()
        {
            this.InitializeComponent();

            // Tag holds this same list instance, and Clear and SetLines mutate it rather than
            // replace it, so Tag stays current.
            this.Tag = this.m_lines;

            this.BackColor = System.Drawing.SystemColors.Window;
            OptimizeMode = CellOptimizeMode.ForRows;
            // Columns 0, 1 and 2 are the expander, name and value columns returned by
            // ColumnHeader, ColumnName and ColumnValue.
            this.ColumnsCount = 3;
            this.DefaultHeight = 16;

            SelectionMode = Veltelio.Postprocessor.Controls.SourceGrid.GridSelectionMode.Column;
            // The custom selection tracks a CurrentRow that the up and down key handlers read and
            // write.
            this.Selection = new guiPropertyGridRowSelection();
            this.Selection.FocusStyle = FocusStyle.None;
            this.Selection.EnableMultiSelection = true;
            // An alpha of 170 lets the cell background colours show through the selection.
            this.Selection.BackColor = Color.FromArgb(170, Selection.BackColor);
            // The comparer cells bring their own mouse selection (guiPropertyGridMouseSelection).
            this.Controller.RemoveController(Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers.MouseSelection.Default);

            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HorizontalScroll.Enabled = false;
            HScrollBar.Enabled = false;
            this.VScrollBar.Visible = true;

            // This is a static event, so it would keep the grid alive; Dispose unsubscribes.
            Microsoft.Win32.SystemEvents.UserPreferenceChanged += OnUserPreferenceChanged;
        }

        private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            // On a locale change the rows are rebuilt, recreating value cells from each line's
            // ValueString.
            if (e.Category == Microsoft.Win32.UserPreferenceCategory.Locale)
                ReloadProperties();
        }

        #region Публичные свойства

        /// <summary>
        /// Shown in the Copy and Get menu captions.
        /// </summary>
        public string NameOpposite { get; set; }

        public guiPropertyGrid OppositePropertyGrid
        {
            get { return m_oppositePropertyGrid; }
            set { m_oppositePropertyGrid = value; }
        }

        /// <summary>
        /// Колонка заголовка в таблице свойств
        /// </summary>
        public ColumnInfo ColumnHeader { get { return Columns[0]; } }

        /// <summary>
        /// Колонка имён свойств в таблице свойств
        /// </summary>
        public ColumnInfo ColumnName { get { return Columns[1]; } }

        /// <summary>
        /// Колонка значений свойств в таблице свойств
        /// </summary>
        public ColumnInfo ColumnValue { get { return Columns[2]; } }

        /// <summary>
        /// Получает или задает выбранную строку. Если выбранной строки нет - возвращает -1.
        /// Последняя строка считается выбранной, если из нескольких выбранных строк пользователь выбрал ее первой.
        /// </summary>
        public int SelectedRow
        {
            // Returns the last index in the selection's row array, or -1 when nothing is selected.
            get
            {
                RangeRegion l_selection = Selection.GetSelectionRegion();
                if (l_selection.IsEmpty())
                    return -1;

                int[] l_rows = l_selection.GetRowsIndex();
                return l_rows[l_rows.Count() - 1];
            }
            set
            {
                // Setting the current value does nothing. An index outside the range clears the
                // selection. Otherwise the row is selected only if its line allows merging.
                if (SelectedRow == value) return;

                if (value < 0 || value > RowsCount)
                {
                    Selection.ResetSelection(false);
                    return;
                }

                if (AllLines.Count() > 0 && AllLines.ElementAt(value).IsMergeAvailable)
                    Selection.SelectRow(value, true);
            }
        }
        #endregion

        #region Методы заполнения грида-свойств
        /// <summary>
        /// Clear empties the list and reloads once; the new lines are then added and loaded by a
        /// second reload.
        /// </summary>
        public void SetLines(IEnumerable<guiPropertyLineBase> a_lines)
        {
            this.Clear();
            m_lines.AddRange(a_lines);
            ReloadProperties();
        }

        /// <summary>
        /// Rebuilds every row and restores the scroll position, clamped to the new maximum: 120
        /// with a new maximum of 80 becomes 80.
        /// </summary>
        public void ReloadProperties()
        {
            this.RowsCount = 0;
            int l_selectedValue = VScrollBar.Value;
            FillRows(m_lines);
            VScrollBar.Value = Math.Min(l_selectedValue, VScrollBar.Maximum);
        }

        /// <summary>
        /// Очистка грида
        /// </summary>
        public void Clear()
        {
            m_lines.Clear();
            ReloadProperties();
        }
        /// <summary>
        /// Pre-order walk that adds a row per line, immediately followed by its sub-lines, matching
        /// GetAllLines. Each line starts expanded only if it has a differing child. All three cells
        /// keep a reference to the line, which painting, row height and clicks use to find it.
        /// </summary>
        public void FillRows(IEnumerable<guiPropertyLineBase> a_lines)
        {
            foreach (guiPropertyLineBase l_line in a_lines)
            {
                l_line.Expanded = l_line.HasDifferenceChild;
                this.RowsCount++;
                RowInfo l_rowInfo = this.Rows[this.RowsCount - 1];

                // Ячейка заголовка
                guiComparerPropertyCellHeader l_headerCell = new guiComparerPropertyCellHeader();
                l_headerCell.PropertyLine = l_line;
                this[l_rowInfo.Index, ColumnHeader.Index] = l_headerCell;

                // Ячейки с именами
                guiComparerPropertyCell l_nameCell = new guiComparerPropertyCell(l_line.Name);
                l_nameCell.PropertyLine = l_line;
                this[l_rowInfo.Index, ColumnName.Index] = l_nameCell;
                // The name cell gets its own visual style; the other two cells keep their
                // defaults.
                l_nameCell.View = guiVisualStyleName.Default;

                // Ячейки со значениями
                guiComparerPropertyCell l_valueCell = new guiComparerPropertyCell(l_line.ValueString);
                l_valueCell.PropertyLine = l_line;
                this[l_rowInfo.Index, ColumnValue.Index] = l_valueCell;

                // И так по каждой линии в каждой линии
                FillRows(l_line.SubLines);
            } // End foreach
        }
        #endregion

        protected override RowsBase CreateRowsObject()
        {
            // Supplies the rows object whose GetHeight hides collapsed lines.
            return new guiPropertyGridRows(this);
        }

        public override void PrepareScrollBars(bool showHScroll, bool showVScroll)
        {
            // The horizontal scroll bar is always suppressed; the columns are sized to fit in
            // OnResize.
            base.PrepareScrollBars(false, showVScroll);
        }

        public override void PaintCell(DevAge.Drawing.GraphicsCache graphics, CellContext cellContext, System.Drawing.RectangleF drawRectangle)
        {
            // Cells with no line, or whose line is invisible, are skipped entirely.
            if (guiComparerPropertyCell.GetPropertyLine(cellContext.Cell) == null) return;
            if (!guiComparerPropertyCell.GetPropertyLine(cellContext.Cell).Visible) return;
            base.PaintCell(graphics, cellContext, drawRectangle);
        }

        /// <summary>
        /// Обработка изменения размеров
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // The 14 px expander column is taken out first and the rest is split evenly. With
            // width 300 and a 17 px scroll bar this gives (283 − 14) / 2 = 134.5, which
            // Math.Round's default to-even rounding turns into 134.
            base.OnResize(e);

            // разбиение ширины пополам
            ColumnHeader.Width = 14;
            double l_gridWidth = Convert.ToDouble(Width);
            if (this.VScrollBarVisible)
                l_gridWidth -= this.VScrollBar.Width;

            ColumnName.Width =
            ColumnValue.Width = Convert.ToInt32(Math.Round((l_gridWidth - Convert.ToDouble(ColumnHeader.Width)) / 2));
        }

        /// <summary>
        /// При отпускании правой кнопки мыши - открываем контекстное меню
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only the right button opens the menu; other buttons just get the base handling.
            if (e.Button != MouseButtons.Right) return;

            //// Для копирования необходимо, чтобы:
            //// 1. было выделено в нашем гриде: 1) хотя бы одно свойство, 2) все выбранные свойства могут быть замержены
            //// 2. Так же для чтения\удаления - надо, чтобы вообще все свойства могли быть замержены
            m_itemCopyTo.Enabled = 
                SelectedRow >= 0 &&
                (SelectedLines.All(o => o.IsMergeAvailable));
            // Get-from checks the opposite lines of the selection instead of the selected lines
            // themselves.
            m_itemGetFrom.Enabled =
                SelectedRow >= 0 &&
                (SelectedLinesOpposites.All(o => o.IsMergeAvailable));

            // Remove is offered only when every selected line is a list-object line and every one
            // allows merging.
            m_itemRemove.Visible =
                SelectedRow >= 0 &&
                SelectedLines.All(o => o is guiPropertyLineListObject) &&
                SelectedLines.All(o => o.IsMergeAvailable);
            // Remove is enabled only when every selected line's opposite line is empty.
            m_itemRemove.Enabled =
                SelectedRow >= 0 &&
                SelectedLines.All(o => o is guiPropertyLineListObject) &&
                SelectedLinesOpposites.All(o => o.IsEmpty);

            m_itemCopyTo.Text = string.Format("Copy Value to {0}", NameOpposite);
            m_itemGetFrom.Text = string.Format("Get Value from {0}", NameOpposite);

            // The menu opens at the cursor, in this grid's client coordinates.
            m_contextMenu.Show(this, this.PointToClient(Cursor.Position));
        }

        /// <summary>
        /// Получает все линии, с разворотом всех линий
        /// </summary>
        public IEnumerable<guiPropertyLineBase> AllLines
        {
            get
            {
                // Each access starts a fresh lazy walk of the tree.
                return GetAllLines(m_lines);
            }
        }

        /// <summary>
        /// Recursive pre-order that yields collapsed and hidden lines too, so positions match row
        /// indexes. Each ElementAt call walks again from the first line.
        /// </summary>
        private IEnumerable<guiPropertyLineBase> GetAllLines(IEnumerable<guiPropertyLineBase> a_lines)
        {
            foreach (guiPropertyLineBase l_line in a_lines)
            {
                yield return l_line;
                foreach (guiPropertyLineBase l_childLine in GetAllLines(l_line.SubLines))
                    yield return l_childLine;
            }
        }
        /// <summary>
        /// Выделенная линия
        /// </summary>
        public guiPropertyLineBase SelectedLine
        {
            get
            {
                // Null when nothing is selected; otherwise the line at the same position as
                // SelectedRow.
                if (SelectedRow == -1)
                    return null;
                return AllLines.ElementAt(SelectedRow);
            }
        }

        /// <summary>
        /// Наборк выделенных линий
        /// </summary>
        public IEnumerable<guiPropertyLineBase> SelectedLines
        {
            get
            {
                // Maps each selected row index to the line at that position. The selection is read
                // only when enumeration starts, not when the property is read.
                int[] l_rows = Selection.GetSelectionRegion().GetRowsIndex();
                for (int i = 0; i < l_rows.Count(); i++)
                    yield return AllLines.ElementAt(l_rows[i]);
            }
        }

        /// <summary>
        /// Набор оппозитивных линий для выделенных
        /// </summary>
        public IEnumerable<guiPropertyLineBase> SelectedLinesOpposites
        {
            get
            {
                // Yields OppositeLine for each selected row, which may be null for a line that has
                // no counterpart.
                int[] l_rows = Selection.GetSelectionRegion().GetRowsIndex();
                for (int i = 0; i < l_rows.Count(); i++)
                    yield return AllLines.ElementAt(l_rows[i]).OppositeLine;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Как только кликнули на панели свойств - перехватываем фокус
            if (!Focused)
                Focus();

            // A click in the expander column toggles that line.
            Position l_position = PositionAtPoint(e.Location);
            if (l_position.Column == 0)
                ExpandLine(guiComparerPropertyCell.GetPropertyLine(GetCell(l_position)));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // A double click anywhere on a line toggles it.
            ExpandLine(guiComparerPropertyCell.GetPropertyLine(GetCell(PositionAtPoint(e.Location))));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
 
            // Right expands and Left collapses the line at the active position; lines without
            // sub-lines are left alone.
            if (e.KeyData != Keys.Left && e.KeyData != Keys.Right) return;
            ExpandLine(guiComparerPropertyCell.GetPropertyLine(GetCell(Selection.ActivePosition)), e.KeyData == Keys.Right);
        }

        /// <summary>
        /// Does nothing without a selection. Otherwise it steps up to the nearest line that allows
        /// merging: from row 5, with rows 4 and 3 not mergeable and row 2 mergeable, the new row is
        /// 2. If even row 0 is not mergeable, the row stays unchanged.
        /// </summary>
        public override void ProcessUpKey(KeyEventArgs e)
        {
            if (Selection.GetSelectionRegion().GetRowsIndex().Count() <= 0) return;

            int l_curRow = ((guiPropertyGridRowSelection)Selection).CurrentRow;

            // Clamps at 0 so moving up from the first row cannot go negative.
            int l_newRow = Math.Max(l_curRow - 1, 0);
            while (l_newRow > 0 && (!AllLines.ElementAt(l_newRow).IsMergeAvailable))
                l_newRow--;

            if (!AllLines.ElementAt(l_newRow).IsMergeAvailable)
                l_newRow = l_curRow;


            if (l_newRow != l_curRow)
            {
                if (!e.Shift)
                {
                    // Without Shift the active cell moves by the difference, here −3, collapsing
                    // the selection onto the new row.
                    Selection.Focus(new Position(l_curRow, 0), false);
                    Selection.MoveActiveCell(l_newRow - l_curRow, 0, !e.Shift);
                }
                else
                {
                    //// Бежим по строкам, устанавливаем/сбрасываем выделение.
                    //// Строки до активной выделяем, начиная с активной - не выделяем,
                    //// начиная с новой текущей - снова выделяем
                    int l_activeRow = Selection.ActivePosition.Row;
                    // With the active row at 2, current 5 and new 4, row 4 is neither selected nor
                    // cleared, and row 5, being past both the active and new rows, is deselected.
                    // Moving back toward the anchor therefore shrinks the selection.
                    for (int i = l_newRow; i <= l_curRow; i++)
                    {
                        if (AllLines.ElementAt(i).IsMergeAvailable)
                        {
                            if (i <= l_activeRow) Selection.SelectRow(i, true);
                            if (i > l_activeRow && i > l_newRow) Selection.SelectRow(i, false);
                        }
                    }
                    ((guiPropertyGridRowSelection)Selection).CurrentRow = l_newRow;
                }
                // Провернуть положение скроллбара если необходимо
                if (!IsCellVisible(Selection.ActivePosition, false))
                    this.CustomScrollLineUp();
            }
        }

        /// <summary>
        /// Переопределение базового метода
        /// </summary>
        public override void ProcessDownKey(KeyEventArgs e)
        {
            // The same as the up key in the other direction, clamped to the last line instead of
            // row 0.
            if (Selection.GetSelectionRegion().GetRowsIndex().Count() <= 0) return;

            int l_curRow = ((guiPropertyGridRowSelection)Selection).CurrentRow;

            // AllLines.Count() − 1 is the last row, because every line has exactly one row.
            int l_newRow = Math.Min(l_curRow + 1, AllLines.Count()-1);
            while (l_newRow < AllLines.Count() - 1 && (!AllLines.ElementAt(l_newRow).IsMergeAvailable))
                l_newRow++;

            if (!AllLines.ElementAt(l_newRow).IsMergeAvailable)
                l_newRow = l_curRow;

            if (l_newRow != l_curRow)
            {
                if (!e.Shift)
                {
                    Selection.Focus(new Position(l_curRow, 0), false);
                    // The move distance is the number of skipped rows plus one, so non-mergeable
                    // lines are jumped over in one step.
                    Selection.MoveActiveCell(l_newRow - l_curRow, 0, !e.Shift);
                }
                else
                {
                    //// Бежим по строкам, устанавливаем/сбрасываем выделение.
                    //// Строки до активной выделяем, начиная с активной - не выделяем,
                    //// начиная с новой текущей - снова выделяем
                    int l_activeRow = Selection.ActivePosition.Row;
                    // With the active row at 5, current 2 and new 3, row 2 is deselected (below
                    // both the active and new rows) and row 3 is left as it is. Moving down toward
                    // the anchor therefore shrinks the selection.
                    for (int i = l_curRow; i <= l_newRow; i++)
                    {
                        if (AllLines.ElementAt(i).IsMergeAvailable)
                        {
                            if (i >= l_activeRow) Selection.SelectRow(i, true);
                            if (i < l_activeRow && i < l_newRow) Selection.SelectRow(i, false);
                        }
                    }
                    ((guiPropertyGridRowSelection)Selection).CurrentRow = l_newRow;
                }

                // Провернуть положение скроллбара если необходимо
                if (!IsCellVisible(Selection.ActivePosition, false))
                    this.CustomScrollLineDown();
            }
        }

        /// <summary>
        /// Toggles the current state; null lines and leaves are ignored.
        /// </summary>
        private void ExpandLine(guiPropertyLineBase a_line)
        {
            if (a_line == null) return;
            if (a_line.SubLines.Count == 0) return;

            ExpandLine(a_line, !a_line.Expanded);
        }

        /// <summary>
        /// The opposite line receives the same state so both grids show the same tree shape. Both
        /// grids then recalculate their scroll bars, because hidden rows change the total height.
        /// </summary>
        private void ExpandLine(guiPropertyLineBase a_line, bool a_expand)
        {
            if (a_line == null) return;
            if (a_line.SubLines.Count == 0) return;

            a_line.Expanded = a_expand;
            if (a_line.OppositeLine != null)
                a_line.OppositeLine.Expanded = a_line.Expanded;
            RecalcCustomScrollBars();
            Invalidate();
            if (OppositePropertyGrid != null)
            {
                OppositePropertyGrid.RecalcCustomScrollBars();
                OppositePropertyGrid.Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Microsoft.Win32.SystemEvents.UserPreferenceChanged -= OnUserPreferenceChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised by the Copy and Get menu items with the lines whose values should be merged.
        /// </summary>
        public event EventHandler<uicParameterizedEventArgs<IEnumerable<IMergeHandler>>> CopyList;
        /// <summary>
        /// Raised by the Remove menu item with the selected lines.
        /// </summary>
        public event EventHandler<uicParameterizedEventArgs<IEnumerable<IMergeHandler>>> RemoveElementList;

        /// <summary>
        /// Nothing is raised for a null list (Get-from with no selected line), with no subscribers,
        /// or with no selected row.
        /// </summary>
        private void OnCopyList(IEnumerable<guiPropertyLineBase> a_lines)
        {
            if (a_lines == null) return;
            if (CopyList == null) return;
            if (SelectedRow < 0)
            {
                return;
            }

            CopyList(this, new uicParameterizedEventArgs<IEnumerable<IMergeHandler>>(a_lines));
        }

        /// <summary>
        /// Same guards as OnCopyList, except there is no null check, because the Remove item always
        /// passes SelectedLines.
        /// </summary>
        private void OnRemoveElementList(IEnumerable<guiPropertyLineBase> a_lines)
        {
            if (RemoveElementList == null) return;
            if (SelectedRow < 0)
            {
                return;
            }

            RemoveElementList(this, new uicParameterizedEventArgs<IEnumerable<IMergeHandler>>(a_lines));
        }

        /// <summary>
        /// Builds the context menu. The handlers read the selection at click time, and the copy and
        /// get captions are filled in on each right click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            //// Создание контекстного меню
            this.m_contextMenu = new ContextMenuStrip();
            this.m_itemCopyTo = new ToolStripMenuItem();
            this.m_itemCopyTo.Click += (object obj, EventArgs args) => { OnCopyList(this.SelectedLines); };
            
            this.m_itemGetFrom = new ToolStripMenuItem();
            this.m_itemGetFrom.Click += (object obj, EventArgs args) => { OnCopyList(SelectedLine != null ? SelectedLinesOpposites : null); };

            this.m_itemRemove = new ToolStripMenuItem("Remove");
            this.m_itemRemove.Click += (object obj, EventArgs args) => { OnRemoveElementList(SelectedLines); };
            
            this.m_contextMenu.Items.AddRange(new ToolStripItem[] { this.m_itemCopyTo, this.m_itemGetFrom, m_itemRemove });
        }

        #region Вложенный класс guiPropertyGridRows
        /// <summary>
        /// Rows collection that hides lines by giving them zero height instead of removing their
        /// rows.
        /// </summary>
        public class guiPropertyGridRows : Grid.GridRows 
        {
            public guiPropertyGridRows(Grid a_grid)
                : base(a_grid)
            { }

            /// <summary>
            /// Reads the line from the expander cell of the row. Zero height is returned if the
            /// line is invisible, or if its direct parent is invisible or collapsed; only the
            /// direct parent is checked here. Rows without a line use the base height.
            /// </summary>
            public override int GetHeight(int row)
            {
                guiPropertyLineBase l_line = guiComparerPropertyCell.GetPropertyLine(this.Grid.GetCell(row, 0));
                if (l_line != null)
                {
                    if (l_line != null && (!l_line.Visible)) return 0;

                    if (l_line.ParentLine != null)
                    {
                        if ((!l_line.ParentLine.Visible) || (!l_line.ParentLine.Expanded))
                        {
                            return 0;
                        }
                    }                    
                }
                return base.GetHeight(row);
            }

        }
        #endregion
    }
}
