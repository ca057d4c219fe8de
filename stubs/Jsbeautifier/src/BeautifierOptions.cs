// Stand-in for Jsbeautifier.BeautifierOptions (third-party C# port of js-beautify, not served by any registry):
// the options the option-file code sets.
namespace Jsbeautifier
{
	public class BeautifierOptions
	{
		/// <summary>Blanks per block level.</summary>
		public int IndentSize { get; set; } = 4;

		public BraceStyle BraceStyle { get; set; } = BraceStyle.Collapse;
	}
}
