// Stand-in for Microsoft.JScript.PostOrPrefixOperator (JScript .NET runtime): ++ and --. The operand receives
// its old value as a number; the result is the value to store back.
namespace Microsoft.JScript
{
	public class PostOrPrefixOperator
	{
		private readonly PostOrPrefix m_operator;

		public PostOrPrefixOperator(int operatorTok)
		{
			m_operator = (PostOrPrefix)operatorTok;
		}

		public object EvaluatePostOrPrefix(ref object v)
		{
			double old = Convert.ToNumber(v);
			v = old;
			bool decrement = m_operator == PostOrPrefix.PostfixDecrement || m_operator == PostOrPrefix.PrefixDecrement;
			return decrement ? old - 1 : old + 1;
		}
	}
}
