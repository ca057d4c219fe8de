// Stand-in for Microsoft.JScript.PostOrPrefix (JScript .NET runtime): the ++/-- forms.
namespace Microsoft.JScript
{
	public enum PostOrPrefix
	{
		PostfixDecrement,
		PostfixIncrement,
		PrefixDecrement,
		PrefixIncrement
	}
}
