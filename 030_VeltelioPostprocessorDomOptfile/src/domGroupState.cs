namespace Veltelio.Postprocessor.Dom.Optfile
{
	#region Includes
	using System;
	using Veltelio.Postprocessor.Dom.Fundamental;
	#endregion

	/// <summary>
	/// Contains the definition of group state.
	/// </summary>
	public class domGroupState :
		domIdentifiedElement<domGroupStateList, IOptfileVisitor>,
		IGroupStateRO
	{

		#region Constructors
		/// <summary>
		/// Create and initialise a new group state with the given name.
		/// </summary>
		public domGroupState(string a_sId)
			: base(a_sId)
		{
		}
		#endregion

		#region Public overrides
		public override string ToString()
		{
			return Id;
		}
		#endregion

		#region Implement domElement
		public override void Accept(IOptfileVisitor a_visitor)
		{
			a_visitor.VisitGroupState(this);
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Whether the state is protected
		/// </summary>
		[Comparable]
		public virtual bool IsProtected
		{
			get { return false; }
		}

		
		/// <summary>
		/// State value
		/// </summary>
		[Comparable]
		public string Value
		{
			get { return m_Value; }
			set
			{
				m_Value = value;
				Notify(CreateNotification(eAction.Value,
					this
					));
			}
		}
		#endregion

		#region Implement IOptfileElement
		/// <summary>
		/// Do a deep clone of our member state.
		/// </summary>
		public override object Clone()
		{
			return Clone<domGroupState>();
		}

		/// <summary>
		/// Get our context.
		/// </summary>
		public override eContext Context
		{
			get { return eContext.GroupState; }
		}

		#endregion

		protected string m_Value = string.Empty;

		/// <summary>
		/// -1 means no index; only the protected subclass sets a real one.
		/// </summary>
		protected int m_index = -1;
		public int Index
        {
            get
            {
				return m_index;
            }
        }

		public virtual void CheckId(string a_sId)
        {
			// Setting the Id to its current value throws, so a rename must pass a different Id.
			if (a_sId.Equals(m_Id))
				throw new domExceptionNull();
			domNameChecker<domNameCheckerOfState>.Instance.Check(a_sId);
        }

		public override string Id
        {
            get
            {
				return base.Id;
            }
            set
            {
				// The value is prepared before it is checked, so the equality and name checks see
				// the prepared form.
				value = PrepareId(value);
				CheckId(value);
				base.Id = value;
            }
        }
	}
}
