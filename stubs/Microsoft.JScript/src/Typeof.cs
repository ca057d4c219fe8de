// Stand-in for Microsoft.JScript.Typeof (JScript .NET runtime): the typeof operator.
namespace Microsoft.JScript
{
	public sealed class Typeof
	{
		public static string JScriptTypeof(object value)
		{
			if (value == null || value is System.Reflection.Missing)
				return "undefined";
			if (value is string || value is char)
				return "string";
			if (value is bool)
				return "boolean";
			if (Convert.IsNumber(value))
				return "number";
			if (value is System.Delegate)
				return "function";
			return "object";
		}
	}
}
