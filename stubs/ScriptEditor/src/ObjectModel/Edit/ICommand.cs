// Stand-in for the script editor core's ObjectModel.Edit.ICommand (vendored editor, no registry serves it): an
// edit of a Document that, run, gives the command that takes it back.
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit
{
	public interface ICommand
	{
		Document Document { get; }

		/// <summary>The text put in place of StartPosition..EndPosition (empty for a deletion).</summary>
		string Text { get; }

		Position<Document> StartPosition { get; }

		Position<Document> EndPosition { get; }

		/// <summary>The single edits this command is made of.</summary>
		IEnumerable<ICommand> Commands { get; }

		/// <summary>Edits the document and returns the command that undoes the edit.</summary>
		ICommand Execute();
	}
}
