using System;

using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Description of class domStructure.
    /// </summary>
    /// 
    public class domStructure : domNamedElement<IOptfileVisitor>, IEquatable<domStructure>
    {
        #region Public Constructors


        public domStructure( string a_sId, string a_sName ) : base( a_sId, a_sName )
        {
        }


        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Notifies an IOptfileVisitor that this class is visiting a domStructure.
        /// </summary>
        /// <param name="a_visitor">The IOptfileVisitor that wants to see this element.</param>
        /// 
        public override void Accept( IOptfileVisitor a_visitor )
        {
            // When VisitStart returns false, the items and VisitEnd are skipped.
            if ( a_visitor.VisitStart( this ) )
            {
                m_Items.Accept( a_visitor );
                a_visitor.VisitEnd( this );
            }
        }

        #endregion Public Methods
        #region Public Properties

        /// <summary>
        /// A domBlockItemList containing the items in the structure.
        /// </summary>
        /// 
        [ComparableAttribute]
        public domBlockItemList Items
        {
            get
            {
                return m_Items;
            }
            set
            {
                m_Items = value;
                // Assigning null throws here, after the field has been replaced. The list is
                // reparented to this structure.
                m_Items.Parent = this;
                Notify( CreateNotification( eAction.Items, this ) );
            }
        }

        /// <summary>
        /// A description of what the Structure represents.
        /// </summary>
        /// 
        [ComparableAttribute]
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
                // This setter uses the eChanged_Table_Description action, which domTable also
                // uses.
                Notify( CreateNotification( eAction.Description, this ) );
            }
        }

        /// <summary>
        /// True if the structure was entered by the user, false if it is an existing
        /// structure in the system structures list.
        /// </summary>
        /// 
        public bool IsUser
        {
            // IsUser always returns true.
            get
            {
                return true;
            }
        }

        #endregion Public Properties

        #region Private Fields

        private string m_Description = string.Empty;
        private domBlockItemList m_Items;

        #endregion Private Fields

        #region IDisposable Members

        /// <summary>
        /// Only the description and items are compared. The id and name are not, and a null
        /// argument throws.
        /// </summary>
        public bool Equals( domStructure a_other )
        {
            if ( m_Description.Equals( a_other.m_Description ) == false )
            {
                return false;
            }
            return m_Items.Equals( a_other.m_Items );
        }

		/// <summary>
		/// Creates a new <c>domStructure</c> that is a copy of this one.
		/// @test A copy of the <c>domStructure</c> can be created.
		/// </summary>
		/// <returns>A deep copy of this <c>domStructure</c>.</returns>
		///
		public override object Clone()
		{
			domStructure clone = base.Clone<domStructure>();
			// The items are cloned on their own so the copy does not share or reparent this
			// structure's list.
			clone.Items = m_Items.Clone() as domBlockItemList;
			return clone;
		}

        public override eContext Context
        {
            get { return eContext.Structure; }
        }


        #endregion IDisposable Members


        #region Reassignable Concrete Members


        public void Assign( domStructure a_obj )
        {
            // The items are cloned so this structure does not share or reparent a_obj's list.
            Items = a_obj.Items.Clone() as domBlockItemList;
            Description = a_obj.Description;
        }
        #endregion


        #region Other Stuff

        /// <summary>
        /// Every name is accepted here, so this override never rejects a name.
        /// </summary>
        public override void CheckName( string a_sName )
        {
            return;
        }

        #endregion Other Stuff
    }
}
