using System;

using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Description of class domStructureList.
    /// </summary>
    /// 
    public class domStructureList : domNamedElementList<domStructure, domOptfile, IOptfileVisitor>
    {
        #region Public Methods

        /// <summary>
        /// Notifies an IOptfileVisitor that this class is visiting a domStructureList.
        /// </summary>
        /// <param name="a_visitor">The IOptfileVisitor that wants to see this element.</param>
        /// 
        public override void Accept( IOptfileVisitor a_visitor )
        {
            // If VisitStart returns false, the structures are skipped and VisitEnd is not called.
            if ( a_visitor.VisitStart( this ) )
            {
                // Structures are visited in the map's Values order.
                foreach ( domStructure item in this.Values )
                {
                    item.Accept( a_visitor );
                }
                a_visitor.VisitEnd( this );
            }
        }
        #endregion Public Methods

        #region IDisposable Members

        /// <summary>
        /// Creates a new <c>domStructureList</c> that is a copy of this one.
        /// </summary>
        /// <returns>A shallow copy of this <c>domStructureList</c>.</returns>
        /// 
        public override object Clone()
        {
            // Each structure is copied through the mapped-list cloner.
            return domCloner.CloneMapList<domStructureList, domStructure>( this );
        }

        public override eContext Context
        {
            // Structures and their list share one context value.
            get { return eContext.Structure; }
        }

        #endregion IDisposable Members

    }
}
