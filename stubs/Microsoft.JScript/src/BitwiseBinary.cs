// Stand-in for Microsoft.JScript.BitwiseBinary (JScript .NET runtime): & | ^ on 32-bit integers.
namespace Microsoft.JScript
{
	public class BitwiseBinary
	{
		private readonly int m_operatorToken;

		public BitwiseBinary(int operatorTok)
		{
			m_operatorToken = operatorTok;
		}

		public object EvaluateBitwiseBinary(object v1, object v2)
		{
			int i1 = Convert.ToInt32(v1);
			int i2 = Convert.ToInt32(v2);
			switch ((JSToken)m_operatorToken)
			{
				case JSToken.BitwiseAnd: return i1 & i2;
				case JSToken.BitwiseOr: return i1 | i2;
				case JSToken.BitwiseXor: return i1 ^ i2;
			}
			throw new JScriptException("operator token " + m_operatorToken + " is not bitwise");
		}
	}
}
