/*
 * Lets the user pick report chapters for the current option file and write them out as an HTML
 * report. The constructor builds and localises the designer controls, puts a report explorer for
 * the application's option file into the upper split panel, prepares the default path and the save
 * dialog, and then wires the handlers. Picking a node shows its description below the explorer.
 * Browse opens the save dialog, whose FileOk copies the chosen name into the read-only path box.
 * Generate builds the report from what the explorer's GetContents returns, writes it to that path
 * and opens it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.UILogic;
using System.ComponentModel;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Application;
using System.IO;
using System.Diagnostics;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public partial class guiOptionFileReportDialog : guiEditorDialogBase
    {
        #region Private Fields

        /// <summary>
        /// Created once in the constructor from the option file current at that moment.
        /// </summary>
        private guiReportExplorer m_explorer;
        /// <summary>
        /// One instance serves every Browse, so its FileOk handler is attached only once.
        /// </summary>
        private SaveFileDialog m_saveDlg;
        public Dictionary<eReportSettings, string> m_descriptionsMap;

        #endregion
        #region Ctor

        public guiOptionFileReportDialog()
        {
            // The designer controls must exist before localising and before the explorer is added
            // to m_split1.Panel1.
            InitializeComponent();
            guiLocaliser.LocaliseControl(this);

            m_explorer = new guiReportExplorer(guiGlobal.Instance.Application.Optfile);
            m_explorer.Dock = DockStyle.Fill;
            m_split1.Panel1.Controls.Add(m_explorer);

            // The map and the default path are set before any handler is wired, because the node
            // handler reads the map.
            FillDescriptionsMap();
            DefineDefaultReportPath();
            DefineSaveFileDialog();

            m_explorer.OnNodeCaptured += m_explorer_OnNodeCaptured;
            m_btnGenerate.Click += m_btnGenerate_Click;
            m_btnBrowse.Click += m_btnBrowse_Click;
            m_saveDlg.FileOk += m_saveDlg_FileOk;
            m_btnClose.Click += m_btnClose_Click;

        }

        #endregion
        #region Properties

        /// <summary>
        /// Read from the global application on each use, so it reflects whichever option file is
        /// current at that time.
        /// </summary>
        private Dom.Optfile.domOptfile Optfile
        {
            get
            {
                return guiGlobal.Instance.Application.Optfile;
            }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Returns true at the first user command and false for an empty command table.
        /// </summary>
        private bool IsExistsUserCommand()
        {
            foreach (Dom.Optfile.domCommandBase command in Optfile.Commands.Values)
            {
                if (command.IsUser)
                    return true;
            }
            return false;
        }

        #region Initial  

        private void DefineSaveFileDialog()
        {
            m_saveDlg = new SaveFileDialog();
            m_saveDlg.DefaultExt = "htm";
            m_saveDlg.Filter = "HTML Files (*.htm)|*.htm";
            // Together with DefaultExt, a name typed without an extension gets ".htm" appended.
            m_saveDlg.AddExtension = true;
            m_saveDlg.Title = Strings.s71145035;
            m_saveDlg.AutoUpgradeEnabled = true;
            m_saveDlg.CustomPlaces.Add(guiSettings.DefaultDocumentsFolder);
        }

        private void DefineDefaultReportPath()
        {
            string fileName = string.Empty;
            // Example: an option file named "mill" that has a file gives "<last report
            // folder>\mill_report.htm"; without a file, the name is "report.htm" in the same
            // folder.
            if(Optfile.File != null)
            {
                fileName = Path.Combine(guiSettings.LastReportFolder, Optfile.Name + "_report.htm");
            }
            else
            {
                fileName = Path.Combine(guiSettings.LastReportFolder, "report.htm");
            }
            m_tbPath.Text = fileName;
        }

        private void FillDescriptionsMap()
        {
            m_descriptionsMap = new Dictionary<eReportSettings, string>();
            // Only the chapters of this report that have one of these texts are listed; the
            // others fall back to their title.
            m_descriptionsMap.Add(eReportSettings.Settings, Strings.s71145010);
            m_descriptionsMap.Add(eReportSettings.CommandsUser, Strings.s71145018);
        }

        #endregion
        #endregion
        #region Event Handlers

        void m_explorer_OnNodeCaptured(object sender, guiChbExplorerBase<eReportSettings, uilReportContextItem>.guiChbExplorerEventArgs e)
        {
            string description = string.Empty;

            // The map wins first; every other setting falls back to its localised enum
            // description.
            if (m_descriptionsMap.ContainsKey(e.Setting))
            {
                description = m_descriptionsMap[e.Setting];
            }
            else
            {
                description = domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eReportSettings), e.Setting);
            }

            m_rtbDescription.Text = description;
        }

        private void m_btnGenerate_Click(object sender, EventArgs e)
        {
            Dictionary<eReportSettings, uilReportContextItem> nodeList = m_explorer.GetContents();
            uilReportGenerator generator = new uilReportGenerator(this.Optfile, nodeList);
            // The report is generated before the path is checked, so a missing folder still costs
            // a full generation.
            generator.GenerateReport();
            // Path.GetDirectoryName of a bare file name is empty and Directory.Exists("") is
            // false, so the path box must include a folder.
            if (Directory.Exists(Path.GetDirectoryName(m_tbPath.Text)))
            {
                try
                {
                    File.WriteAllText(m_tbPath.Text, generator.Report);
                    guiGlobal.Instance.Application.NotificationManager.Notify(domNotifier.CreateNotification(
                        eContext.Application,
                        eAction.Message,
                        string.Format(Strings.s71742002, m_tbPath.Text)));
                    // The folder is remembered only after a successful write; both caught failures
                    // return before this line and before the file is opened.
                    guiSettings.LastReportFolder = Path.GetDirectoryName(m_tbPath.Text);
                }
                catch (UnauthorizedAccessException ex)
                {
                    guiGlobal.Instance.Application.NotificationManager.Notify(domNotifier.CreateNotification(
                        eContext.Application,
                        eAction.Exception,
                        new ApplicationException(ex.Message)));
                    return;
                }
                catch (IOException ex)
                {
                    guiGlobal.Instance.Application.NotificationManager.Notify(domNotifier.CreateNotification(
                        eContext.Application,
                        eAction.Exception,
                        new ApplicationException(ex.Message)));
                    return;
                }
                
                if (File.Exists(m_tbPath.Text))
                {
                    try
                    {
                        // Opens the file through the shell with its associated program; any
                        // failure there is reported but not rethrown.
                        Process.Start(m_tbPath.Text);
                    }
                    catch (Exception)
                    {
                        guiGlobal.Instance.Application.NotificationManager.Notify(domNotifier.CreateNotification(
                             eContext.Application,
                             eAction.Exception,
                             Strings.s71380001));
                    }
                }
            }
            else
            {
                guiGlobal.Instance.Application.NotificationManager.Notify(domNotifier.CreateNotification(
                           eContext.Application,
                           eAction.Exception,
                           Strings.s71145036));
            }
        }

        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            // Starts the save dialog in the folder of the current path, or in the application
            // folder when that folder does not exist.
            string directoryPath = Path.GetDirectoryName(m_tbPath.Text);
            if (!Directory.Exists(directoryPath))
            {
                directoryPath = domApplication.ApplicationDirectory;
            }
            m_saveDlg.InitialDirectory = directoryPath;
            // Tests Name rather than File, as DefineDefaultReportPath does, so the suggested name
            // can differ from the default path.
            string fileName = string.IsNullOrEmpty(this.Optfile.Name) ? "report.htm" : this.Optfile.Name + "_report.htm";
            m_saveDlg.FileName = fileName;
            // The dialog result is ignored; the path box changes only through FileOk when the user
            // confirms.
            m_saveDlg.ShowDialog(this);
        }

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void m_saveDlg_FileOk(object sender, CancelEventArgs e)
        {
            m_tbPath.Text = m_saveDlg.FileName;
        }

        #endregion
    }
}
