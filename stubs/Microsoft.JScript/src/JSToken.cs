// Stand-in for Microsoft.JScript.JSToken (JScript .NET runtime): the operator tokens the converter passes to
// the operator classes (it also passes them as raw numbers, so the values are fixed).
namespace Microsoft.JScript
{
	public enum JSToken
	{
		Minus = 47,
		BitwiseOr = 50,
		BitwiseXor = 51,
		BitwiseAnd = 52,
		Equal = 53,
		NotEqual = 54,
		GreaterThan = 57,
		LessThan = 58,
		LessThanEqual = 59,
		GreaterThanEqual = 60
	}
}
