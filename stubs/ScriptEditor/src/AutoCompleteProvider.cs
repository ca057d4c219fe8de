// Stand-in for the product's script autocomplete (part of the vendored editor, no registry serves it): holds the
// option file the completions come from; the stand-in offers no completions.
namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	public class AutoCompleteProvider
	{
		/// <summary>The option file that owns the edited script.</summary>
		public object Optfile { get; set; }
	}
}
