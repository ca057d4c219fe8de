// Stand-in for the script editor core's UpdateCommand (vendored editor, no registry serves it).
namespace Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit
{
	/// <summary>Replaces the text between two positions; its reverse puts the old text back.</summary>
	public class UpdateCommand : TextCommandBase
	{
		public UpdateCommand(Document a_document, string a_text, Position<Document> a_startPosition, Position<Document> a_endPosition)
			: base(a_document, a_text, a_startPosition, a_endPosition)
		{
		}
	}
}
