/*
 * Represents one row of a property comparison tree, with a name, a string form of its value, a
 * difference flag and a link to the matching line on the other side. Rows nest through a sub-line
 * collection whose Parent is the owning line. Visibility is worked out up that chain, and changing
 * Expanded pushes the new state into the direct children. HasDifferenceChild walks the sub-tree to
 * find anything below that differs or has no counterpart.
 */
using System;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiComparerProperyLine : domChild<guiPropertyLineCollection>
    {
        #region Private fields
        private string m_name = String.Empty;
        private string m_value = String.Empty;           
        private guiPropertyLineCollection m_subLines;
        private guiComparerProperyLine m_lineOpposite;
        private bool m_isDifferent;
        private bool m_visible = true;
        private bool m_expanded;
        #endregion Private fields
        #region Constructors
        public guiComparerProperyLine()
        {
            m_subLines = new guiPropertyLineCollection();
            // Linking the collection back to this line is what lets each child's ParentLine
            // resolve to this line.
            m_subLines.Parent = this;
           
        }
        public guiComparerProperyLine(string a_name, object a_value, bool a_isDifferent)
            : this()
        {
            m_name = a_name;
            m_value = ConvertValueToString(a_value);
            m_isDifferent = a_isDifferent;
        }
        #endregion Constructors

        /// <summary>
        /// Only enums, primitives, strings and DateTime are shown as text; null and every other
        /// type, including decimal and nested objects, become an empty string.
        /// </summary>
        private string ConvertValueToString(object a_value)
        {
            if (a_value == null)
            {
                return String.Empty;
            }

            Type valueType = a_value.GetType();
            if (valueType.IsEnum ||
                valueType.IsPrimitive ||
                valueType == typeof(string) ||
                valueType == typeof(DateTime)
                )
            {
                return a_value.ToString();
            }
            else
            {
                return String.Empty;
            }

        }

        #region Properties
        public guiComparerProperyLine ParentLine
        {
            get
            {
                if (this.Parent == null)
                {
                    return null;
                }
                // Parent is the collection that holds this line, and that collection's Parent is
                // the line that owns it.
                return this.Parent.Parent;
            }
        }
        public int Level
        {
            get
            {
                // Counting starts at -1, so a root line gets -1 and a line whose parent is a root
                // gets 0.
                int result = -1;
                guiComparerProperyLine parent1 = ParentLine;
                while (parent1 != null)
                {
                    parent1 = parent1.ParentLine;
                    result++;
                }
                return result;
            }
        }
        public string Name
        { get { return m_name; } }

        public string Value
        { get { return m_value; } }

        public bool Visible
        {
            get
            {
                // The line's own flag is checked first, then the parent's full Visible, which
                // recurses to the root, so a hidden or collapsed ancestor at any depth hides this
                // line.
                if (!m_visible)
                {
                    return false;
                }
                if (ParentLine != null)
                {
                    // если родитель не видим или не развернут, то детки то же не видимы.
                    if (!ParentLine.Visible || !ParentLine.Expanded)
                    {
                        return false;
                    }
                }
                return true;
                
            }
            set { m_visible = value; }
        }

        /// <summary>
        /// Only the direct children's own flags change here; deeper lines still follow through the
        /// recursive Visible getter.
        /// </summary>
        private void OnExpandedChanged(bool a_visible)
        {
            foreach (var line in SubLines)
            {
                line.Visible = a_visible;
            }
        }

        public guiPropertyLineCollection SubLines
        { get { return m_subLines; } }

        /// <summary>
        /// A line with no name, such as one made by the default constructor, counts as an empty
        /// placeholder.
        /// </summary>
        public bool IsEmpty
        { get { return String.IsNullOrEmpty(Name); } }

        public guiComparerProperyLine OppositeLine
        {
            get { return m_lineOpposite; }
            set { m_lineOpposite = value; }
        }

        public bool HasOpposite
        {
            get
            {
                if (m_lineOpposite == null)
                {
                    return false;
                }
                if (m_lineOpposite.IsEmpty)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// true, если локальные параметры не одинаковые
        /// </summary>
        public bool IsDifferent
        {
            get { return m_isDifferent; }
            set { m_isDifferent = value; }
        }

        /// <summary>
        /// true, если в детках есть хоть одно отличие
        /// </summary>
        public bool HasDifferenceChild
        {
            get
            {
                foreach (var subLine in m_subLines)
                {
                    // A child counts as a difference if it differs itself, has differences below
                    // it, has no non-empty opposite, or is a nameless placeholder; the recursion
                    // covers the whole sub-tree.
                    if (subLine.IsDifferent || subLine.HasDifferenceChild
                        || !subLine.HasOpposite || subLine.IsEmpty)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// true, если подстроки отображаются
        /// </summary>
        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                // Returning early when the value is unchanged leaves the children's flags alone.
                if (m_expanded == value)
                {
                    return;
                }
                m_expanded = value;
                OnExpandedChanged(m_expanded);
            }
        }
        #endregion Properties
    }
}
