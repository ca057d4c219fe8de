using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental {

	/// <summary>Collection of step for processing by code generator engine. </summary>
	public class domJobList<T> where T : class {
		/// <summary>
		/// Initialize replaces this instance, so it is created twice; the field initializer is
		/// needed only until the constructor runs.
		/// </summary>
		protected LinkedList<T> m_list = new LinkedList<T>();

		/// <summary>
		/// Hidden so that every instance goes through Initialize.
		/// </summary>
		private domJobList(){}

		/// <summary>Creates job list, filled with items of specified collection if any. </summary>
		public domJobList(IEnumerable<T> a_list = null) {
			Initialize(a_list);
		}

		/// <summary> Fills list in with items extracted from source collection </summary>
		///<remarks>List is locked until content is completely upgraded</remarks>
		protected virtual void Initialize(IEnumerable<T> a_list = null) {
			// s_lock is static, so every domJobList of every T shares one lock and instances
			// serialize against each other.
			lock (s_lock)
			{
				if (a_list != null)
				{
					// Copies the source items in order, keeping duplicates; AddRange is the only
					// path that skips them.
					m_list = new LinkedList<T>(a_list);
				}
				else
				{
					m_list = new LinkedList<T>();
				}
			}
		}

		/// <summary> Fully clears job list </summary>
		///<remarks>Locks list until completely cleared</remarks>
		public void Clear() {
			lock (s_lock)
			{
				m_list.Clear();
			}
		}

		public void RemoveFirst()
		{
			lock(s_lock)
			{
				// Throws InvalidOperationException on an empty list.
				m_list.RemoveFirst();
			}
		}

		/// <summary> First kind of step in the list </summary>
		/// <value>Locks list on property reading to get it</value>
		public LinkedListNode<T> First {
			get {
				lock (s_lock)
				{
					// The node returned is still live after the lock is released, so reading Next
					// or Value is no longer guarded.
					return m_list.First;
				}
			}
		}

		/// <summary> Number of kinds of steps in list </summary>
		/// <value>Locks list on property reading to get it</value>
		public int Count {
			get {
				lock (s_lock)
				{
					return m_list.Count;
				}
			}
		}

		/// <summary> Can print notification when some kind of step was already added to list <br />
		/// It is not necessary to add same steps, multiple steps may be mutually destructive </summary>
		/// <param name="o"></param>
		protected virtual void NotifOnAlreadyContained(T o) { }

		/// <summary>Can print notification when some kind of step was added to list</summary>
		/// <param name="o"></param>
		protected virtual void NotifOnItemAdded(T o) { }

		/// <summary>Adds range list elements to job list. </summary>
		public void AddRange(IEnumerable<T> a_range) {
			lock (s_lock) {
				foreach(T item in a_range) {
					// Contains scans the whole list, so AddRange costs O(n * m); duplicates are
					// reported and not added.
					if (m_list.Contains(item)) {
						NotifOnAlreadyContained(item);
					} else {
						m_list.AddLast(item);
						NotifOnItemAdded(item);
					}
				}
			}
		}//eo AddRange

		public bool Contains(T a_job)
		{
			lock (s_lock) {
				return m_list.Contains(a_job);
			}
		}

		/// <summary>
		/// Shared across all instances and closed generic types because it is static.
		/// </summary>
		protected static object s_lock = new object();
	}
}
