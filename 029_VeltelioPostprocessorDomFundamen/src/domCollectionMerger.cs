/*
 * Presents a sequence of collections as one ICollection without copying them. Count, enumeration,
 * CopyTo, Contains and Clear walk every collection in order. Remove stops at the first collection
 * that removes the item, and Add goes to the last collection. Collections must be set before use,
 * and the sequence is enumerated again on every call, so a lazily produced sequence reflects the
 * current state.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public class domCollectionMerger<C> : ICollection<C>
	{
		IEnumerable<ICollection<C>> m_collections;


		public domCollectionMerger() { }


		public domCollectionMerger(IEnumerable<ICollection<C>> a_collection)
		{
			this.Collections = a_collection;
		}


		public IEnumerable<ICollection<C>> Collections
		{
			get { return m_collections; }
			set { m_collections = value; }
		}


		#region ICollection<C> Members


		/// <summary>
		/// An IEnumerable cannot be indexed, so it is walked to its end to find the last
		/// collection. An empty sequence drops the item silently.
		/// </summary>
		public void Add(C a_item)
		{
			using (var enumerator = m_collections.GetEnumerator())
			{
				ICollection<C> last = null;

				// enumerate to the last element
				while (enumerator.MoveNext()) { last = enumerator.Current; }

				if (last != null)
					last.Add(a_item);
			}
		}


		public void Clear()
		{
			foreach (ICollection<C> c in m_collections)
				c.Clear();
		}


		public bool Contains(C a_item)
		{
			foreach (ICollection<C> c in m_collections)
				if (c.Contains(a_item))
					return true;

			return false;
		}


		/// <summary>
		/// Each collection is written at a running offset. With counts 2 and 3 and a_iArrayIndex 1,
		/// the first fills positions 1–2 and the second 3–5.
		/// </summary>
		public void CopyTo(C[] a_array, int a_iArrayIndex)
		{
			Int32 iStart = a_iArrayIndex;

			foreach (ICollection<C> c in m_collections)
			{
				c.CopyTo(a_array, iStart);
				iStart += c.Count;
			}
		}


		public int Count
		{
			get
			{
				Int32 iCount = 0;

				foreach (ICollection<C> c in m_collections)
					iCount += c.Count;

				return iCount;
			}
		}


		/// <summary>
		/// Always reports writable, whatever the inner collections report.
		/// </summary>
		public bool IsReadOnly { get { return false; } }


		/// <summary>
		/// Removes at most one occurrence, from the first collection that accepts the removal.
		/// </summary>
		public bool Remove(C a_item)
		{
			foreach (ICollection<C> c in m_collections)
				if (c.Remove(a_item))
					return true;

			return false;
		}


		#endregion


		#region IEnumerable<C> Members

		public IEnumerator<C> GetEnumerator()
		{
			foreach (ICollection<C> collection in m_collections)
				foreach (C item in collection)
					yield return item;
		}


		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			foreach (ICollection<C> collection in m_collections)
				foreach (C item in collection)
					yield return item;
		}

		#endregion
	}
}
