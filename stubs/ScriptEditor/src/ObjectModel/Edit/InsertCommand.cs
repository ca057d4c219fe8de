// Stand-in for the script editor core's InsertCommand (vendored editor, no registry serves it).
namespace Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit
{
	/// <summary>Inserts text at a position; its reverse deletes it.</summary>
	public class InsertCommand : TextCommandBase
	{
		public InsertCommand(Document a_document, string a_text, Position<Document> a_position)
			: base(a_document, a_text, a_position, a_position)
		{
		}
	}
}
