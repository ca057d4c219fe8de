// Stand-in for Microsoft.JScript.Try (JScript .NET runtime): the value a JScript catch block receives.
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript
{
	public sealed class Try
	{
		public static object JScriptExceptionValue(object e, VsaEngine engine)
		{
			JScriptException scriptException = e as JScriptException;
			if (scriptException != null)
				return scriptException.Value;
			ErrorObject error = new ErrorObject();
			System.Exception exception = e as System.Exception;
			error.description = exception != null ? exception.Message : Convert.ToString(e);
			error.number = 1;
			return error;
		}
	}
}
