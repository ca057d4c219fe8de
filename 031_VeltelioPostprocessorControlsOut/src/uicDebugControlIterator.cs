using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    public class uicDebugControlIterator : IDebugControlIterator, IEnumerator, IDebugControlVisitor
    {
        private readonly uicDebugView m_debugView;
        /// <summary>
        /// The start position recorded when Position is set; returning to it ends a full cycle.
        /// </summary>
        private uicDebugSelectionPosition m_startPosition = uicDebugSelectionPosition.Empty;
        private bool m_wrapAround;

        /// <summary>
        /// Holds only the current command's elements, in visit order; VisitStart for a command
        /// control clears it.
        /// </summary>
        private readonly List<IDebugElementControl> m_cacheList = new List<IDebugElementControl>();

        private int m_currentLine;
        /// <summary>
        /// -1 means before the first cached element, where Current is null.
        /// </summary>
        private int m_currentNumber = -1;
        private bool m_isFirstIteration = true;

        public uicDebugControlIterator(uicDebugView a_debugView)
        {
            m_debugView = a_debugView;
        }

        public uicDebugSelectionPosition Position
        {
            get { return Current == null ? uicDebugSelectionPosition.Empty : Current.Position; }
            // Records the position actually reached, which is the last element at or before the
            // requested one, and re-arms the first-iteration flag so the first MoveNext is not
            // stopped by the start check.
            set
            {
                SetPosition(value);
                m_startPosition = Position;
                m_isFirstIteration = true;
            }
        }

        private void SetPosition(uicDebugSelectionPosition a_position)
        {
            // An empty position, or a line with no command control, leaves the iterator unchanged.
            if (a_position.IsEmpty) return;
            uicCommandControl currControl = m_debugView.GetCommandControlForSearch(a_position.Line);
            if (currControl != null)
                currControl.Accept(this);
            else
                return;
            m_currentNumber = -1;

            while (PeekNext() != null && PeekNext().Position <= a_position) MoveNext();
            m_currentLine = Position.Line;
        }

        public IDebugElementControl PeekNext()
        {
            return GetAt(m_currentNumber + 1);
        }

        IDebugElementControl GetAt(int a_number)
        {
            return (a_number < 0 || a_number >= m_cacheList.Count) ? null : m_cacheList[a_number];
        }

        public IDebugElementControl Current { get { return GetAt(m_currentNumber); } }

        /// <summary>
        /// Cells and block lists are cached, while block rows are not added.
        /// </summary>
        public virtual void Visit(uicCellBase a_obj)
        {
            m_cacheList.Add(a_obj);
        }

        public virtual bool VisitStart(uicBlockRow a_obj)
        {
            return true;
        }

        public virtual void VisitEnd(uicBlockRow a_obj)
        {
        }

        public virtual bool VisitStart(uicBlockList a_obj)
        {
            m_cacheList.Add(a_obj);
            return true;
        }

        public virtual void VisitEnd(uicBlockList a_obj)
        {
        }

        public virtual bool VisitStart(uicCommandControl a_obj)
        {
            m_cacheList.Clear();
            return true;
        }

        public virtual void VisitEnd(uicCommandControl a_obj)
        {
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public void Reset()
        {
            m_debugView.GetCommandControlForSearch(0).Accept(this);
            SetPosition(uicDebugSelectionPosition.Empty);
        }

        public bool WrapAround
        {
            get { return m_wrapAround; }
            set { m_wrapAround = value; }
        }

        public bool MoveNext()
        {
            // if we are findin text of command and current element is command element -- stop it
            if (!m_isFirstIteration && !(Current is uicBlockRow) && Position == m_startPosition)
                return false;

            m_isFirstIteration = false;
            // Moves to the next cached element; running past the end switches to the next command
            // below.
            m_currentNumber++;

            // перешли границу коммандного контрола -- переходим на следующий
            if (m_currentNumber >= m_cacheList.Count)
            {
                m_currentNumber = -1;
                if (Current != null) m_currentLine += Current.LinesCount;

                // if we cant scroll to next command control -- reset view and exit or wrap around
                if (m_currentLine >= m_debugView.TotalLinesCount - 1)
                {
                    if (WrapAround) Reset();
                    else return false;
                }
                else
                {
                    int oldPos = m_currentLine;
                    // Iterate through the lines until reach the end or next command. Some commands occuping several lines
                    while (m_debugView.DataProvider.PreloadedData[m_currentLine] <= m_debugView.DataProvider.PreloadedData[oldPos] || Position.IsEmpty)
                    {
                        m_currentLine++;
                        if (m_currentLine >= m_debugView.TotalLinesCount)
                        {
                            Reset();
                            return WrapAround;
                        }
                        else
                        {
                            uicCommandControl temp = m_debugView.GetCommandControlForSearch(m_currentLine);
                            m_currentNumber = 0;
                            temp.Accept(this);
                        }
                    }
                }
            }

            // if we hit empty elem -- move next
            if (Current == null)
                MoveNext();
            else
                // set current line is very important for overflowed commands like texts
                m_currentLine = Position.Line;

            return Current != null;
        }
    }
}
