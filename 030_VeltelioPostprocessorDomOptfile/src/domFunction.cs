namespace Veltelio.Postprocessor.Dom.Optfile
{
	#region Includes
	using System;
	using Veltelio.Postprocessor.Dom.Fundamental;
	#endregion

	/// <summary>
	/// Contains the definition of a custom line of code.
	/// </summary>
	public class domFunction :
		domIdentifiedElement<domFunctionList, IOptfileVisitor>,
		IFunctionRO, INamed
	{
		#region Constructors
		/// <summary>
		/// Create and initialise a new function with the given name.
		/// </summary>
		public domFunction(string a_sId)
			:
			base(a_sId)
		{
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Function Name
		/// Overriden from domIdentifiedElement to avoid endless recursion
		/// (<see cref="domIdentifiedElement{TContent, TVisitor}"/>)
		/// </summary>
        [Comparable]
        [ListElementIdentifier]
        public override string Id
        {
            get
            {
                return base.Id;
            }
            set
            {
                // Calls straight to the base property; per the summary above, this override avoids
                // endless recursion.
                base.Id = value;
            }
        }
        #endregion

		#region Implement domElement
		public override void Accept(IOptfileVisitor a_visitor)
		{
			a_visitor.VisitFunction(this);
		}
		#endregion

		#region Implement InterfaceBase
		public override object Clone()
		{
			return base.Clone<domFunction>();
		}

		public override eContext Context
		{
			get { return eContext.Script; }
		}

		public override string ToString()
		{
			// The function's text is its Id, so it serves as the name, the key and the display
			// string.
			return m_Id;
		}

		public string Name
		{
			get { return m_Id; }
			// Setting Name always throws; a function's name changes only through Id.
			set { throw new Exception("Name Property cnn't be set for a function."); }
		}
		#endregion
	}
}
