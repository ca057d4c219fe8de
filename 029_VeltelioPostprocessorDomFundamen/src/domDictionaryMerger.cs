/*
 * Presents several dictionaries as one. Lookups search them in order and the first dictionary
 * holding a key wins. Indexer writes and Remove(key) act on that first match, and new keys are
 * added to the last dictionary. Keys, Values and the pair view are domCollectionMerger views over
 * the same sequence, so a key present in two dictionaries is counted and enumerated twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public class domDictionaryMerger<K, V> : IDictionary<K, V>
	{
		IEnumerable<IDictionary<K, V>> m_dictionaries;
		domCollectionMerger<V> m_values;
		domCollectionMerger<K> m_keys;
		domCollectionMerger<KeyValuePair<K, V>> m_keyValues;


		public domDictionaryMerger()
		{
			this.Initialise();
		}


		public domDictionaryMerger(IEnumerable<IDictionary<K, V>> a_dictionaries)
		{
			this.Initialise();
			this.Dictionaries = a_dictionaries;
		}


		/// <summary>
		/// The Get* methods are iterators, so m_dictionaries is read only when a view enumerates
		/// them. That is why Initialise can run before Dictionaries is set, and why a later change
		/// to Dictionaries also changes Keys, Values and the pair view.
		/// </summary>
		private void Initialise()
		{
			m_values = new domCollectionMerger<V>(GetCollectionsOfValues());
			m_keys = new domCollectionMerger<K>(GetCollectionsOfKeys());
			m_keyValues = new domCollectionMerger<KeyValuePair<K, V>>(GetCollectionsOfKeyValues());
		}


		public IEnumerable<IDictionary<K, V>> Dictionaries
		{
			get { return m_dictionaries; }
			set { m_dictionaries = value; }
		}


		IEnumerable<ICollection<V>> GetCollectionsOfValues()
		{
			foreach (IDictionary<K, V> dict in m_dictionaries)
				yield return dict.Values;
		}


		IEnumerable<ICollection<K>> GetCollectionsOfKeys()
		{
			foreach (IDictionary<K, V> dict in m_dictionaries)
				yield return dict.Keys;
		}


		/// <summary>
		/// A dictionary is itself a collection of key-value pairs, so it is yielded unchanged.
		/// </summary>
		IEnumerable<ICollection<KeyValuePair<K, V>>> GetCollectionsOfKeyValues()
		{
			foreach (IDictionary<K, V> dict in m_dictionaries)
				yield return dict;
		}

		#region IDictionary<K,V> Members

		/// <summary>
		/// Adds to the last dictionary even if an earlier one already holds the key; the earlier
		/// entry then shadows the new one. An empty sequence drops the entry silently.
		/// </summary>
		public void Add(K a_key, V a_value)
		{
			using (var enumerator = m_dictionaries.GetEnumerator())
			{
				IDictionary<K, V> last = null;

				// enumerate to the last element
				while (enumerator.MoveNext()) { last = enumerator.Current; }

				if (last != null)
					last.Add(a_key, a_value);
			}
		}


		public bool ContainsKey(K a_key)
		{
			foreach (IDictionary<K, V> dict in m_dictionaries)
				if (dict.ContainsKey(a_key))
					return true;

			return false;
		}


		public ICollection<K> Keys
		{
			get { return m_keys; }
		}


		/// <summary>
		/// Removes only from the first dictionary holding the key. If a later dictionary holds the
		/// same key, that entry becomes the visible one.
		/// </summary>
		public bool Remove(K a_key)
		{
			foreach (IDictionary<K, V> dict in m_dictionaries)
				if (dict.ContainsKey(a_key))
					return dict.Remove(a_key);

			return false;
		}


		public bool TryGetValue(K a_key, out V a_value)
		{
			foreach (IDictionary<K, V> dict in m_dictionaries)
			{
				if (dict.ContainsKey(a_key))
				{
					a_value = dict[a_key];

					return true;
				}
			}

			a_value = default(V);
			return false;
		}


		public ICollection<V> Values
		{
			get { return m_values; }
		}


		/// <summary>
		/// A missing key yields default(V) instead of throwing.
		/// </summary>
		public V this[K key]
		{
			get
			{
				foreach (IDictionary<K, V> dict in m_dictionaries)
					if (dict.ContainsKey(key))
						return dict[key];

				return default(V);
			}
			// Only updates a key that already exists; for a missing key the write is ignored, so
			// Add is the only way to insert.
			set 
			{
				foreach (var dict in m_dictionaries)
				{
					if (dict.ContainsKey(key))
					{
						dict[key] = value;
						return;
					}
				}
			}
		}

		#endregion

		#region ICollection<KeyValuePair<K,V>> Members

		/// <summary>
		/// Routed through the pair view, so the pair lands in the last dictionary.
		/// </summary>
		public void Add(KeyValuePair<K, V> item)
		{
			m_keyValues.Add(item);
		}


		public void Clear()
		{
			m_keyValues.Clear();
		}


		public bool Contains(KeyValuePair<K, V> item)
		{
			return m_keyValues.Contains(item);
		}


		public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex)
		{
			m_keyValues.CopyTo(array, arrayIndex);
		}


		public int Count
		{
			get { return m_keyValues.Count; }
		}


		public bool IsReadOnly
		{
			get { return m_keyValues.IsReadOnly; }
		}


		/// <summary>
		/// Removes from the first dictionary whose pair collection accepts the removal.
		/// </summary>
		public bool Remove(KeyValuePair<K, V> item)
		{
			return m_keyValues.Remove(item);
		}

		#endregion

		#region IEnumerable<KeyValuePair<K,V>> Members

		public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
		{
			return m_keyValues.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((IEnumerable)m_keyValues).GetEnumerator();
		}

		#endregion
	}
}
