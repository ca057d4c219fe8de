/*
 * Builds a fixed check-box tree of report chapters under three roots, Settings, Commands and
 * Parameters, then expands it fully. Nodes appear in the order they are added here. AddLeafChild
 * returns the node it adds, so wrapping that call in AddLeaves hangs the listed settings one level
 * below the new node. Calling AddLeafChild on its own adds an entry with no children.
 */
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.UILogic;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// The chapters of the option file report as a check-box tree. Every setting the report
    /// generator reads has a node, so GetContents holds them all; the chapters are the same for
    /// every option file.
    /// </summary>
    public class guiReportExplorer : guiChbExplorerBase<eReportSettings, uilReportContextItem>
    {
        #region Ctor

        public guiReportExplorer(domOptfile a_optfile)
        {
            // The Settings root gets five chapters. Each has its own sub-items except
            // SettingsKinematics, which stays a single entry.
            guiChbTreeNodeBase<eReportSettings, uilReportContextItem> settings = AddRootNode(new guiReportNodeLeaf(eReportSettings.Settings));
            AddLeaves(settings.AddLeafChild(eReportSettings.SettingsInfo),
                eReportSettings.SettingsInfoGeneral, eReportSettings.SettingsInfoRevisions);
            AddLeaves(settings.AddLeafChild(eReportSettings.SettingsEnvironment),
                eReportSettings.SettingsEnvironmentConfiguration, eReportSettings.SettingsEnvironmentInitialisation);
            AddLeaves(settings.AddLeafChild(eReportSettings.SettingsProgram),
                eReportSettings.SettingsProgramGeneral, eReportSettings.SettingsProgramFeedrates,
                eReportSettings.SettingsProgramArcsAndSplines, eReportSettings.SettingsProgramDrilling,
                eReportSettings.SettingsProgramACC, eReportSettings.SettingsProgramJoinUp,
                eReportSettings.SettingsProgramMultiaxis, eReportSettings.generalProgramErrorResponse);
            // Added without AddLeaves, so kinematics has no sub-items.
            settings.AddLeafChild(eReportSettings.SettingsKinematics);
            AddLeaves(settings.AddLeafChild(eReportSettings.SettingsFormat),
                eReportSettings.SettingsFormatGeneral, eReportSettings.SettingsFormatBlocks,
                eReportSettings.SettingsFormatNcComments, eReportSettings.SettingsFormatSubstitutions);

            guiChbTreeNodeBase<eReportSettings, uilReportContextItem> commands = AddRootNode(new guiReportNodeLeaf(eReportSettings.Commands));
            // The command groups sit directly under Commands. User and State follow, with State
            // getting its own three children, and Advanced and Preview are appended last at the
            // same level.
            AddLeaves(commands,
                eReportSettings.CommandsControllerSwitches, eReportSettings.CommandsMove, eReportSettings.CommandsTool,
                eReportSettings.CommandsDrilling, eReportSettings.CommandsProbing, eReportSettings.CommandsArc,
                eReportSettings.CommandsSpline, eReportSettings.CommandsMisc, eReportSettings.CommandsSplitting);
            commands.AddLeafChild(eReportSettings.CommandsUser);
            AddLeaves(commands.AddLeafChild(eReportSettings.CommandsState),
                eReportSettings.CommandsActive, eReportSettings.CommandsInactive, eReportSettings.CommandsDisallowed);
            AddLeaves(commands, eReportSettings.CommandsAdvanced, eReportSettings.CommandsPreview);

            // The new Parameters root is passed straight into AddLeaves, so its nine items become
            // its direct children.
            AddLeaves(AddRootNode(new guiReportNodeLeaf(eReportSettings.Parameters)),
                eReportSettings.ParametersStandard, eReportSettings.ParametersUser, eReportSettings.ParametersUDP,
                eReportSettings.ParametersMP, eReportSettings.ParameterType, eReportSettings.ParameterUnits,
                eReportSettings.ParameterPrefix, eReportSettings.ParameterPostfix, eReportSettings.GroupStates);
            // Expanded only after every node exists, so the whole tree opens at once.
            m_treeView.ExpandAll();
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Adds each setting as a direct child of a_parent, in argument order; with no settings, it
        /// adds nothing.
        /// </summary>
        private static void AddLeaves(guiChbTreeNodeBase<eReportSettings, uilReportContextItem> a_parent, params eReportSettings[] a_settings)
        {
            foreach (eReportSettings setting in a_settings)
            {
                a_parent.AddLeafChild(setting);
            }
        }

        #endregion
    }
}
