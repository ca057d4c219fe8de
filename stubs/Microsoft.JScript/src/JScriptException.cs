// Stand-in for Microsoft.JScript.JScriptException (JScript .NET runtime): a JScript run-time error or a value
// thrown by a JScript throw statement.
using System;

namespace Microsoft.JScript
{
	public class JScriptException : Exception
	{
		private readonly object m_value;

		public JScriptException(string message) : base(message)
		{
			m_value = message;
		}

		internal JScriptException(object value) : base(MessageOf(value))
		{
			m_value = value;
		}

		private static string MessageOf(object value)
		{
			ErrorObject error = value as ErrorObject;
			return Convert.ToString(error != null ? error.description : value);
		}

		/// <summary>The thrown JScript value.</summary>
		public object Value
		{
			get { return m_value; }
		}
	}
}
