// Stand-in for Microsoft.JScript.ErrorConstructor (JScript .NET runtime): new Error().
namespace Microsoft.JScript
{
	public sealed class ErrorConstructor
	{
		public ErrorObject CreateInstance(params object[] args)
		{
			ErrorObject error = new ErrorObject();
			if (args.Length > 0)
				error.description = Convert.ToString(args[0]);
			return error;
		}
	}
}
