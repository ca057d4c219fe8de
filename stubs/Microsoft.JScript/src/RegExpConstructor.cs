// Stand-in for Microsoft.JScript.RegExpConstructor (JScript .NET runtime): new RegExp(pattern, flags).
namespace Microsoft.JScript
{
	public sealed class RegExpConstructor
	{
		public object Construct(string pattern, bool ignoreCase, bool global, bool multiline)
		{
			return new RegExpObject(pattern, ignoreCase, global, multiline);
		}
	}
}
