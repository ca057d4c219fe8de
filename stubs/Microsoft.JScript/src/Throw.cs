// Stand-in for Microsoft.JScript.Throw (JScript .NET runtime): the throw statement.
namespace Microsoft.JScript
{
	public class Throw
	{
		public static System.Exception JScriptThrow(object value)
		{
			System.Exception exception = value as System.Exception;
			return exception ?? new JScriptException(value);
		}
	}
}
