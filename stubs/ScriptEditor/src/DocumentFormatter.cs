// Stand-in for the script editor core's formatter (vendored editor, no registry serves it): holds the script
// language; the stand-in does no highlighting.
namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	public class DocumentFormatter
	{
		public string Language { get; private set; }

		public void SetLanguage(string a_language, DocumentRowCollection a_rows)
		{
			Language = a_language;
		}
	}
}
