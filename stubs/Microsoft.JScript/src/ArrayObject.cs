// Stand-in for Microsoft.JScript.ArrayObject (JScript .NET runtime): a JScript array with the members the
// converter calls (length, push, splice, slice, concat, join, toString and index access). Holes read as
// undefined (null).
using System.Collections.Generic;
using System.Text;

namespace Microsoft.JScript
{
	public class ArrayObject : JSObject
	{
		private readonly List<object> m_items = new List<object>();

		internal ArrayObject(IEnumerable<object> items)
		{
			m_items.AddRange(items);
		}

		internal int Count
		{
			get { return m_items.Count; }
		}

		public object length
		{
			get { return (double)m_items.Count; }
			set
			{
				// A length such as 2.5 is cut to 2 here through ToUint32, where JScript rejects
				// any length that is not a whole number from 0 to 2^32-1 with a RangeError.
				int newLength = (int)Convert.ToUint32(value);
				if (newLength < m_items.Count)
					m_items.RemoveRange(newLength, m_items.Count - newLength);
				while (m_items.Count < newLength)
					m_items.Add(null);
			}
		}

		private static bool TryIndex(string name, out int index)
		{
			double number = Convert.ToNumber(name);
			index = (int)number;
			return number >= 0 && number == index && Convert.ToString(number) == name;
		}

		internal override object GetMember(string name)
		{
			int index;
			if (name == "length")
				return length;
			if (TryIndex(name, out index))
				return index < m_items.Count ? m_items[index] : null;
			return base.GetMember(name);
		}

		internal override void SetMember(string name, object value)
		{
			int index;
			if (name == "length")
				length = value;
			else if (TryIndex(name, out index))
			{
				while (m_items.Count <= index)
					m_items.Add(null);
				m_items[index] = value;
			}
			else
				base.SetMember(name, value);
		}

		internal override IEnumerable<object> ForInKeys()
		{
			List<object> keys = new List<object>();
			for (int index = 0; index < m_items.Count; index++)
				keys.Add(Convert.ToString((double)index));
			keys.AddRange(base.ForInKeys());
			return keys;
		}

		private int RelativeIndex(object position, int defaultValue)
		{
			if (position == null || position is System.Reflection.Missing)
				return defaultValue;
			double value = Convert.ToInteger(position);
			if (value < 0)
				value = System.Math.Max(0, m_items.Count + value);
			return (int)System.Math.Min(value, m_items.Count);
		}

		public object push(params object[] items)
		{
			m_items.AddRange(items);
			return length;
		}

		public ArrayObject splice(object start, object deleteCount, params object[] items)
		{
			int first = RelativeIndex(start, 0);
			int count = deleteCount == null || deleteCount is System.Reflection.Missing
				? m_items.Count - first
				: (int)System.Math.Min(System.Math.Max(Convert.ToInteger(deleteCount), 0), m_items.Count - first);
			ArrayObject removed = new ArrayObject(m_items.GetRange(first, count));
			m_items.RemoveRange(first, count);
			m_items.InsertRange(first, items);
			return removed;
		}

		public ArrayObject slice(object start, object end)
		{
			int first = RelativeIndex(start, 0);
			int last = RelativeIndex(end, m_items.Count);
			return new ArrayObject(last > first ? m_items.GetRange(first, last - first) : new List<object>());
		}

		public ArrayObject concat(params object[] values)
		{
			ArrayObject result = new ArrayObject(m_items);
			foreach (object value in values)
			{
				ArrayObject array = value as ArrayObject;
				if (array != null)
					result.m_items.AddRange(array.m_items);
				else
					result.m_items.Add(value);
			}
			return result;
		}

		public string join(object separator)
		{
			string glue = separator == null || separator is System.Reflection.Missing ? "," : Convert.ToString(separator);
			StringBuilder text = new StringBuilder();
			for (int index = 0; index < m_items.Count; index++)
			{
				if (index > 0)
					text.Append(glue);
				object item = m_items[index];
				if (item != null && !(item is System.DBNull))
					text.Append(Convert.ToString(item));
			}
			return text.ToString();
		}

		public string toString()
		{
			return join(",");
		}

		public override string ToString()
		{
			return join(",");
		}
	}
}
