/*
 * Abstract base for cells that show one IDebugBlockItem's Value as text lines. The constructor
 * splits the value into lines with uicStringHelper and stores the size, the selection position and
 * the text-line position. Subclasses implement Draw from Lines, Size and Style. Style is assigned
 * separately through its internal setter. Accept treats the cell as a leaf and passes it to the
 * visitor's Visit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    public abstract class uicCellBase : IDebugElementControl, IAcceptor<IDebugControlVisitor>
    {
        IDebugBlockItem m_item;

        List<uicTextLineInfo> m_lines = new List<uicTextLineInfo>();

        uicVisualStyle m_style;
        
        Size m_size = Size.Empty;

        uicDebugSelectionPosition m_position = uicDebugSelectionPosition.Empty;

        protected uicCellBase(IDebugBlockItem a_item, Size a_size, uicDebugSelectionPosition a_position, int a_textLinePosition)
        {
            this.Item = a_item;

            // With a null item the constructor stops here. The cell keeps an empty line list,
            // Size.Empty, an empty Position and TextLinePosition 0, so it reports zero lines and
            // Name returns an empty string.
            if (this.m_item == null)
            {
                return;
            }

            m_position = a_position;

            this.TextLinePosition = a_textLinePosition;

            // Replaces the initial empty list with a new list built from the item's Value.
            m_lines = uicStringHelper.StringToLinesList(this.Item.Value).ToList();

            this.m_size = a_size;
        }

        public int TextLinePosition
        {
            get;
            protected set;
        }

        /// <summary>
        /// Joins each line's Text property, placing newlines only between lines.
        /// </summary>
        public override string ToString()
        {
            string s_result = string.Empty;
            int i = 0;
            foreach (uicTextLineInfo line in this.Lines)
            {
                s_result += line.Text;

                if (i != this.Lines.Count - 1)
                {
                    s_result += Environment.NewLine;
                }

                ++i;
            }

            return s_result;
        }

        public string Name
        {
            get
            {
                if (this.Item == null)
                {
                    return string.Empty;
                }

                return this.Item.Name;
            }
        }

        public IDebugBlockItem Item
        {
            get { return m_item; }
            private set { m_item = value; }
        }



        IDebugElement IDebugElementControl.Element
        {
            get { return this.Item; }
        }

        public List<uicTextLineInfo> Lines
        {
            get { return m_lines; }
        }

        public string Text
        {
            get
            {
                string text = string.Empty;

                for (int i = 0; i < m_lines.Count; ++i)
                {
                    // Appends the uicTextLineInfo object itself rather than its Text property, so
                    // the result depends on that type's string conversion.
                    text += m_lines[i];
                    if (i != m_lines.Count - 1)
                    {
                        text += Environment.NewLine;
                    }
                }

                return text;
            }
        }

        public int LinesCount
        {
            get { return m_lines.Count; }
        }

        /// <summary>
        /// The constructor does not set this. Draw in uicBlockItemCell reads Style's colors, so it
        /// must be assigned before the first draw.
        /// </summary>
        internal uicVisualStyle Style 
        { 
            get { return this.m_style; } 
            set { this.m_style = value; }
        }

        public Size Size 
        {
            get { return this.m_size; }

            set { this.m_size = value; } 
        }

        public uicDebugSelectionPosition Position
        {
            get { return this.m_position; }
        }

        public abstract void Draw(uicPaintArgument a_gfx, Point a_point, Point a_startLinePoint);

        /// <summary>
        /// Unlike the block list, a cell has no children, so a single Visit call is the whole
        /// visit.
        /// </summary>
        public void Accept(IDebugControlVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }
    }
}
