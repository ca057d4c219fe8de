// Stand-in for Microsoft.JScript.StringPrototype (JScript .NET runtime): the JScript String methods the
// converter calls on strings (directly or through LateBinding), each taking the string as thisob.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.JScript
{
	public class StringPrototype
	{
		private static bool IsAbsent(object value)
		{
			return value == null || value is System.Reflection.Missing;
		}

		private static int Clamp(double value, int length)
		{
			return (int)System.Math.Min(System.Math.Max(value, 0), length);
		}

		/// <summary>
		/// A string pattern replaces its first occurrence; a RegExp replaces its first match, or every match
		/// when it is global. $&amp;, $1...$99 and $$ in the replacement stand for the match, its groups and $.
		/// </summary>
		public static string replace(object thisob, object regExp, object replacement)
		{
			string text = Convert.ToString(thisob);
			// A function replacement is only turned into a string here, and $` and $' stay
			// literal, whereas JScript calls the function for each match and expands $` and $' to
			// the text before and after it.
			string replaceWith = Convert.ToString(replacement);
			RegExpObject regExpObject = regExp as RegExpObject;
			if (regExpObject == null)
			{
				string pattern = Convert.ToString(regExp);
				int index = text.IndexOf(pattern, System.StringComparison.Ordinal);
				if (index < 0)
					return text;
				return text.Substring(0, index) + Expand(replaceWith, pattern, null) + text.Substring(index + pattern.Length);
			}
			MatchEvaluator evaluator = match => Expand(replaceWith, match.Value, match.Groups);
			return regExpObject.global
				? regExpObject.m_regex.Replace(text, evaluator)
				: regExpObject.m_regex.Replace(text, evaluator, 1);
		}

		private static string Expand(string replacement, string matched, GroupCollection groups)
		{
			StringBuilder result = new StringBuilder();
			for (int index = 0; index < replacement.Length; index++)
			{
				char c = replacement[index];
				if (c != '$' || index + 1 == replacement.Length)
				{
					result.Append(c);
					continue;
				}
				char next = replacement[index + 1];
				if (next == '$')
				{
					result.Append('$');
					index++;
				}
				else if (next == '&')
				{
					result.Append(matched);
					index++;
				}
				else if (char.IsDigit(next) && groups != null)
				{
					int number = next - '0';
					int used = 1;
					if (index + 2 < replacement.Length && char.IsDigit(replacement[index + 2]) && number * 10 + (replacement[index + 2] - '0') < groups.Count)
					{
						number = number * 10 + (replacement[index + 2] - '0');
						used = 2;
					}
					if (number > 0 && number < groups.Count)
					{
						result.Append(groups[number].Value);
						index += used;
					}
					else
						result.Append(c);
				}
				else
					result.Append(c);
			}
			return result.ToString();
		}

		public static string charAt(object thisob, double pos)
		{
			string text = Convert.ToString(thisob);
			return pos >= 0 && pos < text.Length ? text[(int)pos].ToString() : "";
		}

		public static int indexOf(object thisob, object searchString, double position)
		{
			string text = Convert.ToString(thisob);
			return text.IndexOf(Convert.ToString(searchString), Clamp(position, text.Length), System.StringComparison.Ordinal);
		}

		public static string slice(object thisob, double start, object end)
		{
			string text = Convert.ToString(thisob);
			double startValue = Convert.ToInteger(start);
			double endValue = IsAbsent(end) ? text.Length : Convert.ToInteger(end);
			int first = Clamp(startValue < 0 ? text.Length + startValue : startValue, text.Length);
			int last = Clamp(endValue < 0 ? text.Length + endValue : endValue, text.Length);
			return last > first ? text.Substring(first, last - first) : "";
		}

		public static string substr(object thisob, double start, object count)
		{
			string text = Convert.ToString(thisob);
			double startValue = Convert.ToInteger(start);
			int first = Clamp(startValue < 0 ? text.Length + startValue : startValue, text.Length);
			int length = IsAbsent(count) ? text.Length - first : Clamp(Convert.ToInteger(count), text.Length - first);
			return text.Substring(first, length);
		}

		public static string toUpperCase(object thisob)
		{
			return Convert.ToString(thisob).ToUpperInvariant();
		}

		public static string toString(object thisob)
		{
			return Convert.ToString(thisob);
		}

		public static string concat(object thisob, params object[] args)
		{
			StringBuilder text = new StringBuilder(Convert.ToString(thisob));
			foreach (object arg in args)
				text.Append(Convert.ToString(arg));
			return text.ToString();
		}

		/// <summary>Splits at a string or a RegExp; an undefined separator gives the whole string.</summary>
		public static ArrayObject split(object thisob, object separator, object limit)
		{
			string text = Convert.ToString(thisob);
			List<object> parts = new List<object>();
			RegExpObject regExpObject = separator as RegExpObject;
			if (IsAbsent(separator))
				parts.Add(text);
			else if (regExpObject != null)
				parts.AddRange(regExpObject.m_regex.Split(text));
			else
			{
				string glue = Convert.ToString(separator);
				if (glue.Length == 0)
					foreach (char c in text)
						parts.Add(c.ToString());
				else
					parts.AddRange(text.Split(new[] { glue }, System.StringSplitOptions.None));
			}
			if (!IsAbsent(limit) && parts.Count > Convert.ToUint32(limit))
				parts.RemoveRange((int)Convert.ToUint32(limit), parts.Count - (int)Convert.ToUint32(limit));
			return new ArrayObject(parts);
		}
	}
}
