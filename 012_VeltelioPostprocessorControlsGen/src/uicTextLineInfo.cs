/*
 * Holds one displayed line: its text, its absolute line number (Position), the absolute character
 * offset where it starts (StartLinePosition), and a cache of styled ranges built at paint time.
 * The parameterless constructor leaves the text empty and both numbers at -1. IsNull is false
 * here; placeholder subclasses that report true are skipped by painting and by SelectedText.
 */
using System;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicTextLineInfo
    {
        /// <summary>
        /// Null until OnPaintData builds it from the style factory; setting it back to null makes
        /// the next paint rebuild it.
        /// </summary>
        private IEnumerable<uicStyledTextRange> m_cachedStyledRanges;
        public IEnumerable<uicStyledTextRange> CachedStyledRanges
        {
            get
            {
                return this.m_cachedStyledRanges;
            }
            set
            {
                this.m_cachedStyledRanges = value;
            }
        }

        protected String m_text = String.Empty;
        protected long m_startLineIndex = -1;
        protected int m_position = -1;

        public uicTextLineInfo()
        {
            
        }

        public uicTextLineInfo(String a_text, Int32 a_position, long a_startLineIndex)
        {
            this.m_text = a_text;
            this.m_position = a_position;
            this.m_startLineIndex = a_startLineIndex;
        }

        public virtual bool IsNull
        {
            get
            {
                return false;
            }
        }

        [Veltelio.Postprocessor.Dom.Fundamental.Comparable]
        public String Text
        {
            get
            {
                return this.m_text;
            }
            set
            {
                this.m_text = value;
            }
        }

        public long StartLinePosition
        {
            get
            {
                return this.m_startLineIndex;
            }
            set
            {
                this.m_startLineIndex = value;
            }
        }

        public Int32 Position
        {
            get
            {
                return this.m_position;
            }
            set
            {
                this.m_position = value;
            }
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
