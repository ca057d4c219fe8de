// Stand-in for the script editor core's command executor (vendored editor, no registry serves it): the owner of
// a Document that carries out the commands of edits made in the editor.
using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;

namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	public interface IExecutor
	{
		void ExecuteCommand(ICommand command);
	}
}
