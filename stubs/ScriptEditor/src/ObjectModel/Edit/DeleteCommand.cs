// Stand-in for the script editor core's DeleteCommand (vendored editor, no registry serves it).
namespace Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit
{
	/// <summary>Deletes the text between two positions; its reverse inserts it again.</summary>
	public class DeleteCommand : TextCommandBase
	{
		public DeleteCommand(Document a_document, Position<Document> a_startPosition, Position<Document> a_endPosition)
			: base(a_document, string.Empty, a_startPosition, a_endPosition)
		{
		}
	}
}
