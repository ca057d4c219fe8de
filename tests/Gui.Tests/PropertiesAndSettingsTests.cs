/*
 * Checks the settings and property grids against the option-file model. Each test builds a new
 * application, puts it in the GUI's global instance and runs "session new", then shows a grid on a
 * form or inside the settings dialog. Values are set on the grid's selected object through the
 * items' property descriptors. Each test then checks that the model changed, and that one Undo of
 * the modification manager brings the old value back; some also check that the grid shows the old
 * value again. Items are found by label, leading tabs dropped, by climbing to the root and walking
 * down through every nested item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Xunit;

namespace Gui.Tests
{
    public class PropertiesAndSettingsTests
    {
        private static domApplication NewApplication()
        {
            domApplication application = new domApplication();
            // Set before "session new" and before any grid exists, so code that reads the GUI's
            // global instance works on this application.
            guiGlobal.Instance.Application = application;
            // The tests read application.Optfile only after this command has run.
            application.ModificationManager.ExecuteCommand("session new");
            return application;
        }

        private static GridItem Root(PropertyGrid a_grid)
        {
            // Starts from the selected item, so the grid needs a selection; a null selection makes
            // item.Parent throw.
            GridItem item = a_grid.SelectedGridItem;
            // Climbs until the top item, whose Parent is null.
            while (item.Parent != null)
            {
                item = item.Parent;
            }
            return item;
        }

        /// <summary>
        /// The property of the grid labelled a_sLabel, wherever it stands under the grid's root.
        /// </summary>
        private static GridItem Item(PropertyGrid a_grid, string a_sLabel)
        {
            // Single throws when no property carries the label, or when more than one does.
            // Leading tab characters are dropped before the compare, so "sCommentStart" matches a
            // label "\t\tsCommentStart".
            return Properties(Root(a_grid)).Single(a_item => a_item.Label.TrimStart('\t') == a_sLabel);
        }

        /// <summary>
        /// Shows the option file's settings dialog on a_page, as the editor opens it.
        /// </summary>
        private static guiSettingsDialog ShowSettingsDialog(eSettings a_page)
        {
            guiSettingsDialog dialog = new guiSettingsDialog(false);
            // The dialog is shown first, then the page is picked, then the message queue is
            // pumped, so the page's grid is filled before a test reads it.
            dialog.Show();
            dialog.SelectedSetting = a_page;
            Application.DoEvents();
            // The caller owns the dialog and disposes it with using.
            return dialog;
        }

        /// <summary>
        /// Recursive and lazy: property items are yielded as they are found, and any other item is
        /// descended into. Properties at any depth therefore come out in the order of the GridItems
        /// collections.
        /// </summary>
        private static IEnumerable<GridItem> Properties(GridItem a_item)
        {
            foreach (GridItem child in a_item.GridItems)
            {
                if (child.GridItemType == GridItemType.Property)
                {
                    yield return child;
                }
                else
                {
                    foreach (GridItem property in Properties(child))
                    {
                        yield return property;
                    }
                }
            }
        }

        [Fact]
        public void InformationPageShowsItsPropertiesInPropertyOrderUnderTheirNames()
        {
            // Only the global application needs to be set, so the return value is dropped.
            NewApplication();
            using (Form form = new Form())
            {
                guiSettingsGrid grid = new guiSettingsGrid();
                form.Controls.Add(grid);
                form.Show();
                // Selecting the page fills the grid, and the queue is pumped so the items exist
                // before they are read.
                grid.SelectedSetting = eSettings.InfoGeneral;
                Application.DoEvents();

                // sModified must sit directly under the root. Its children are compared as an
                // array, so both the labels and the order of the five properties count.
                GridItem modified = Root(grid).GridItems.Cast<GridItem>().Single(a_item => a_item.Label == "sModified");
                Assert.Equal(new[] { "sLastModifiedDate", "sLastModifiedBy", "sLastModifiedIn", "sFormatVersion", "sSpecialNotes" },
                    modified.GridItems.Cast<GridItem>().Select(a_item => a_item.Label.TrimStart('\t')).ToArray());
            }
        }

        [Fact]
        public void SettingsPageEditGoesThroughTheModificationManagerAndUndoRestoresIt()
        {
            domApplication application = NewApplication();
            domOptfile optfile = application.Optfile;
            // Kept to build the new value and to check the restore.
            string start = optfile.General.CommentsStart;
            using (Form form = new Form())
            {
                guiSettingsGrid grid = new guiSettingsGrid();
                form.Controls.Add(grid);
                form.Show();
                grid.SelectedSetting = eSettings.FormatNCComments;
                Application.DoEvents();

                GridItem item = Item(grid, "sCommentStart");
                // Sets the value on the grid's selected object through the item's descriptor. The
                // model's General.CommentsStart must follow at once, and so must the item when it
                // is looked up again.
                item.PropertyDescriptor.SetValue(grid.SelectedObject, start + "#");
                Assert.Equal(start + "#", optfile.General.CommentsStart);
                Assert.Equal(start + "#", Item(grid, "sCommentStart").Value);

                // A single Undo must take the edit back, in both the model and the grid.
                application.ModificationManager.Undo();
                Assert.Equal(start, optfile.General.CommentsStart);
                Assert.Equal(start, Item(grid, "sCommentStart").Value);
            }
        }
    

        [Fact]
        public void ParameterEditInTheItemGridIsUndoable()
        {
            domApplication application = NewApplication();
            // The first parameter that isn't an axis; First throws if every parameter is one.
            domParameterBase parameter = application.Optfile.Parameters.ByName.Values.Cast<domParameterBase>().First(a_parameter => !a_parameter.IsAxis);
            string prefix = parameter.Prefix;
            using (Form form = new Form())
            {
                guiPropertyGrid grid = new guiPropertyGrid();
                form.Controls.Add(grid);
                form.Show();
                grid.SelectedObject = parameter;
                Application.DoEvents();
                // The grid wraps the parameter in a proxy, and the proxy's Item must be the very
                // same object.
                Assert.Same(parameter, ((guiProxyOfParameters)grid.SelectedObject).Item);

                GridItem item = Item(grid, "sPrefix");
                // Appending "P" makes the new prefix differ from the start value, so the undo can
                // be seen.
                item.PropertyDescriptor.SetValue(grid.SelectedObject, prefix + "P");
                Assert.Equal(prefix + "P", parameter.Prefix);

                application.ModificationManager.Undo();
                Assert.Equal(prefix, parameter.Prefix);
                Assert.Equal(prefix, Item(grid, "sPrefix").Value);
            }
        }
    

        [Fact]
        public void ErrorResponsePageShowsAndSetsTheRunTimeEventsOfTheModel()
        {
            domApplication application = NewApplication();
            // The event stored under key 0096 is the one the sParameterIsNotInitialised item must
            // show.
            domRunTimeEvent notInitialised = application.Optfile.RunTimeEvents["0096"];
            eRuntimeEventValue start = notInitialised.Value;
            using (guiSettingsDialog dialog = ShowSettingsDialog(eSettings.ProgramErrorResponse))
            {
                guiSettingsGrid grid = (guiSettingsGrid)dialog.SelectedPage;

                GridItem item = Item(grid, "sParameterIsNotInitialised");
                Assert.Equal(start, item.Value);
                // Warning when the start is Ignore, otherwise Ignore, so the chosen value always
                // differs from the start and the set always changes the model.
                eRuntimeEventValue other = start == eRuntimeEventValue.Ignore ? eRuntimeEventValue.Warning : eRuntimeEventValue.Ignore;
                item.PropertyDescriptor.SetValue(grid.SelectedObject, other);
                Assert.Equal(other, notInitialised.Value);

                application.ModificationManager.Undo();
                Assert.Equal(start, notInitialised.Value);
            }
        }

        [Fact]
        public void ProtectionPageSetsAPasswordThroughTheModificationManagerAndUndoRestoresIt()
        {
            domApplication application = NewApplication();
            domProtection protection = application.Optfile.Protection;
            // Kept so the undo can be checked against the start password, whatever it holds.
            string password = protection.Password;
            using (guiSettingsDialog dialog = ShowSettingsDialog(eSettings.Protection))
            {
                guiSettingsGrid grid = (guiSettingsGrid)dialog.SelectedPage;

                GridItem item = Item(grid, "sPassword");
                item.PropertyDescriptor.SetValue(grid.SelectedObject, "secret");
                Assert.Equal("secret", protection.Password);

                application.ModificationManager.Undo();
                Assert.Equal(password, protection.Password);
            }
        }

        [Fact]
        public void StringVariablesPageAddsAndDeletesAVariableAndUndoRestoresIt()
        {
            domApplication application = NewApplication();
            using (guiSettingsDialog dialog = ShowSettingsDialog(eSettings.FormatStringVariables))
            {
                guiSettingsGrid grid = (guiSettingsGrid)dialog.SelectedPage;

                // The first context-menu item adds a variable, expected as StringVariable1 in a
                // new option file; the second item, clicked with that variable selected, deletes
                // it.
                grid.ContextMenuStrip.Items[0].PerformClick();
                domStringVariable variable = application.Optfile.StringVariableList["StringVariable1"];
                // The variable's item must be selected before the delete item is clicked.
                grid.SelectedGridItem = Item(grid, "StringVariable1");
                grid.ContextMenuStrip.Items[1].PerformClick();
                Assert.False(application.Optfile.StringVariableList.ContainsKey("StringVariable1"));

                application.ModificationManager.Undo();
                // Undo must bring back the same object, not a new variable with that name, and its
                // item must be in the grid again.
                Assert.Same(variable, application.Optfile.StringVariableList["StringVariable1"]);
                Assert.Contains(Properties(Root(grid)), a_item => a_item.Label.TrimStart('\t') == "StringVariable1");
            }
        }

        [Fact]
        public void OptionFileSettingsDialogOpensOnTheInformationPage()
        {
            NewApplication();
            using (guiSettingsDialog dialog = ShowSettingsDialog(eSettings.InfoGeneral))
            {
                // The page's selected object must be the information-page proxy type.
                Assert.IsType<guiSettingsInfoGeneralProxy>(((guiSettingsGrid)dialog.SelectedPage).SelectedObject);
            }
        }
    }
}
