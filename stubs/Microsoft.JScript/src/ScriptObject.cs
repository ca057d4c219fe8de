// Stand-in for Microsoft.JScript.ScriptObject (JScript .NET runtime): a JScript object with named members
// (expandos) and the numeric indexers the converter uses on arrays.
using System.Collections.Generic;

namespace Microsoft.JScript
{
	public abstract class ScriptObject
	{
		private readonly Dictionary<string, object> m_members = new Dictionary<string, object>();

		internal virtual object GetMember(string name)
		{
			object value;
			return m_members.TryGetValue(name, out value) ? value : null;
		}

		internal virtual void SetMember(string name, object value)
		{
			m_members[name] = value;
		}

		/// <summary>The names a for...in loop visits.</summary>
		internal virtual IEnumerable<object> ForInKeys()
		{
			return new List<object>(m_members.Keys);
		}

		public object this[double index]
		{
			get { return GetMember(Convert.ToString(index)); }
			set { SetMember(Convert.ToString(index), value); }
		}

		public object this[int index]
		{
			get { return this[(double)index]; }
			set { this[(double)index] = value; }
		}
	}
}
