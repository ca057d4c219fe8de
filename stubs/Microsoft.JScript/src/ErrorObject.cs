// Stand-in for Microsoft.JScript.ErrorObject (JScript .NET runtime): a JScript Error.
namespace Microsoft.JScript
{
	public class ErrorObject : JSObject
	{
		public object description = "";
		public object number = 0;

		public override string ToString()
		{
			return "Error: " + Convert.ToString(description);
		}
	}
}
