// Stand-in for Microsoft.JScript.JSObject (JScript .NET runtime): a plain JScript object.
namespace Microsoft.JScript
{
	public class JSObject : ScriptObject
	{
		public override string ToString()
		{
			return "[object Object]";
		}
	}
}
