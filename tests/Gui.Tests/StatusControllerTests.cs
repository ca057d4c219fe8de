/*
 * Checks how the option-file status controller follows the modification manager. The controller is
 * built with a function that returns the manager's current state, and is told the option file was
 * updated to set its starting point. It then counts status-change events while one format-width
 * command is run and undone.
 */
using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Xunit;

namespace Gui.Tests
{
    public class StatusControllerTests
    {
        [Fact]
        public void OptionFileIsChangedUntilUndoReturnsToTheSavedState()
        {
            domApplication application = new domApplication();
            guiGlobal.Instance.Application = application;
            application.ModificationManager.ExecuteCommand("session new");
            guiOptionFileStatusController controller = new guiOptionFileStatusController(() => application.ModificationManager.Current);
            // Called before the handler is attached, so this starting update isn't counted.
            controller.OptfileUpdated();
            int changes = 0;
            controller.OnStatusChanged += (sender, args) => changes++;

            domFormat format = application.Session.Optfile.Formats.Values.Cast<domFormat>().First();
            // Widens the first format by 3 through a command, which the controller must report as
            // modified.
            application.ModificationManager.ExecuteCommand("format width: " + format.Name + ", " + (format.Width + 3));
            Assert.Equal(guiOptionFileStatusController.eType.modified, controller.ModeChange);
            Assert.True(controller.IsChangedOnUndo());

            application.ModificationManager.Undo();
            Assert.Equal(guiOptionFileStatusController.eType.redraw, controller.ModeChange);
            Assert.False(controller.IsChangedOnUndo());
            // Exactly two status-change events across the command and the undo.
            Assert.Equal(2, changes);
        }
    }
}
