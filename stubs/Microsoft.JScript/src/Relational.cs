// Stand-in for Microsoft.JScript.Relational (JScript .NET runtime): <, >, <=, >=. The result is negative,
// zero or positive for either token (callers compare it with 0); NaN when either side is not a number, so every comparison
// with it is false. Two strings compare by character codes.
namespace Microsoft.JScript
{
	public class Relational
	{
		public Relational(int operatorTok)
		{
		}

		public double EvaluateRelational(object v1, object v2)
		{
			return JScriptCompare(v1, v2);
		}

		public static double JScriptCompare(object v1, object v2)
		{
			if (!Convert.IsPrimitive(v1))
				v1 = Convert.ToString(v1);
			if (!Convert.IsPrimitive(v2))
				v2 = Convert.ToString(v2);
			if ((v1 is string || v1 is char) && (v2 is string || v2 is char))
				return string.CompareOrdinal(v1.ToString(), v2.ToString());
			double n1 = Convert.ToNumber(v1);
			double n2 = Convert.ToNumber(v2);
			if (n1 == n2)
				return 0;
			return n1 - n2;
		}
	}
}
