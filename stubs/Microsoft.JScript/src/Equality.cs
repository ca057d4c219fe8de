// Stand-in for Microsoft.JScript.Equality (JScript .NET runtime): loose equality (==). EvaluateEquality gives
// the equality of its operands for either token; compiled code of != negates it at the branch.
namespace Microsoft.JScript
{
	public class Equality
	{
		public Equality(int operatorTok)
		{
		}

		public bool EvaluateEquality(object v1, object v2)
		{
			return JScriptEquals(v1, v2);
		}

		public static bool JScriptEquals(object v1, object v2)
		{
			if (v1 is char)
				v1 = v1.ToString();
			if (v2 is char)
				v2 = v2.ToString();
			bool null1 = v1 == null || v1 is System.DBNull;
			bool null2 = v2 == null || v2 is System.DBNull;
			if (null1 || null2)
				return null1 && null2;
			if (v1 is string && v2 is string)
				return string.Equals(v1, v2);
			if (Convert.IsNumber(v1) && Convert.IsNumber(v2))
				return Convert.ToNumber(v1) == Convert.ToNumber(v2);
			if (v1 is bool && v2 is bool)
				return (bool)v1 == (bool)v2;
			if (v1 is bool)
				return JScriptEquals(Convert.ToNumber(v1), v2);
			if (v2 is bool)
				return JScriptEquals(v1, Convert.ToNumber(v2));
			if ((v1 is string && Convert.IsNumber(v2)) || (Convert.IsNumber(v1) && v2 is string))
				return Convert.ToNumber(v1) == Convert.ToNumber(v2);
			bool primitive1 = Convert.IsPrimitive(v1);
			bool primitive2 = Convert.IsPrimitive(v2);
			if (primitive1 != primitive2)
				return primitive1 ? JScriptEquals(v1, Convert.ToString(v2)) : JScriptEquals(Convert.ToString(v1), v2);
			return ReferenceEquals(v1, v2) || (v1.GetType().IsValueType && v1.Equals(v2));
		}
	}
}
