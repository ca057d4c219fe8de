// Stand-in for Microsoft.JScript.Plus (JScript .NET runtime): + concatenates when either side is a string or
// an object, else adds numbers.
namespace Microsoft.JScript
{
	public class Plus
	{
		public object EvaluatePlus(object v1, object v2)
		{
			return DoOp(v1, v2);
		}

		public static object DoOp(object v1, object v2)
		{
			if (v1 is string || v2 is string || v1 is char || v2 is char || !Convert.IsPrimitive(v1) || !Convert.IsPrimitive(v2))
				return Convert.ToString(v1) + Convert.ToString(v2);
			return Convert.ToNumber(v1) + Convert.ToNumber(v2);
		}
	}
}
