/*
 * Holds a range between two positions and reports them in order, whatever order they were assigned
 * in, so a backward drag still has Start before End.
 */
using System;
using System.Xml.Serialization;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicTextSelection
    {
        private uicTextSelectionPosition m_start;
        private uicTextSelectionPosition m_end;
        public uicTextSelection()
            : this(uicTextSelectionPosition.Empty)
        { }

        public uicTextSelection(uicTextSelectionPosition a_start)
            : this(a_start, a_start)
        { }

        public uicTextSelection(uicTextSelectionPosition a_start, uicTextSelectionPosition a_end)
        {
            this.Start = a_start;
            this.End = a_end;
        }

        /// <summary>
        /// Returns a new instance on every call, so a caller can change it without affecting other
        /// callers.
        /// </summary>
        public static uicTextSelection Empty
        {
            get
            {
               
                return new uicTextSelection();
            }
        }

        public uicTextSelectionPosition Start
        {
            get
            {
                // The stored pair is compared on each read. Example: stored (5,2) and (3,0) read
                // as Start (3,0) and End (5,2).
                return this.m_start <= this.m_end ? this.m_start : this.m_end;
            }
            set
            {
                this.m_start = value;
            }
        }

        public uicTextSelectionPosition End
        {
            get
            {
                return this.m_end >= this.m_start ? this.m_end : this.m_start;
            }
            set
            {
                this.m_end = value;
            }
        }

        public Boolean IsEmpty
        {
            get
            {
                return this.End == this.Start;
            }
        }

        public Boolean ContainsPosition(uicTextSelectionPosition a_position)
        {
            if (this.IsEmpty)
            {
                return false;
            }
            // Half-open: Start is inside and End is not, and an empty selection contains nothing.
            return a_position >= this.Start && a_position < this.End;
        }
    }
}
