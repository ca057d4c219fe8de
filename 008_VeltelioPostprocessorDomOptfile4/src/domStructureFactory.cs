using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
	/// <summary>
	/// Description of class domStructureFactory.
	/// </summary>
	///
	public class domStructureFactory : domFactoryWithPrototypeList<domStructureFactory, domStructureList>
	{
		#region Public Methods

		/// <summary>
		/// Create a new <c>domStructure</c>
		/// </summary>
		/// <param name="a_sId">The ID for the new domStructure.</param> 
		/// <param name="a_sName">The name for the new domStructure.</param> 
		/// <returns>A <c>domStructure</c></returns>
		///
		public domStructure CreateStructure(string a_sId, string a_sName)
		{
			// create new structure with empty list
			return CreateStructure( a_sId, a_sName, domFactory<domBlockListFactory>.Instance.CreateBlockItemList() );
		}

		/// <summary>
		/// Create a new <c>domStructure</c>
		/// </summary>
		/// <param name="a_sId">The ID for the new domStructure.</param> 
		/// <param name="a_sName">The name for the new domStructure.</param> 
		/// <param name="a_items">A complete set of items to include in this
		/// structure</param>
		/// <returns>A <c>domStructure</c></returns>
		///
		public domStructure CreateStructure( string a_sId, string a_sName, domBlockItemList a_items )
		{
            // The items are set through the property, so the list gets this structure as its
            // parent.
            return new domStructure( a_sId, a_sName ) { Items = a_items };
		}

		#endregion Public Methods
	}
}
