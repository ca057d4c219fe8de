using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Template class of a simple FST (Finite State Machine) pattern's state controller.
	/// </summary>
	/// <typeparam name="IDT">ID type of a state.
	/// Must by unique for every member added to a storage.</typeparam>
	/// <typeparam name="S">Type of a state object. Any class derived from domStateBase.</typeparam>
	public class domStateController<IDT, S> where S : domStateBase
	{
		/// <summary>
		/// Access a state member by its ID.
		/// "get" - returns a reference to a state.
		/// "set" - assigns a new object to an ID index. If the state storage is empty, assigns that value to the current state.
		/// </summary>
		/// <param name="index">ID of a state.</param>
		/// <returns>A reference to a stored state.</returns>
		public domStateBase this[IDT index]
		{
			// An unknown ID throws KeyNotFoundException.
			get { return m_states[index]; }
			set 
			{ 
				// Only the first stored state becomes current, and its Enter runs; its ID is
				// recorded in m_currentId.
				if(m_states.Count == 0)
				{
					SetCurrent(value as S);
					m_currentId = index;
				}
				// Replacing an ID that is already stored does not change Current, even when the
				// old object is the current one.
				m_states[index] = value; 
			}
		}

		/// <summary>
		/// Manages the currently active state.
		/// "get" operation returns ID of the current active state from the ID attribute of the current state object.
		/// "set" operation assigns a new state from the storage to the current state as well as assigns its ID to the member attribute.
		/// </summary>
		public IDT State
		{
			get { return m_currentId; }
			set 
			{ 
				// Throws KeyNotFoundException for an unknown ID, leaving both Current and
				// m_currentId unchanged.
				SetCurrent(m_states[value] as S);
				m_currentId = value;
			}
		}

		/// <summary>
		/// Assigns a new state to the current active state.
		/// At first invokes the exit handler of the previously active state if any. 
		/// Then makes the assignment. 
		/// Then invokes the enter handler of a new active state.
		/// </summary>
		/// <param name="a_value">New state.</param>
		private void SetCurrent(S a_value) 
		{ 
			// Reference equality, so setting the current state again calls neither Exit nor Enter.
			if(Current == a_value)
				return;

			if(Current != null)
				Current.Exit();

			// Current is a public field; writing it directly bypasses the Exit and Enter calls
			// made here.
			Current = a_value;
			Current.Enter();
		}

		private readonly Dictionary<IDT, domStateBase> m_states = new Dictionary<IDT, domStateBase>();

		/// <summary>
		/// Currently active state reference.
		/// </summary>
		public S Current;

		/// <summary>
		/// Set by the State setter and when the first state is stored through the indexer.
		/// </summary>
		private IDT m_currentId;
	}
}
