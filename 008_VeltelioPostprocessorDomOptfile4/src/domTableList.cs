using System;
using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Description of class domTableList.
    /// </summary>
    /// 
    public class domTableList : domNamedElementList<domTable, domOptfile, IOptfileVisitor>
    {
        #region Public Methods

        /// <summary>
        /// Notifies an IOptfileVisitor that this class is visiting a domTableList.
        /// </summary>
        /// <param name="a_visitor">The IOptfileVisitor that wants to see this element.</param>
        /// 
        public override void Accept( IOptfileVisitor a_visitor )
        {
            // When VisitStart returns false, the tables are skipped and VisitEnd is not called.
            if ( a_visitor.VisitStart( this ) )
            {
                // Tables are visited in the map's Values order.
                foreach ( domTable item in this.Values )
                {
                    item.Accept( a_visitor );
                }
                a_visitor.VisitEnd( this );
            }
        }
        #endregion Public Methods

        #region IDisposable Members

        /// <summary>
        /// Creates a new <c>domTableList</c> that is a copy of this one.
        /// </summary>
        /// <returns>A shallow copy of this <c>domTableList</c>.</returns>
        /// 
        public override object Clone()
        {
            // Each table is copied through the mapped-list cloner.
            return domCloner.CloneMapList<domTableList, domTable>( this );
        }

        public override eContext Context
        {
            // Tables and their list share one context value.
            get { return eContext.Table; }
        }


        #endregion IDisposable Members

    }
}
