/*
 * Shows, for the command put into Command, a list of the parameters it outputs and the NC text the
 * preview processor builds for it. Each time Command is set, the window clears the storage, the
 * list and the text. It then refills the storage through uilPrvStorageFiller, with this window as
 * its option file container, lists each stored item and asks the processor for the text of the
 * command's id. Optfile and Application are read from the global application on every call, so
 * each update works on the option file open at that time.
 */
using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.UILogic;
using Veltelio.Postprocessor.Main.Processor;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Tool window "PreviewWindow": the parameters the selected command outputs (034's preview
    /// storage) and the NC text the engine's preview builder makes of it. Where the builder is not
    /// available its message is shown instead of the text.
    /// </summary>
    public class guiPreviewWindow : guiToolWindow, Dom.Application.IOptfileContainer
    {
        #region Fields

        private ListView m_lvParameters;
        private TextBox m_tbPreview;
        /// <summary>
        /// Reused across updates. UpdatePreview clears it before each fill, so values of the
        /// previous command never remain.
        /// </summary>
        private uilPrvStorage m_storage = new uilPrvStorage();
        private prcPreviewProcessor m_previewProcessor = new prcPreviewProcessor();
        private domCommandBase m_command;

        #endregion
        #region Ctor

        public guiPreviewWindow()
        {
            m_sId = DefaultId;
            InitializeComponent();
            Text = Strings.sPreviewWindow;
            Icon = Resources.Preview;
            DockPage.Id = DefaultId;
            DockPage.Content = this;
        }

        #endregion
        #region Properties

        public static string DefaultId
        {
            get { return "PreviewWindow"; }
        }

        /// <summary>
        /// The previewed command; setting it fills the storage and asks for the preview.
        /// </summary>
        public domCommandBase Command
        {
            get { return m_command; }
            set
            {
                m_command = value;
                UpdatePreview();
            }
        }

        #endregion
        #region IOptfileContainer

        public domOptfile Optfile
        {
            get { return guiGlobal.Instance.Application.Optfile; }
        }

        public Dom.Application.IApplication Application
        {
            get { return guiGlobal.Instance.Application; }
        }

        #endregion
        #region Private Methods

        private void UpdatePreview()
        {
            // Clearing comes before the null test, so setting Command to null leaves an empty list
            // and an empty text box.
            m_storage.Clear();
            m_lvParameters.Items.Clear();
            m_tbPreview.Text = string.Empty;
            if (m_command == null)
                return;

            new uilPrvStorageFiller(this, m_storage).FillStorage(m_command);
            foreach (uilPrvStorageItemSimplified item in m_storage.Values)
            {
                // Convert.ToString gives an empty string for a null value, so an unset parameter
                // shows a blank value cell.
                m_lvParameters.Items.Add(new ListViewItem(new string[] { item.Parameter.Name, Convert.ToString(item.Value) }));
            }
            try
            {
                m_previewProcessor.Initialise(Optfile);
                // The builder returns the line breaks escaped.
                m_tbPreview.Text = m_previewProcessor.PreviewResponse(m_command.Id).Replace("\\r", "\r").Replace("\\n", "\n");
            }
            catch (Exception e)
            {
                // Any failure of initialising or building, including an unavailable builder, ends
                // here. Its message replaces the text while the parameter list stays filled.
                m_tbPreview.Text = e.Message;
            }
        }

        #endregion
        #region Designer generated code

        private void InitializeComponent()
        {
            this.m_lvParameters = new ListView();
            this.m_tbPreview = new TextBox();
            this.SuspendLayout();
            // 
            // m_lvParameters
            // 
            this.m_lvParameters.Columns.Add(Strings.sParameter, 120);
            this.m_lvParameters.Columns.Add(Strings.sValue, 120);
            this.m_lvParameters.Dock = DockStyle.Fill;
            this.m_lvParameters.FullRowSelect = true;
            this.m_lvParameters.Name = "m_lvParameters";
            this.m_lvParameters.View = View.Details;
            // 
            // m_tbPreview
            // 
            this.m_tbPreview.Dock = DockStyle.Top;
            this.m_tbPreview.Height = 80;
            this.m_tbPreview.Multiline = true;
            this.m_tbPreview.Name = "m_tbPreview";
            this.m_tbPreview.ReadOnly = true;
            this.m_tbPreview.ScrollBars = ScrollBars.Both;
            this.m_tbPreview.WordWrap = false;
            // 
            // guiPreviewWindow
            // 
            this.Controls.Add(this.m_lvParameters);
            this.Controls.Add(this.m_tbPreview);
            this.DefaultDockState = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
            this.Name = "guiPreviewWindow";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
