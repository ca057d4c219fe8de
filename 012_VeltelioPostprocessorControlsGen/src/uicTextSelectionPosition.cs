/*
 * Value type for a line and character pair, ordered by line first and then by character, with
 * every comparison operator built on CompareTo.
 */
using System;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public struct uicTextSelectionPosition : IComparable<uicTextSelectionPosition>
    {
        int m_line;
        int m_char;

        public uicTextSelectionPosition(int a_line, int a_char)
        {
            this.m_line = a_line;
            this.m_char = a_char;
        }

        /// <summary>
        /// Empty equals (0,0), so a position at the start of the first line also reports IsEmpty.
        /// </summary>
        public static uicTextSelectionPosition Empty
        {
            get
            {
                return new uicTextSelectionPosition(0, 0);
            }
        }

        /// <summary>
        /// Min and Max are sentinels for the ends of the text; the control's Selection setter
        /// clamps them to real positions.
        /// </summary>
        public static uicTextSelectionPosition Min
        {
            get
            {
                return new uicTextSelectionPosition(Int32.MinValue, Int32.MinValue);
            }
        }

        public static uicTextSelectionPosition Max
        {
            get
            {
                return new uicTextSelectionPosition(Int32.MaxValue, Int32.MaxValue);
            }
        }

        public int Line
        {
            get
            {
                return this.m_line;
            }
        }

        public int Character
        {
            get
            {
                return this.m_char;
            }
        }

        #region IComparable<uicTextSelectionPosition> Members

        /// <summary>
        /// Example: (2,9) comes before (3,0), and (3,1) comes before (3,4).
        /// </summary>
        public int CompareTo(uicTextSelectionPosition a_other)
        {
            if (Line != a_other.Line)
            {
                return Line.CompareTo(a_other.Line);
            }
            return Character.CompareTo(a_other.Character);
        }

        #endregion

        public Boolean IsEmpty
        {
            get
            {
                return this == Empty;
            }
        }

        public override string ToString()
        {
            return "Line: " + Line + "; Character: " + Character + ";";
        }

        /// <summary>
        /// Uses only Character; positions that compare equal share it, so hashes agree with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Character;
        }

        /// <summary>
        /// Equal when CompareTo returns 0; an object that is not a position is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is uicTextSelectionPosition))
            {
                return false;
            }
            return CompareTo((uicTextSelectionPosition)obj) == 0;
        }

        public static Boolean operator ==(uicTextSelectionPosition a_first, uicTextSelectionPosition a_second)
        {
            return a_first.Equals(a_second);
        }

        public static Boolean operator !=(uicTextSelectionPosition a_first, uicTextSelectionPosition a_second)
        {
            return !a_first.Equals(a_second);
        }

        public static Boolean operator >(uicTextSelectionPosition a_first, uicTextSelectionPosition a_second)
        {
            return a_first.CompareTo(a_second) > 0;
        }

        public static Boolean operator >=(uicTextSelectionPosition a_first, uicTextSelectionPosition a_second)
        {
            return a_first > a_second || a_first == a_second;
        }

        public static Boolean operator <(uicTextSelectionPosition a_first, uicTextSelectionPosition a_second)
        {
            return a_first.CompareTo(a_second) < 0;
        }

        public static Boolean operator <=(uicTextSelectionPosition a_first, uicTextSelectionPosition a_second)
        {
            return a_first < a_second || a_first == a_second;
        }
    }
}
