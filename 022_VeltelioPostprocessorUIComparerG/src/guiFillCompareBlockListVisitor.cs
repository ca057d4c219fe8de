/*
 * Fills a block-list grid for the comparison view by visiting block items and turning each into a
 * read-only cell through the shared cell factory. InsertCell wraps the visit of one item with a
 * temporary PreAddCell hook. The hook tags each cell it receives with the item's comparison tuple
 * and a highlight brush that reflects how the two sides differ. Condition indents are taken from
 * both sides of a tuple so paired blocks start at the same column. Block and item-list starts
 * return false, so the visitor does not descend into their children.
 */
using System;
using System.Linq;
using System.Drawing;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.BlockListView;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiFillCompareBlockListVisitor : uicFillBlockListViewVisitor
    {
        public guiFillCompareBlockListVisitor(Grid a_grid)
            : base(a_grid)
        { }


        /// <summary>
        /// Looks up the tuple that pairs this block with its counterpart and measures both sides,
        /// keeping the larger indent: indents 2 and 4 give 4, so both sides start at the same
        /// column. A block with no tuple gets 0.
        /// </summary>
        public override int GetConditionIndent(domBlockItemList a_block, bool a_ignoreSetting = false)
        {
            guiComparisonBlockListGrid l_grid = m_control.Parent as guiComparisonBlockListGrid;
            domBlockItemListTuple l_tuple = l_grid.GetBlockItemListTuple(a_block);
            if (l_tuple == null) return 0;
            return Math.Max(base.GetConditionIndent(l_tuple.First, a_ignoreSetting), base.GetConditionIndent(l_tuple.Second, a_ignoreSetting));
        }

        /// <summary>
        /// Признак того, что можно редактировать ячейки во включенном объекте
        /// </summary>
        protected override bool AllowEditableCells { get { return false; } }

        /// <summary>
        /// Метод-помощник для определения кисти для выделения ячейки результата сравнения
        /// </summary>
        /// <param name="a_cell">Выделяемая ячейка</param>
        /// <param name="a_item">Отображаемый в ячейке объект</param>
        /// <returns></returns>
        public static Brush GetHighlightBrush(
            IComparisonTuple a_tuple,
            ItemCell a_cell, IBlockItem a_item,
            Color a_highlightColor)
        {
            //// Ячейка такая же - нет выделения

            if (a_item != null)
            {
                // Exactly one side missing means the item exists on one side only, which gets a
                // cross hatch. Both sides present but different gets a single diagonal hatch.
                if ((a_tuple.First == null) ^ (a_tuple.Second == null))
                {
                    return new System.Drawing.Drawing2D.HatchBrush(
                        System.Drawing.Drawing2D.HatchStyle.DiagonalCross, a_highlightColor, Color.Transparent);
                }
                else if (a_tuple.AreDifferent())
                {
                    return new System.Drawing.Drawing2D.HatchBrush(
                        System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, a_highlightColor, Color.Transparent);
                }
            }
            // Reached for a null item or for a tuple whose sides match, so such cells get an
            // invisible brush rather than none.
            return new SolidBrush(Color.Transparent);
        }

        /// <summary>
        /// The whole nested command becomes one factory cell between the block start and end; its
        /// contents are not visited one by one.
        /// </summary>
        public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_obj)
        {
            VisitBlockStart(a_obj);
            AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockNestedCommand));
            VisitBlockEnd(a_obj);
        }

        public override void VisitBlockItemStructure(IBlockItemStructureRO a_obj)
        {
            // A structure item becomes a single factory cell; no start or end handling is done
            // around it.
            AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockItemStructure));
        }

        public override void VisitBlockTable(IBlockTableRO a_obj)
        {
            // Like a nested command, a table becomes a single factory cell wrapped by the block
            // start and end.
            VisitBlockStart(a_obj);
            AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockTable));
            VisitBlockEnd(a_obj);
        }

        public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_obj)
        {
            // Returns true after adding the cell, unlike the block handlers, which return false.
            AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockItemParameter));
            return true;
        }

        public override bool VisitBlockStart(IBlockRO a_obj)
        {
            // The base start handling still runs, but returning false stops the traversal from
            // walking the block's items.
            base.VisitBlockStart(a_obj);
            return false;
        }

        /// <summary>
        /// Aggregators that are not a domBlock are ignored. For a referring command the cursor
        /// first jumps to the last column, so the block end lands there. Afterwards the cursor goes
        /// to the first non-fixed column plus the indent: 1 fixed column and indent 2 give column
        /// 3.
        /// </summary>
        public void EndFill(IBlockAggregator a_obj)
        {
            domBlock l_block = a_obj as domBlock;
            if (l_block == null) return;

            //// Если это команда, лишь ссылающаяся на символ - установить колонку в последнюю
            if (a_obj is IBlockReferring)
                CurColPos = m_maxColumnCount - 1;

            VisitBlockEnd(l_block);

            //// устанавливаем указатель на то место, с которого вешать новый блок
            CurColPos = m_control.FixedColumns + this.GetConditionIndent(l_block);
        }

        /// <summary>
        /// Starts a fresh row: clears visitor state, advances the row cursor, inserts a row of the
        /// standard height and adds the full column count. The list end is emitted at once and the
        /// cursor is reset to the first non-fixed column. PostAddRow is then invoked with the new
        /// row. Returning false keeps the list's elements from being visited here.
        /// </summary>
        public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_obj)
        {
            m_control.Rows.SuspendLayout();
            m_control.SuspendLayout();

            ShowVerticalRuller = false;
            this.Clear();
            CurRowPos++;
            m_control.Rows.Insert(CurRowPos);
            m_control.Rows[CurRowPos].Height = RowHight;
            this.AddColumns(m_maxColumnCount);

            VisitBlockItemListEnd(a_obj);

            CurColPos = m_control.FixedColumns;

            if (PostAddRow != null)
                PostAddRow(m_control.Rows[CurRowPos]);

            return false;
        }

        public override bool VisitColumnListStart(IOptfileElementArrayListRO a_obj)
        {
            // Column lists are laid out exactly like item lists.
            return VisitBlockItemListStart(a_obj);
        }

        public override bool VisitBlockItemTextStart(IBlockItemTextRO a_obj)
        {
            // AllowEditableCells is overridden to false in this class, so text cells created here
            // are not editable.
            AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockItemText, AllowEditableCells));
            return true;
        }

        public void InsertCell(IBlockItem a_item, domBlockItemTuple a_tuple)
        {
            // Uses a transparent highlight colour, so differing cells still get a hatch brush, but
            // it draws nothing visible.
            InsertCell(a_item, a_tuple, Color.Transparent);
        }

        /// <summary>
        /// The hook is set for the duration of one item's visit, and it tags each cell it receives
        /// with the tuple and a brush. A null item produces an empty placeholder cell so the row
        /// keeps its alignment with the other side. The hook is cleared afterwards so later cells
        /// are not tagged with this tuple.
        /// </summary>
        public void InsertCell(IBlockItem a_item, domBlockItemTuple a_tuple, Color a_highlightColor)
        {
            this.PreAddCell = (ItemCell a_cell) =>
            {
                a_cell.Tag = a_tuple;
                a_cell.View.HighlightBrush = GetHighlightBrush(a_tuple, a_cell, a_item, a_highlightColor);
            };
            if (a_item != null)
                a_item.Accept(this);
            else
                InsertEmptyCell(true);
            this.PreAddCell = null;
        }
    }
}
