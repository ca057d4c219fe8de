/*
 * Holds the preview setting items for the settings window in a dictionary keyed by parameter Id,
 * and exposes them through IDictionary. Items are mostly created through Add(domParameterBase),
 * which picks an item class from the parameter's value type. The AddCompulsoryItem overloads then
 * set the value and a permanence mark. SetItemValue later fills in values only where an item still
 * holds its default.
 */
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.UILogic
{
	/// <summary>
	/// Класс для хранения параметров для настроечного окна
	/// Ключом в поле m_map, является идентификатор параметра 
	/// </summary>
	public class uilPrvStorage : IDictionary<string, uilPrvStorageItemSimplified>
    {
		private Dictionary<string, uilPrvStorageItemSimplified> m_map;

		public uilPrvStorage()
		{
			m_map = new Dictionary<string, uilPrvStorageItemSimplified>();
		}

		/// <summary>
		/// Установка значения для параметра, при его существовании в хранилище и значении в хранилище равному значению по умолчанию
		/// </summary>
		/// <param name="a_key"> идентификатор параметра </param>
		/// <param name="a_value"> значение параметра </param>
		public void SetItemValue(string a_key, string a_value)
		{
			// A missing key is ignored. The value is replaced only when the current Value equals
			// DefaultValue under object.Equals, so a value the user has already changed is kept.
			if (m_map.ContainsKey(a_key))
			{
				uilPrvStorageItemSimplified locItem = m_map[a_key];
				if (locItem.DefaultValue.Equals(locItem.Value))
				{
					m_map[a_key].Value = a_value;
				}
			}
		}

		#region IDictionary<string, uilPrvStorageItemSimplified> Members
        #region Custom functions to add item to dictionary
		/// <summary>
		/// Plain Dictionary.Add, so a key that is already present throws ArgumentException.
		/// </summary>
		public void Add(string key, uilPrvStorageItemSimplified value)
		{
			m_map.Add(key, value);
		}
        public void Add(domParameterBase a_param)
        {
            // A parameter already in the map is left as it is and keeps its item instance. For a
            // value type not listed below, no item is created, and the indexing in the overloads
            // that follow throws KeyNotFoundException.
            if (!m_map.ContainsKey(a_param.Id))
            {
                switch (a_param.ValueType)
                {
                    case eValueType.Real:
                    case eValueType.Duration:
                        m_map.Add(a_param.Id, new uilPrvStorageItemReal(a_param));
                        break;
                    case eValueType.Integer:
                        m_map.Add(a_param.Id, new uilPrvStorageItemInt(a_param));
                        break;
                    case eValueType.Group:
                        m_map.Add(a_param.Id, new uilPrvStorageItemGroup(a_param));
                        break;
                    case eValueType.Date:
                    case eValueType.Time:
                        m_map.Add(a_param.Id, new uilPrvStorageItemDateTime(a_param));
                        break;
                    case eValueType.String:
                        m_map.Add(a_param.Id, new uilPrvStorageItemString(a_param));
                        break;
                }
            }
        }
        public void Add(domParameterBase a_param, string a_sVal)
        {
            Add(a_param);
            // The value is assigned even when the item already existed, so a later call for the
            // same Id overwrites an earlier one.
            m_map[a_param.Id].Value = a_sVal;
        }
        public void Add(domParameterBase a_param, string a_sVal, ePrvItemPermanent a_permanent)
        {
            Add(a_param);
            m_map[a_param.Id].Value = a_sVal;
            // Permanent is overwritten in the same way as Value, so the last call for an Id
            // decides its mark.
            m_map[a_param.Id].Permanent = a_permanent;
        }
        public void AddCompulsoryItem(domParameterBase a_param, string a_sVal, bool a_bFictive)
        {
            // true marks the item Fictive and false marks it Subset; the two-argument overload
            // below uses Standard.
            Add(a_param, a_sVal, a_bFictive ? ePrvItemPermanent.Fictive : ePrvItemPermanent.Subset);
        }
        public void AddCompulsoryItem(domParameterBase a_param, string a_sVal)
        {
            Add(a_param, a_sVal, ePrvItemPermanent.Standard);
        }
        #endregion
		public bool ContainsKey(string a_key)
		{
			return m_map.ContainsKey(a_key);
		}

		public ICollection<string> Keys
		{
			get { return m_map.Keys; }
		}

		public bool Remove(string key)
		{
			return m_map.Remove(key);
		}

		public bool TryGetValue(string a_key, out uilPrvStorageItemSimplified a_value)
		{
			return m_map.TryGetValue(a_key, out a_value);
		}

		public ICollection<uilPrvStorageItemSimplified> Values
		{
            get { return m_map.Values; }
		}

		public uilPrvStorageItemSimplified this[string key]
		{
			get { return m_map[key]; }
			// The setter replaces or inserts without any type or permanence checks.
			set { m_map[key] = value; }
		}

		#endregion

		#region ICollection<KeyValuePair<string,uilPrvStorageItemSimplified>> Members

		public void Add(KeyValuePair<string, uilPrvStorageItemSimplified> item)
		{
			m_map.Add(item.Key, item.Value);
		}

		public void Clear()
		{
			m_map.Clear();
		}

		public bool Contains(KeyValuePair<string, uilPrvStorageItemSimplified> item)
		{
			// Only the key is compared; the item half of the pair is ignored.
			return m_map.ContainsKey(item.Key);
		}

		public void CopyTo(KeyValuePair<string, uilPrvStorageItemSimplified>[] array, int arrayIndex)
		{
			return;
		}

		public int Count
		{
			get { return m_map.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Removes by key alone, without comparing the stored item with item.Value; it returns
		/// false when the key is absent.
		/// </summary>
		public bool Remove(KeyValuePair<string, uilPrvStorageItemSimplified> item)
		{
			bool locRes = false;
			if (m_map.ContainsKey(item.Key))
			{
				locRes = m_map.Remove(item.Key);
			}
			return locRes;
		}

		#endregion

		#region IEnumerable<KeyValuePair<string,uilPrvStorageItemSimplified>> Members

		public IEnumerator<KeyValuePair<string, uilPrvStorageItemSimplified>> GetEnumerator()
		{
			return m_map.GetEnumerator();
		}
		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_map.GetEnumerator();
		}

		#endregion
    }
}
