// Stand-in for Jsbeautifier.BraceStyle (third-party C# port of js-beautify, not served by any registry):
// where the beautifier puts an opening brace.
namespace Jsbeautifier
{
	public enum BraceStyle
	{
		/// <summary>"{" stays at the end of the line that opens the block; "} else {" stays on one line.</summary>
		Collapse,
		/// <summary>"{" and "}" each stand on a line of their own.</summary>
		Expand
	}
}
