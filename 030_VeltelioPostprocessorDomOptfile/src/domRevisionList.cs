/*
 * Ordered list of revisions. Accept walks its items between a start and an end visit. FillFileName
 * supplies a file name to revisions added after the permanent ones. PermanentRevisionCount marks
 * how many leading revisions FillFileName leaves alone. IRevisionListRO.Get gives read-only access
 * by index.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Represents ArrayList of Revison elements
    /// </summary>
    public class domRevisionList : domArrayElementList<domRevision, IOptfileVisitor>,
        IOptfileElementArrayListRO,
        IRevisionListRO
    {
        #region implementing domElement
        /// <summary>
        /// Double dispatch definition
        /// </summary>
        /// <param name="a_visitor">visitor</param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // Items and the end call are visited only if the start call returns true, so a visitor
            // can skip the whole list.
            if (a_visitor.VisitRevisionListStart(this))
            {
                foreach (domRevision item in this)
                {
                    item.Accept(a_visitor);
                }
                a_visitor.VisitRevisionListEnd(this);
            }
        }
        #endregion

        #region implementing domElement<domRevisionList,IOptfileVisitor>
        /// <summary>
        /// Clone 
        /// </summary>
        /// <returns>clone object</returns>
        public override object Clone()
        {
            // The list is cloned through domCloner rather than the generic per-element clone.
            return domCloner.CloneArrayList<domRevisionList, domRevision>(this);
        }
        #endregion

        public override eContext Context
        {
            get { return eContext.Revision; }
        }

        /// <summary>
        /// Not validated against Count; it only sets where FillFileName starts.
        /// </summary>
        private int m_iPermanentRevisionCount;
        public int PermanentRevisionCount
        {
            get { return m_iPermanentRevisionCount; }
            set { m_iPermanentRevisionCount = value; }
        }

        public void FillFileName(string a_sFileName)
        {
            // Only indices from PermanentRevisionCount up are touched. For example, with Count 5
            // and PermanentRevisionCount 3, indices 3 and 4 are checked; if the count is at least
            // Count, nothing changes.
            for (int i = PermanentRevisionCount; i < this.Count; i++)
            {
                if (string.IsNullOrEmpty(this[i].FileName))
                {
                    // Existing names are kept; the assignment goes through the FileName setter and
                    // notifies.
                    this[i].FileName = a_sFileName;
                }
            }
        }

        /// <summary>
        /// Returns the typed item as its read-only interface.
        /// </summary>
        IRevisionRO IRevisionListRO.Get(int iIndex)
        {
            return this[iIndex];
        }
    }
}
