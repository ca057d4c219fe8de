namespace Veltelio.Postprocessor.Dom.Optfile
{
	#region	Includes
	using System.Collections.Generic;

	using Veltelio.Postprocessor.Dom.Fundamental;
	#endregion

	/// <summary>
	/// This class is a list of Functions.
	/// </summary>
	public class domFunctionList :
		// Base classe
		domIdentifiedElementList<domFunction,
		domScript, IOptfileVisitor>,
		//Interfaces
		IOptfileElementMapListRO
	{
		#region Constructors
		public domFunctionList()
		{
		}
		#endregion

		#region Implement domElement
		/// <summary>
		/// Accept a visitor and dispatch to contained value objects
		/// </summary>
		public override void Accept(IOptfileVisitor a_visitor)
		{
			// A false return from VisitFunctionListStart skips the contained functions and
			// VisitFunctionListEnd.
			if (!a_visitor.VisitFunctionListStart(this))
				return;

			foreach(domFunction func in this.Values)
				func.Accept(a_visitor);

			a_visitor.VisitFunctionListEnd(this);
		}
		#endregion

		#region Implement IOptfileElement
		/// <summary>
		/// Do a deep clone of our member state.
		/// </summary>
		public override object Clone()
		{
			return domCloner.CloneMapList<domFunctionList, domFunction>(this);
		}

		/// <summary>
		/// Get our context.
		/// </summary>
		public override eContext Context
		{
			get { return eContext.Script; }
		}
		#endregion
		
		/// <summary>
		/// After merging, this list holds the same keys as a_functionList; matching entries here
		/// keep their own objects and the rest of their content.
		/// </summary>
		public void Merge(domFunctionList a_functionList)
		{
			foreach(domFunction fun in a_functionList.Values)
			{
				if (!ContainsKey(fun.Id))
                {
					// The incoming object itself is added, not a copy, so both lists share it.
					Add(fun);
				}
			}

            // Keys are gathered first and removed afterwards, because removing while enumerating
            // Values would break the enumeration.
            var keyToDelete = new List<string>();
			foreach (domFunction fun in Values)
			{
				if (!a_functionList.ContainsKey(fun.Id))
				{
					keyToDelete.Add(fun.Id);
				}
			}

			foreach (var key in keyToDelete)
            {
				Remove(key);
            }

			// A single notification covers the whole merge, even when nothing was added or
			// removed.
			Notify(CreateNotification(eAction.OlharaMergeFunctions, this));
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
