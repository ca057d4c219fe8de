// Stand-in for Microsoft.JScript.StrictEquality (JScript .NET runtime): the === operator. Numbers are equal
// across .NET numeric types (a double 4 === an int 4).
namespace Microsoft.JScript
{
	public class StrictEquality
	{
		public static bool JScriptStrictEquals(object v1, object v2)
		{
			if (v1 is char)
				v1 = v1.ToString();
			if (v2 is char)
				v2 = v2.ToString();
			if (v1 == null || v2 == null)
				return v1 == null && v2 == null;
			if (Convert.IsNumber(v1) && Convert.IsNumber(v2))
				return Convert.ToNumber(v1) == Convert.ToNumber(v2);
			if (v1 is string && v2 is string)
				return string.Equals(v1, v2);
			if (v1 is System.DBNull || v2 is System.DBNull)
				return v1 is System.DBNull && v2 is System.DBNull;
			if (v1 is bool && v2 is bool)
				return (bool)v1 == (bool)v2;
			return ReferenceEquals(v1, v2) || (v1.GetType().IsValueType && v1.GetType() == v2.GetType() && v1.Equals(v2));
		}
	}
}
