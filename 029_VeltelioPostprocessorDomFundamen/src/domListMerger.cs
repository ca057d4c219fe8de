using System;
using System.Collections;
using System.Collections.Generic;
namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// List proxy. Extremely useful class for creating new objects and tables based on their parent objects!
	/// </summary>
	///<remarks> Object instance should overload System.Object.Equals(System.Object) to indetify if instances
	/// represent same set of data or they are different. Providing non-Equals method may cause some operations
	/// with not-new instances of data list class unpredictable and can cause too much memory in use. </remarks>
	public class domListMerger<C> : domCollectionMerger<C>, IList<C> {

		/// <summary>
		/// The same sequence is enumerated by the base class and again for every indexed operation,
		/// so it must give the same lists on each pass.
		/// </summary>
		public domListMerger(IEnumerable<IList<C>> a_lists) : base(GetCollections(a_lists)){
			m_lists = a_lists;
		}

		private static IEnumerable<ICollection<C>> GetCollections(IEnumerable<IList<C>> a_lists)
		{
			// Yields each list as an ICollection without copying, so base-class operations see
			// later changes to the lists.
			foreach (var list in a_lists)
			{
				yield return list;
			}
		}

		/// <summary> List of tables forming current </summary>
		/// <value>returns table of tables</value>
		public IEnumerable<IList<C>> Lists {
			get {
				return m_lists;
			}
		}//eo Tables

		/// <summary>
		/// The returned index counts across the lists, so with lists [a,b] and [c], IndexOf(c) is
		/// 2.
		/// </summary>
		public int IndexOf(C a_item) {
			int l_index = 0;
			foreach (var subList in m_lists)
			{
				foreach (var listItem in subList)
				{
					if (listItem == null && a_item == null)
						return l_index;
					// Uses a_item.Equals, so the item type's Equals override decides the match, as
					// the class remarks state.
					if (listItem!=null && a_item!=null && a_item.Equals(listItem))
						return l_index;
					l_index++;
				}
			}
			return -1;
		}//eo IndexOf

		public void Insert(int a_index, C a_item) {
			int l_index = 0;
			foreach (var subList in m_lists)
			{
				// The item goes in before the existing element at a_index; an index equal to the
				// total count throws instead of appending, and an empty sub-list can never receive
				// an insert.
				for (int i = 0; i < subList.Count; i++)
				{
					if (l_index == a_index)
					{
						subList.Insert(i, a_item);
						return;
					}
					l_index++;
				}
			}
			// $"{nameof(a_index)}" passes the parameter name "a_index" as the exception's
			// paramName.
			throw new ArgumentOutOfRangeException($"{nameof(a_index)}");
		}//eo Insert

		/// <summary>
		/// Walks the lists in order until the running index reaches a_index; each lookup costs
		/// O(total count).
		/// </summary>
		public void RemoveAt(int a_index) {
			int l_index = 0;
			foreach (var subList in m_lists)
			{
				for (int i = 0; i < subList.Count; i++)
				{
					if (l_index == a_index)
					{
						subList.RemoveAt(i);
						return;
					}
					l_index++;
				}
			}
			throw new ArgumentOutOfRangeException($"{nameof(a_index)}");
		}//eo RemoveAt

		public C this[int a_index] {
			get {
				int l_index = 0;
				foreach (var subList in m_lists)
				{
					foreach (var listItem in subList)
					{
						if (l_index == a_index)
						{
							return listItem;
						}
						l_index++;
					}
				}
				throw new ArgumentOutOfRangeException($"{nameof(a_index)}");
			}

			set {
				int l_index = 0;
				foreach (var subList in m_lists)
				{
					for (int i = 0; i < subList.Count; i++)
					{
						if (l_index == a_index)
						{
							subList[i] = value;
							return;
						}
						l_index++;
					}
				}
				throw new ArgumentOutOfRangeException($"{nameof(a_index)}");
			}
		}

		/// <summary>
		/// Tables gathered in single table
		/// </summary>
		private readonly IEnumerable<IList<C>> m_lists;
	}//eo domListMerger
}
