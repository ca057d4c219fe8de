// Stand-in for Microsoft.JScript.NumericBinary (JScript .NET runtime): the numeric binary operators the
// converter uses (subtraction).
namespace Microsoft.JScript
{
	public class NumericBinary
	{
		private readonly int m_operatorToken;

		public NumericBinary(int operatorTok)
		{
			m_operatorToken = operatorTok;
		}

		public object EvaluateNumericBinary(object v1, object v2)
		{
			if (m_operatorToken == (int)JSToken.Minus)
				return Convert.ToNumber(v1) - Convert.ToNumber(v2);
			throw new JScriptException("operator token " + m_operatorToken + " is not numeric");
		}
	}
}
