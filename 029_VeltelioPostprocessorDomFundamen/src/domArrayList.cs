/*
 * A List<C> whose mutators go through four hooks: pre-add and pre-remove predicates that can veto
 * an item, and post-add and post-remove actions that by default set the item's Parent to this list
 * or to null. Accepted additions pass through ReplaceItem, and the instance it returns is what
 * gets stored and given to the post-add hook. The mutators are hidden with new rather than
 * overridden. IListEx re-implements IList<C>, so calls through IList<C> reach the hooked versions,
 * but calls through a List<C> reference, through the non-generic IList, or through the indexer
 * setter go straight to List<C> and skip the hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	#region Interfaces

	//-------------------------------------------------------------------------

	public interface IListEx<T> : IList<T>
	{
		Int32 Capacity { get; set; }
		System.Collections.ObjectModel.ReadOnlyCollection<T> AsReadOnly();
		Int32 BinarySearch(T item);
		Int32 BinarySearch(T item, IComparer<T> comparer);
		Int32 BinarySearch(Int32 index, Int32 count, T item, IComparer<T> comparer);
		List<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter);
		void CopyTo(T[] array);
		void CopyTo(Int32 index, T[] array, Int32 arrayIndex, Int32 count);
		Boolean Exists(Predicate<T> match);
		T Find(Predicate<T> match);
		List<T> FindAll(Predicate<T> match);
		Int32 FindIndex(Predicate<T> match);
		Int32 FindIndex(Int32 startIndex, Predicate<T> match);
		Int32 FindIndex(Int32 startIndex, Int32 count, Predicate<T> match);
		T FindLast(Predicate<T> match);
		Int32 FindLastIndex(Predicate<T> match);
		Int32 FindLastIndex(Int32 startIndex, Predicate<T> match);
		Int32 FindLastIndex(Int32 startIndex, Int32 count, Predicate<T> match);
		void ForEach(Action<T> action);
		Int32 IndexOf(T item, Int32 index);
		Int32 IndexOf(T item, Int32 index, Int32 count);
		Int32 LastIndexOf(T item);
		Int32 LastIndexOf(T item, Int32 index);
		Int32 LastIndexOf(T item, Int32 index, Int32 count);
		void Reverse();
		void Reverse(Int32 index, Int32 count);
		void Sort();
		void Sort(Comparison<T> comparison);
		void Sort(IComparer<T> comparer);
		void Sort(Int32 index, Int32 count, IComparer<T> comparer);
		T[] ToArray();
		void TrimExcess();
		Boolean TrueForAll(Predicate<T> match);
	}


	//==========================================================================

	#endregion

	//==========================================================================

	public class domArrayList<C> : List<C>, IListEx<C>, IEquatable<domArrayList<C>> where C : IChild
	{
		/// <summary>
		/// Subclasses combine extra behaviour into these. A null predicate counts as accept, and a
		/// null action does nothing.
		/// </summary>
		protected Predicate<C> m_preRemove;
		protected Predicate<C> m_preAdd;
		protected Action<C> m_postRemove;
		protected Action<C> m_postAdd;

		public domArrayList()
		{
			this.AssignDefaultActions();
		}


		/// <summary>
		/// AssignDefaultActions runs before AddRange, so the initial items already get their Parent
		/// set to this list.
		/// </summary>
		public domArrayList(IEnumerable<C> a_list)
		{
			this.AssignDefaultActions();
			this.AddRange(a_list);
		}


		private void AssignDefaultActions()
		{
			this.m_postAdd = (a_item) => a_item.Parent = this;
			this.m_postRemove = (a_item) => a_item.Parent = null;
		}


		/// <summary>
		/// Treats a missing predicate as acceptance, so a list without a pre hook never rejects
		/// anything.
		/// </summary>
		protected bool ExecuteAction(Predicate<C> a_action, C a_item)
		{
			return a_action == null || a_action(a_item);
		}


		protected void ExecuteAction(Action<C> a_action, C a_item)
		{
			if (a_action != null)
				a_action(a_item);
		}


		/// <summary>
		/// Identity here. An override may return a different instance. The pre-add check has
		/// already seen the original item.
		/// </summary>
		protected virtual C ReplaceItem(C a_item)
		{
			return a_item;
		}

		#region List<T> members


		/// <summary>
		/// Runs only the pre-add predicate, so callers can test an item without adding it or
		/// triggering ReplaceItem.
		/// </summary>
		public virtual bool IsItemSuitable(C a_item)
		{
			return ExecuteAction(m_preAdd, a_item);
		}


		/// <summary>
		/// A rejected item is dropped silently; no exception is thrown.
		/// </summary>
		public virtual new void Add(C a_item)
		{
			if (ExecuteAction(m_preAdd, a_item))
			{
				C item = ReplaceItem(a_item);

				base.Add(item);
				ExecuteAction(m_postAdd, item);
			}
		}


		/// <summary>
		/// A clear cannot be vetoed: the pre-remove result is ignored. Every item's post-remove
		/// hook runs before the entries are removed, so each item's Parent becomes null.
		/// </summary>
		public virtual new void Clear()
		{
			foreach (C item in this)
			{
				ExecuteAction(m_preRemove, item);
				ExecuteAction(m_postRemove, item);
			}

			base.Clear();
		}


		public virtual bool IsReadOnly { get { return false; } }


		/// <summary>
		/// The post-remove hook runs whenever the predicate accepts, even if the item was not in
		/// the list and bRemoved is false.
		/// </summary>
		public new virtual bool Remove(C a_item)
		{
			if (ExecuteAction(m_preRemove, a_item))
			{
				bool bRemoved = base.Remove(a_item);

				ExecuteAction(m_postRemove, a_item);

				return bRemoved;
			}

			return false;
		}


		public virtual new void Insert(Int32 a_index, C a_item)
		{
			if (ExecuteAction(m_preAdd, a_item))
			{
				C item = ReplaceItem(a_item);

				base.Insert(a_index, item);
				ExecuteAction(m_postAdd, item);
			}
		}


		/// <summary>
		/// An out-of-range index throws from base[a_index] before any hook runs.
		/// </summary>
		public virtual new void RemoveAt(Int32 a_index)
		{
			C item = base[a_index];

			if (ExecuteAction(m_preRemove, item))
			{
				base.RemoveAt(a_index);
				ExecuteAction(m_postRemove, item);
			}
		}


		/// <summary>
		/// Goes item by item through Add, so rejected items are skipped and the rest are still
		/// added.
		/// </summary>
		public virtual new void AddRange(IEnumerable<C> a_collection)
		{
			foreach (C item in a_collection)
				Add(item);
		}


		/// <summary>
		/// FindAll takes a snapshot first, so removing items does not disturb the loop. Only
		/// removals that Remove reports as successful are counted.
		/// </summary>
		public virtual new Int32 RemoveAll(Predicate<C> a_match)
		{
			Int32 iCount = 0;

			foreach (var item in this.FindAll(a_match))
				if (Remove(item))
					++iCount;

			return iCount;
		}


		/// <summary>
		/// Works on the clamped copy from GetRange and removes each item by value. With Count 5,
		/// RemoveRange(3, 10) removes items 3 and 4. When duplicates exist, Remove takes the first
		/// equal item, which may lie before the range.
		/// </summary>
		public virtual new void RemoveRange(Int32 a_index, Int32 a_count)
		{
			foreach (var item in GetRange(a_index, a_count))
				Remove(item);
		}


		/// <summary>
		/// iIndex advances only for accepted items, so the accepted ones land contiguously and in
		/// input order. For example, inserting [a, b, c] at 2 with b rejected puts a at 2 and c at
		/// 3.
		/// </summary>
		public virtual new void InsertRange(Int32 a_index, IEnumerable<C> a_collection)
		{
			Int32 iIndex = a_index;

			foreach (C rawItem in a_collection)
			{
				if (ExecuteAction(m_preAdd, rawItem))
				{
					C item = ReplaceItem(rawItem);

					// The instance returned by ReplaceItem is both inserted and passed to the
					// post hook.
					base.Insert(iIndex++, item);
					ExecuteAction(m_postAdd, item);
				}
			}
		}


		/// <summary>
		/// Clamps instead of throwing. With Count 5, GetRange(-2, 10) becomes index 0, count 5, and
		/// a negative count becomes 0. A start at or past Count returns the single shared
		/// s_emptyList instance.
		/// </summary>
		public virtual new List<C> GetRange(Int32 a_index, Int32 a_count)
		{
			Int32 iIndex = Math.Max(0, a_index);

			if (iIndex >= this.Count)
				return s_emptyList;

			Int32 iCount = Math.Min(this.Count - iIndex, Math.Max(0, a_count));

			return base.GetRange(iIndex, iCount);
		}

		#endregion

		static readonly List<C> s_emptyList = new List<C>(0);


		/// <summary>
		/// Compares element by element in order using each element's Equals, after checking that
		/// the counts match.
		/// </summary>
		public bool Equals(domArrayList<C> a_other)
		{
			if (this.Count != a_other.Count)
				return false;

			using (IEnumerator<C> thisEnum = this.GetEnumerator())
			{
				using (IEnumerator<C> otherEnum = a_other.GetEnumerator())
				{
					while (thisEnum.MoveNext() && otherEnum.MoveNext())
					{
						if (!thisEnum.Current.Equals(otherEnum.Current))
							return false;
					}
				}
			}

			return true;
		}


		/// <summary>
		/// Rebuilds the list through the hooked Clear and Add, so old items get their post-remove
		/// hook and new items pass the pre-add check and ReplaceItem. The reference check stops a
		/// self-assignment from clearing a_list before it is read.
		/// </summary>
		public void Become(IEnumerable<C> a_list)
		{
			if (!ReferenceEquals(this, a_list))
			{
				this.Clear();

				foreach (C item in a_list)
					this.Add(item);
			}
		}


		#region IListEx<T> Members

		/// <summary>
		/// Explicit IListEx members forward straight to List&lt;C&gt;. Sort and Reverse reorder
		/// items without running any hook.
		/// </summary>
		int IListEx<C>.Capacity
		{
			get { return Capacity; }
			set { Capacity = value; }
		}


		System.Collections.ObjectModel.ReadOnlyCollection<C> IListEx<C>.AsReadOnly()
		{
			return AsReadOnly();
		}


		int IListEx<C>.BinarySearch(C item)
		{
			return base.BinarySearch(item);
		}


		int IListEx<C>.BinarySearch(C item, IComparer<C> comparer)
		{
			return base.BinarySearch(item, comparer);
		}


		int IListEx<C>.BinarySearch(int index, int count, C item, IComparer<C> comparer)
		{
			return base.BinarySearch(index, count, item, comparer);
		}


		List<TOutput> IListEx<C>.ConvertAll<TOutput>(Converter<C, TOutput> converter)
		{
			return base.ConvertAll<TOutput>(converter);
		}


		void IListEx<C>.CopyTo(C[] array)
		{
			base.CopyTo(array);
		}


		void IListEx<C>.CopyTo(int index, C[] array, int arrayIndex, int count)
		{
			base.CopyTo(index, array, arrayIndex, count);
		}


		bool IListEx<C>.Exists(Predicate<C> match)
		{
			return base.Exists(match);
		}


		C IListEx<C>.Find(Predicate<C> match)
		{
			return base.Find(match);
		}


		List<C> IListEx<C>.FindAll(Predicate<C> match)
		{
			return base.FindAll(match);
		}


		int IListEx<C>.FindIndex(Predicate<C> match)
		{
			return base.FindIndex(match);
		}


		int IListEx<C>.FindIndex(int startIndex, Predicate<C> match)
		{
			return base.FindIndex(startIndex, match);
		}


		int IListEx<C>.FindIndex(int startIndex, int count, Predicate<C> match)
		{
			return base.FindIndex(startIndex, count, match);
		}


		C IListEx<C>.FindLast(Predicate<C> match)
		{
			return base.FindLast(match);
		}


		int IListEx<C>.FindLastIndex(Predicate<C> match)
		{
			return base.FindLastIndex(match);
		}


		int IListEx<C>.FindLastIndex(int startIndex, Predicate<C> match)
		{
			return base.FindLastIndex(startIndex, match);
		}


		int IListEx<C>.FindLastIndex(int startIndex, int count, Predicate<C> match)
		{
			return base.FindLastIndex(startIndex, count, match);
		}


		void IListEx<C>.ForEach(Action<C> action)
		{
			base.ForEach(action);
		}


		int IListEx<C>.IndexOf(C item, int index)
		{
			return base.IndexOf(item, index);
		}


		int IListEx<C>.IndexOf(C item, int index, int count)
		{
			return base.IndexOf(item, index, count);
		}


		int IListEx<C>.LastIndexOf(C item)
		{
			return base.LastIndexOf(item);
		}


		int IListEx<C>.LastIndexOf(C item, int index)
		{
			return base.LastIndexOf(item, index);
		}


		int IListEx<C>.LastIndexOf(C item, int index, int count)
		{
			return base.LastIndexOf(item, index, count);
		}


		void IListEx<C>.Reverse()
		{
			Reverse();
		}


		void IListEx<C>.Reverse(int index, int count)
		{
			Reverse(index, count);
		}


		void IListEx<C>.Sort()
		{
			Sort();
		}


		void IListEx<C>.Sort(Comparison<C> comparison)
		{
			base.Sort(comparison);
		}


		void IListEx<C>.Sort(IComparer<C> comparer)
		{
			base.Sort(comparer);
		}


		void IListEx<C>.Sort(int index, int count, IComparer<C> comparer)
		{
			base.Sort(index, count, comparer);
		}


		C[] IListEx<C>.ToArray()
		{
			return ToArray();
		}


		void IListEx<C>.TrimExcess()
		{
			TrimExcess();
		}


		bool IListEx<C>.TrueForAll(Predicate<C> match)
		{
			return base.TrueForAll(match);
		}

		#endregion
	}
}
