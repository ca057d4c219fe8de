using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// Live view of the outputs of all CLDATA files under a CLDATA file list, keyed by full path.
	/// It holds nothing itself: reading, removing and clearing go to the output lists of the
	/// owning CLDATA files. Outputs are added through their CLDATA file.
	/// </summary>
	public class domOutputFileView : IDictionary<string, domOutputFileBase>
	{
		private readonly domCldataFileList m_cldataFiles;

		public domOutputFileView(domCldataFileList a_cldataFiles)
		{
			m_cldataFiles = a_cldataFiles;
		}

		/// <summary>
		/// The output list holding the key; null when no CLDATA file has it.
		/// </summary>
		private domOutputFileList FindOwner(string a_sKey)
		{
			return m_cldataFiles.Files.Select(o => o.OutputFiles).FirstOrDefault(o => o.ContainsKey(a_sKey));
		}

		private IEnumerable<KeyValuePair<string, domOutputFileBase>> Pairs
		{
			get { return m_cldataFiles.Files.SelectMany(o => o.OutputFiles); }
		}

		#region IDictionary<string, domOutputFileBase>
		public domOutputFileBase this[string a_sKey]
		{
			get
			{
				domOutputFileList owner = FindOwner(a_sKey);
				if (null == owner)
				{
					throw new KeyNotFoundException(a_sKey);
				}
				return owner[a_sKey];
			}
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// A copy of the keys, so callers may remove while going through them.
		/// </summary>
		public ICollection<string> Keys
		{
			get { return Pairs.Select(o => o.Key).ToList(); }
		}

		public ICollection<domOutputFileBase> Values
		{
			get { return Pairs.Select(o => o.Value).ToList(); }
		}

		public int Count
		{
			get { return Pairs.Count(); }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool ContainsKey(string a_sKey)
		{
			return null != FindOwner(a_sKey);
		}

		public bool Remove(string a_sKey)
		{
			domOutputFileList owner = FindOwner(a_sKey);
			return null != owner && owner.Remove(a_sKey);
		}

		public bool TryGetValue(string a_sKey, out domOutputFileBase a_value)
		{
			domOutputFileList owner = FindOwner(a_sKey);
			a_value = (null == owner) ? null : owner[a_sKey];
			return null != owner;
		}

		public void Clear()
		{
			foreach (domCldataFile file in m_cldataFiles.Files)
			{
				file.OutputFiles.Clear();
			}
		}

		public void Add(string a_sKey, domOutputFileBase a_value)
		{
			throw new NotSupportedException();
		}

		public void Add(KeyValuePair<string, domOutputFileBase> a_item)
		{
			throw new NotSupportedException();
		}

		public bool Contains(KeyValuePair<string, domOutputFileBase> a_item)
		{
			return Pairs.Contains(a_item);
		}

		public void CopyTo(KeyValuePair<string, domOutputFileBase>[] a_array, int a_iIndex)
		{
			Pairs.ToList().CopyTo(a_array, a_iIndex);
		}

		public bool Remove(KeyValuePair<string, domOutputFileBase> a_item)
		{
			return Contains(a_item) && Remove(a_item.Key);
		}

		public IEnumerator<KeyValuePair<string, domOutputFileBase>> GetEnumerator()
		{
			return Pairs.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion
	}
}
