using System;

using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domRevisionList : domArrayElementList<domRevision, IOptfileVisitor>
    {
        #region Public Methods

        /// <summary>
        /// Notifies an IOptfileVisitor that this class is visiting a domRevisionList.
        /// </summary>
        /// <param name="a_visitor">The <c>IOptfileVisitor</c> that wants to see the
        /// next <c>domRevision</c>.</param>
        /// 
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // When VisitStart returns false, the revisions are skipped and VisitEnd is not called.
            if (a_visitor.VisitStart(this)) 
            { 
                // Revisions are visited in list order.
                foreach (domRevision item in this) 
                { 
                    item.Accept(a_visitor); 
                }
                a_visitor.VisitEnd(this); 
            }
        }
        #endregion Public Methods

        #region IDisposable Allocated Members


        /// <summary>
        /// Creates a new <c>domRevisionList</c> that is a copy of this one.
        /// </summary>
        /// <returns>A deep copy of this <c>domRevisionList</c>.</returns>
        /// 
        public override object Clone()
        {
            return domCloner.CloneArrayList<domRevisionList, domRevision>( this );
        }

        public override eContext Context
        {
            get { return eContext.Revision; }
        }

        /// <summary>
        /// Last returns the element at index Count - 1, so on an empty list the indexer gets -1 and
        /// the call fails.
        /// </summary>
        public domRevision Last
        {
            get
            {
                return this[Count - 1];
            }
        }

        #endregion IDisposable Members

    }
}
