using System;

using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Mapped list of objects that define which Functions are triggered by Runtime Events.
    ///
    /// @test A new list can be sucessfully created and its contents can be accessed.
    /// @test New lists have a zero size.
    /// @test A list can not be associated with more than one parent.
    /// @test A list can not be associated with an inappropriate parent. The list remains empty.
    /// @test A list associated with a parent containing one object allows only one object to be added.
    /// @test A list containing one object can be successfully cleared.
    /// @test Lists can be successfully emptied and refilled within a transaction.
    /// </summary>
    public class domRunTimeEventList : domIdentifiedElementList<domRunTimeEvent, domOptfile, IOptfileVisitor>
    {
        #region Public Methods

        /// <summary>
        /// Notifies an IOptfileVisitor that this class is visiting a domRunTimeEventList.
        /// </summary>
        /// <param name="a_visitor">The IOptfileVisitor that wants to see this element.</param>
        /// 
        public override void Accept( IOptfileVisitor a_visitor )
        {
            // A false result from VisitStart skips both the children and VisitEnd.
            if ( a_visitor.VisitStart( this ) )
            {
                // Events are visited in the order in which the map returns its Values.
                foreach ( domRunTimeEvent item in this.Values )
                {
                    item.Accept( a_visitor );
                }
                a_visitor.VisitEnd( this );
            }
        }

        #endregion Public Methods

        #region IDisposable Allocated Members

		#region IDisposable Members
	
		
		/// <summary>
		/// Creates a new domRunTimeEventList that is a copy of this one.
		///
		/// @test A copy of the domRunTimeEventList can be created.
		/// </summary>
		/// <returns>A copy of this domRunTimeEventList.</returns>
		///
		public override object Clone()
		{
			// Mapped lists are copied with CloneMapList, while the revision array list uses
			// CloneArrayList.
			return domCloner.CloneMapList<domRunTimeEventList, domRunTimeEvent>( this );
		}

        public override eContext Context
        {
            get { return eContext.RunTimeEvent; }
        }


        #endregion IDisposable Members
        #endregion IDisposable Allocated Members Members
    }
}
