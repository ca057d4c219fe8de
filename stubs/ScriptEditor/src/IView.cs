// Stand-in for the script editor core's IView (vendored editor, no registry serves it): the editor's view of its
// document, with the selection.
namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	public interface IView
	{
		Document Document { get; }

		Selection Selection { get; }

		DocumentRowCollection Rows { get; }

		bool AllowLineNumbers { get; set; }

		/// <summary>When set, a text update puts the caret at the end of the changed text.</summary>
		bool ResetSelectionOnUpdate { get; set; }

		void EnsureVisible(int a_line);

		int CalcCurrentPageRowCount();

		void BeginTextUpdated(Position<Document> a_start, Position<Document> a_end);

		void EndTextUpdated(Position<Document> a_start, Position<Document> a_end);
	}
}
