namespace Veltelio.Postprocessor.Dom.Optfile
{
	#region	Includes
	using System.Collections.Generic;

	using Veltelio.Postprocessor.Dom.Fundamental;
	#endregion

	/// <summary>
	/// This class is a list of GroupState object which
	/// represent the different values of a group parameter.
	/// </summary>
	public class domGroupStateList :
		// Base classe
		domIdentifiedElementList<domGroupState,
		domParameterValueBase, IOptfileVisitor>,
		//Interfaces
		IOptfileElementMapListRO
	{
		#region Constructors
		public domGroupStateList()
		{
		}
		#endregion

		protected override void CreateDictionary()
		{
			// A sorted list keeps states in key order, so visiting and lookup by value run through
			// them in Id order.
			m_sortedList = new SortedList<string, domGroupState>(
				);
		}

		#region Overrides
		protected override void AssignActions()
		{
			base.AssignActions();
			m_postRemove += o =>
			{
				// Nothing happens when there is no parent or the parent has no initial value.
				if (Parent == null || Parent.InitialValue == null)
				{
					return;
				}

				// When the removed state's value was the parent's initial value, the parent is
				// uninitialised so it does not point to a missing state.
				if (Parent.InitialValue.ToString() == o.Value)
					Parent.Uninitialise();
			};
		}
		#endregion

		#region Implement domElement
		/// <summary>
		/// Accept a visitor and dispatch to contained value objects
		/// </summary>
		public override void Accept(IOptfileVisitor a_visitor)
		{
			// No start or end callbacks are made here, unlike the other lists; each state is
			// visited directly.
			foreach(domGroupState state in Values)
				state.Accept(a_visitor);
		}
		#endregion

		#region Implement IOptfileElement
		/// <summary>
		/// Do a deep clone of our member state.
		/// </summary>
		public override object Clone()
		{
			return domCloner.CloneMapList<domGroupStateList, domGroupState>(this);
		}

		/// <summary>
		/// Get our context.
		/// </summary>
		public override eContext Context
		{
			get { return eContext.GroupState; }
		}
		#endregion

		public string GetKeyByValue(string a_val)
		{
			// A linear scan in key order; the first state with a matching value wins, and null
			// means none matched.
			foreach(var kv in this.Values)
			{
				if (kv.Value == a_val)
					return kv.Id;
			}
			return null;
		}

		#region Implement IOptfileElementMapListRO
		object IOptfileElementMapListRO.this[string key]
		{
			get { return this[key]; }
		}

		bool IOptfileElementMapListRO.ContainsKey(string key)
		{
			return ContainsKey(key);
		}
		#endregion
	}
}
