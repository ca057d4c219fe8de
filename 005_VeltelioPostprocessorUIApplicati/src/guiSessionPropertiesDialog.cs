/*
 * A modal WinForms dialog that edits a session's output folder, output name template and output
 * file extension, each switchable between a derived value and a value typed by the user. The
 * constructor copies the session's values into three boolean fields and the controls, then fills
 * the two combo boxes. Radio-button handlers flip those booleans, enable or disable the matching
 * controls through UpdateView and mark the dialog dirty. Accept validates and then writes all six
 * values back as separate modification-manager commands before closing, while Cancel closes
 * without writing. Save-as-default and Restore-defaults copy the same six values to and from
 * guiSettings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Veltelio.Postprocessor.Dom.Session;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Dialog for editing the output settings of a session.
    /// </summary>
    public class guiSessionPropertiesDialog : guiEditorDialogBase,IModalDialogsItem
    {
        /// <summary>
        /// Backing field of IsDirty; its value is mirrored by the enabled state of the Accept
        /// button.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// Caret position in the name template box, captured when that box loses focus and used by
        /// the pattern combo handler.
        /// </summary>
        private int m_iOutputMaskPosition;

        private domSession m_session;
        private IModificationManager m_modificationManager;

        /// <summary>
        /// When true the output folder text box is ignored and disabled.
        /// </summary>
        private bool m_bUseCldataFolder;
        /// <summary>
        /// When true the extension combo is ignored, disabled and skipped by validation.
        /// </summary>
        private bool m_bUseOutputFileExtensionFromOptfile;
        /// <summary>
        /// When true the session's template box and the pattern combo are disabled.
        /// </summary>
        private bool m_bUseOptfileOutputNameTemplate;

        // Folder browser Dialog
        private FolderBrowserDialog m_selectFolderDialog = new FolderBrowserDialog();

        /// <summary>
        /// One entry of the pattern combo: display text plus the token that is inserted into the
        /// name template, where an empty token means the entry inserts nothing.
        /// </summary>
        private class guiComboItemOfFilename
        {
            private string m_sText;
            private string m_sFilenameText;

            public guiComboItemOfFilename(string a_sText, string a_sFilenameText)
            {
                m_sText = a_sText;
                m_sFilenameText = a_sFilenameText;
            }

            public string ComboText
            {
                get { return m_sText; }
            }

            public string FilenameText
            {
                get { return m_sFilenameText; }
            }

            /// <summary>
            /// ComboBox shows items through ToString, so only the display text is visible to the
            /// user.
            /// </summary>
            public override string ToString()
            {
                return this.ComboText;
            }
        }

        private System.Windows.Forms.TableLayoutPanel m_tbl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox m_tbOutPath;
        private System.Windows.Forms.RadioButton m_rbUseSpecifiedFolder;
        private System.Windows.Forms.RadioButton m_rbUseCldataFolder;
        private System.Windows.Forms.Button m_btnBrowse;
        private System.Windows.Forms.TextBox m_tbOutputNameTemplate;
        private System.Windows.Forms.ComboBox m_comboAddPatternToFileName;
        private System.Windows.Forms.RadioButton m_rbCustomExtension;
        private System.Windows.Forms.RadioButton m_rbUseExtensionFromOptfile;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button m_btnSaveAsDefault;
        private System.Windows.Forms.Button m_btnRestoreDefaults;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnOk;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox m_comboOutExt;
        private System.Windows.Forms.RadioButton m_rbUseSessionOutputNameTemplate;
        private System.Windows.Forms.RadioButton m_rbUseOptfileOutputNameTemplate;
        /// <summary>
        /// Time the template box last lost focus; MinValue makes the elapsed time huge, so before
        /// any focus loss a chosen pattern is appended at the end.
        /// </summary>
        private DateTime m_timeOfNcMaskLostFocus = DateTime.MinValue;

        /// <summary>
        /// Handlers are attached before UpdateInternalModel runs, so checking the radio buttons
        /// there fires their handlers and sets the initial enabled state of the controls.
        /// </summary>
        public guiSessionPropertiesDialog(domSession a_session, IModificationManager a_modificationManager)
        {
            InitializeComponent();

            m_session = a_session;
            m_modificationManager = a_modificationManager;

            guiLocaliser.LocaliseControl(this);

            m_btnCancel.Click += new EventHandler(m_btnCancel_Click);
            m_btnOk.Click += new EventHandler(m_btnOk_Click);
            m_tbOutputNameTemplate.TextChanged += new EventHandler(OnChangeElement);
            m_btnBrowse.Click += new EventHandler(m_btnBrowse_Click);
            m_btnSaveAsDefault.Click += new EventHandler(m_btnSaveAsDefault_Click);
            m_btnRestoreDefaults.Click += new EventHandler(m_btnRestoreDefaults_Click);
            m_rbUseCldataFolder.CheckedChanged += new EventHandler(m_rbUseCldataFolder_CheckedChanged);
            m_rbUseSpecifiedFolder.CheckedChanged += new EventHandler(m_rbUseSpecifiedFolder_CheckedChanged);
            m_comboAddPatternToFileName.SelectedIndexChanged += new EventHandler(m_comboAddPatternToFileName_SelectedIndexChanged);
            m_rbCustomExtension.CheckedChanged += new EventHandler(m_rbCustomExtension_CheckedChanged);
            m_rbUseExtensionFromOptfile.CheckedChanged += new EventHandler(m_rbUseExtensionFromOptfile_CheckedChanged);
            m_rbUseOptfileOutputNameTemplate.CheckedChanged += new EventHandler(m_rbUseOptfileOutputNameTemplate_CheckedChanged);
            m_rbUseSessionOutputNameTemplate.CheckedChanged += new EventHandler(m_rbUseSessionOutputNameTemplate_CheckedChanged);
            m_comboOutExt.TextChanged += new EventHandler(OnChangeElement);
            m_tbOutPath.TextChanged += new EventHandler(OnChangeElement);
            // Needed because choosing a pattern in the combo moves focus away from the template
            // box, and the caret position has to be captured at that moment.
            m_tbOutputNameTemplate.LostFocus += m_tbNcName_LostFocus;

            // Update external model -> internal model
            UpdateInternalModel();
            // Prepare control
            PrepareInternalControls();
        }

        /// <summary>
        /// Checking one radio button of a group unchecks its sibling; the resulting CheckedChanged
        /// handlers set the flags and call UpdateView. Setting a button that is already checked
        /// fires nothing.
        /// </summary>
        private void UpdateRadioButtons()
        {
            if (m_bUseCldataFolder)
            {
                m_rbUseCldataFolder.Checked = true;
            }
            else
            {
                m_rbUseSpecifiedFolder.Checked = true;
            }
            if (m_bUseOutputFileExtensionFromOptfile)
            {
                m_rbUseExtensionFromOptfile.Checked = true;
            }
            else
            {
                m_rbCustomExtension.Checked = true;
            }
            if (m_bUseOptfileOutputNameTemplate)
            {
                m_rbUseOptfileOutputNameTemplate.Checked = true;
            }
            else
            {
                m_rbUseSessionOutputNameTemplate.Checked = true;
            }
        }

        private int OutputMaskPosition { get { return m_iOutputMaskPosition; } }
        
        /// <summary>
        /// Shows an error and returns false on the first failing check, and callers then abort. The
        /// extension is checked only when it is custom, e.g. "t/ap" is rejected because '/' is an
        /// invalid file name character. The template is checked even when the optfile template is
        /// selected.
        /// </summary>
        private bool ValidateProperties()
        {
            if (!m_bUseOutputFileExtensionFromOptfile && m_comboOutExt.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                RiseError(Strings.s71139014);
                return false;
            }
            if (!domOutputNameTemplate.Check(m_tbOutputNameTemplate.Text))
            {
                RiseError(Strings.s71139015);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Modal message box owned by this dialog, with the application product name as caption and
        /// a stop icon.
        /// </summary>
        private void RiseError(string a_sMsg)
        {
            MessageBox.Show(this, a_sMsg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Item 0 carries an empty token and serves as the resting selection of the pattern combo.
        /// The extension combo keeps its default editable style, so its items are only suggestions
        /// and any text can be typed.
        /// </summary>
        private void PrepareInternalControls()
        {
            // Update output name combo box
            m_comboAddPatternToFileName.Items.AddRange
            (
                new object[]
                {
                    new guiComboItemOfFilename(Strings.s71139001, String.Empty),
                    new guiComboItemOfFilename(Strings.s71139002, "%optfile"),
                    new guiComboItemOfFilename(Strings.s71139003, "%cldata"),
                    new guiComboItemOfFilename(Strings.sToolpathName, "%toolpath"),
                    new guiComboItemOfFilename(Strings.sDate, "%date"),
                    new guiComboItemOfFilename(Strings.sTime, "%time"),
                    new guiComboItemOfFilename(Strings.sCounter, "%counter"),
                }
            );
            // Update extension combo box
            m_comboOutExt.Items.AddRange
                (
                    new object[]
                    {
                        "eia",
                        "pm",
                        "tap",
                        "MPF",
                        "SPF",
                        "h"
                    }
                );
            // Setting index 0 fires SelectedIndexChanged, which returns at once because this
            // item's token is empty.
            m_comboAddPatternToFileName.SelectedIndex = 0;
        }

        private void UpdateView()
        {
            // The folder controls are usable only when a specified folder is chosen; the Control
            // back color makes the disabled path box look read-only.
            m_btnBrowse.Enabled = m_tbOutPath.Enabled = !m_bUseCldataFolder;
            m_tbOutPath.BackColor = m_bUseCldataFolder ? SystemColors.Control : SystemColors.Window;
            m_comboOutExt.Enabled = !m_bUseOutputFileExtensionFromOptfile;
            m_tbOutputNameTemplate.Enabled = !m_bUseOptfileOutputNameTemplate;
            m_comboAddPatternToFileName.Enabled = !m_bUseOptfileOutputNameTemplate;

        }
        /// <summary>
        /// Setting this also enables or disables the Accept button, so Accept stays disabled until
        /// something has changed.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }
            set
            {
                m_isDirty = value;
                m_btnOk.Enabled = m_isDirty;

            }
        }

        /// <summary>
        /// Loads the session values into the fields and controls. Setting the texts and checking
        /// the radio buttons fire handlers that set IsDirty to true.
        /// </summary>
        public void UpdateInternalModel()
        {
            m_tbOutputNameTemplate.Text = m_session.OutputNameTemplate;
            m_bUseCldataFolder = m_session.UseCldataFolder;
            m_bUseOutputFileExtensionFromOptfile = m_session.UseOptfileExtension;
            m_bUseOptfileOutputNameTemplate = m_session.UseOptfileOutputNameTemplate;
            m_comboOutExt.Text = m_session.OutputExtension;
            m_tbOutPath.Text = m_session.OutputFolder;
            UpdateRadioButtons();
            // Must come after the assignments above, whose change handlers would otherwise leave
            // the dialog dirty right after loading.
            IsDirty = false;
        }

        /// <summary>
        /// Sends all six values as individual commands, whether changed or not, including texts
        /// whose flag says they are ignored; then clears the dirty state.
        /// </summary>
        public void UpdateExternalModel()
        {
            domModificationManagerEx.ExecuteCommand(m_modificationManager, eModificationCommand.UseOptfileOutputNameTemplate, m_bUseOptfileOutputNameTemplate);
            domModificationManagerEx.ExecuteCommand(m_modificationManager, eModificationCommand.SessionOutputNameTemplate, m_tbOutputNameTemplate.Text);
            domModificationManagerEx.ExecuteCommand(m_modificationManager, eModificationCommand.UseCldataFolder, m_bUseCldataFolder);
            domModificationManagerEx.ExecuteCommand(m_modificationManager, eModificationCommand.UseOptfileExtension, m_bUseOutputFileExtensionFromOptfile);
            domModificationManagerEx.ExecuteCommand(m_modificationManager, eModificationCommand.SessionOutputExtension, m_comboOutExt.Text);
            domModificationManagerEx.ExecuteCommand(m_modificationManager, eModificationCommand.OutputFolder, m_tbOutPath.Text);
            IsDirty = false;
        }

        private void OnChangeElement(object sender, EventArgs e)
        {
            IsDirty = true;
        }

        #region Button Handlers

        /// <summary>
        /// Validates and then stores the current values as defaults in guiSettings; the session and
        /// the dirty state are left unchanged.
        /// </summary>
        private void m_btnSaveAsDefault_Click(object sender, EventArgs e)
        {
            if (!ValidateProperties())
            {
                return;
            }
            guiSettings.DefaultSessionUseOptfileOutputNameTemplate = m_bUseOptfileOutputNameTemplate;
            guiSettings.DefaultSessionOutputNameTemplate = m_tbOutputNameTemplate.Text;
            guiSettings.DefaultSessionUseCldataFolder = m_bUseCldataFolder;
            guiSettings.DefaultSessionOutputFolder = m_tbOutPath.Text;
            guiSettings.DefaultSessionUseOutputExtension = m_bUseOutputFileExtensionFromOptfile;
            guiSettings.DefaultSessionOutputExtension = m_comboOutExt.Text;
        }

        /// <summary>
        /// Records when focus left and where the caret was, so a pattern picked soon afterwards
        /// goes to that position.
        /// </summary>
        private void m_tbNcName_LostFocus(object sender, EventArgs e)
        {
            m_timeOfNcMaskLostFocus = DateTime.Now;
            m_iOutputMaskPosition = m_tbOutputNameTemplate.SelectionStart;
        }

        /// <summary>
        /// Loads the defaults into the fields and controls only; nothing reaches the session until
        /// Accept. Dirty is set explicitly because no change event fires for values that equal the
        /// current ones.
        /// </summary>
        private void m_btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            m_tbOutputNameTemplate.Text = guiSettings.DefaultSessionOutputNameTemplate;
            m_bUseOptfileOutputNameTemplate = guiSettings.DefaultSessionUseOptfileOutputNameTemplate;
            m_tbOutPath.Text = guiSettings.DefaultSessionOutputFolder;
            m_bUseCldataFolder = guiSettings.DefaultSessionUseCldataFolder;
            m_bUseOutputFileExtensionFromOptfile = guiSettings.DefaultSessionUseOutputExtension;
            m_comboOutExt.Text = guiSettings.DefaultSessionOutputExtension;
            UpdateRadioButtons();
            IsDirty = true;
        }

        /// <summary>
        /// This and the other radio handlers set the flag without reading Checked, so their result
        /// depends on the order in which the two buttons of a group raise their events.
        /// </summary>
        private void m_rbUseExtensionFromOptfile_CheckedChanged(object sender, EventArgs e)
        {
            m_bUseOutputFileExtensionFromOptfile = true;
            UpdateView();
            IsDirty = true;
        }

        private void m_rbCustomExtension_CheckedChanged(object sender, EventArgs e)
        {
            m_bUseOutputFileExtensionFromOptfile = false;
            UpdateView();
            IsDirty = true;
        }

        private void m_rbUseOptfileOutputNameTemplate_CheckedChanged(object sender, EventArgs e)
        {
            m_bUseOptfileOutputNameTemplate = true;
            UpdateView();
            IsDirty = true;
        }

        private void m_rbUseSessionOutputNameTemplate_CheckedChanged(object sender, EventArgs e)
        {
            m_bUseOptfileOutputNameTemplate = false;
            UpdateView();
            IsDirty = true;
        }

        /// <summary>
        /// Inserts "_" plus the chosen token into the template text and then returns the combo to
        /// item 0, so the same pattern can be chosen again.
        /// </summary>
        private void m_comboAddPatternToFileName_SelectedIndexChanged(object sender, EventArgs e)
        {
            guiComboItemOfFilename selectedFileName = m_comboAddPatternToFileName.SelectedItem as guiComboItemOfFilename;
            if (String.IsNullOrEmpty(selectedFileName.FilenameText))
            {
                return;
            }
            String sourceText = m_tbOutputNameTemplate.Text;
            // DateTime ticks are 100 ns, so 100000000 ticks equal 10 seconds.
            long durationSinceMaskLostFocusInTicksOf100ns = DateTime.Now.Ticks - m_timeOfNcMaskLostFocus.Ticks;
            int iCurPos = sourceText.Length;
            // Within 10 seconds of leaving the template box, the saved caret position is used,
            // clamped to the current length. Example: text "%optfile" with caret at 0 and picking
            // the date entry gives "_%date%optfile"; after 10 seconds it gives "%optfile_%date".
            if (durationSinceMaskLostFocusInTicksOf100ns < 100000000L)
            {
                iCurPos = Math.Min(m_iOutputMaskPosition, sourceText.Length);
            }
            // Changing the text fires OnChangeElement, which marks the dialog dirty.
            m_tbOutputNameTemplate.Text = sourceText.Insert(iCurPos, "_" + selectedFileName.FilenameText);
            // Firing SelectedIndexChanged again here ends in the early return for the empty token.
            m_comboAddPatternToFileName.SelectedIndex = 0;
        }

        /// <summary>
        /// Closes without writing anything; the button's DialogResult property gives the dialog a
        /// Cancel result.
        /// </summary>
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Validation failure keeps the dialog open with the edited values intact.
        /// </summary>
        private void m_btnOk_Click(object sender, EventArgs e)
        {
            if (!ValidateProperties())
            {
                return;
            }
            UpdateExternalModel();
            Close();
        }

        /// <summary>
        /// Starts browsing in the last session folder when it exists. If the user cancels, the path
        /// and the dirty state stay unchanged.
        /// </summary>
        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(guiSettings.LastSessionFolder))
            {
                m_selectFolderDialog.SelectedPath = guiSettings.LastSessionFolder;
            }
            var result = m_selectFolderDialog.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }
            m_tbOutPath.Text = m_selectFolderDialog.SelectedPath;
            IsDirty = true;
        }

        private void m_rbUseSpecifiedFolder_CheckedChanged(object sender, EventArgs e)
        {
            m_bUseCldataFolder = false;
            UpdateView();
            IsDirty = true;
        }

        private void m_rbUseCldataFolder_CheckedChanged(object sender, EventArgs e)
        {
            m_bUseCldataFolder = true;
            UpdateView();
            IsDirty = true;
        }


        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbl1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_btnBrowse = new System.Windows.Forms.Button();
            this.m_tbOutPath = new System.Windows.Forms.TextBox();
            this.m_rbUseSpecifiedFolder = new System.Windows.Forms.RadioButton();
            this.m_rbUseCldataFolder = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_rbUseSessionOutputNameTemplate = new System.Windows.Forms.RadioButton();
            this.m_rbUseOptfileOutputNameTemplate = new System.Windows.Forms.RadioButton();
            this.m_comboAddPatternToFileName = new System.Windows.Forms.ComboBox();
            this.m_tbOutputNameTemplate = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_comboOutExt = new System.Windows.Forms.ComboBox();
            this.m_rbCustomExtension = new System.Windows.Forms.RadioButton();
            this.m_rbUseExtensionFromOptfile = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_btnRestoreDefaults = new System.Windows.Forms.Button();
            this.m_btnSaveAsDefault = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_tbl1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbl1
            // 
            this.m_tbl1.BackColor = System.Drawing.Color.Transparent;
            this.m_tbl1.ColumnCount = 1;
            this.m_tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tbl1.Controls.Add(this.groupBox1, 0, 0);
            this.m_tbl1.Controls.Add(this.groupBox2, 0, 1);
            this.m_tbl1.Controls.Add(this.groupBox3, 0, 2);
            this.m_tbl1.Controls.Add(this.panel1, 0, 3);
            this.m_tbl1.Controls.Add(this.panel2, 0, 4);
            this.m_tbl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbl1.Location = new System.Drawing.Point(5, 5);
            this.m_tbl1.Name = "m_tbl1";
            this.m_tbl1.RowCount = 5;
            this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.73891F));
            this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.26109F));
            this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.m_tbl1.Size = new System.Drawing.Size(442, 469);
            this.m_tbl1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_btnBrowse);
            this.groupBox1.Controls.Add(this.m_tbOutPath);
            this.groupBox1.Controls.Add(this.m_rbUseSpecifiedFolder);
            this.groupBox1.Controls.Add(this.m_rbUseCldataFolder);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(436, 97);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "s71139004";
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Location = new System.Drawing.Point(388, 64);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(41, 23);
            this.m_btnBrowse.TabIndex = 3;
            this.m_btnBrowse.Text = "...";
            this.m_btnBrowse.UseVisualStyleBackColor = true;
            // 
            // m_tbOutPath
            // 
            this.m_tbOutPath.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbOutPath.Location = new System.Drawing.Point(33, 66);
            this.m_tbOutPath.Name = "m_tbOutPath";
            this.m_tbOutPath.Size = new System.Drawing.Size(348, 20);
            this.m_tbOutPath.TabIndex = 2;
            // 
            // m_rbUseSpecifiedFolder
            // 
            this.m_rbUseSpecifiedFolder.AutoSize = true;
            this.m_rbUseSpecifiedFolder.Location = new System.Drawing.Point(6, 42);
            this.m_rbUseSpecifiedFolder.Name = "m_rbUseSpecifiedFolder";
            this.m_rbUseSpecifiedFolder.Size = new System.Drawing.Size(78, 17);
            this.m_rbUseSpecifiedFolder.TabIndex = 1;
            this.m_rbUseSpecifiedFolder.TabStop = true;
            this.m_rbUseSpecifiedFolder.Text = "s71139005";
            this.m_rbUseSpecifiedFolder.UseVisualStyleBackColor = true;
            // 
            // m_rbUseCldataFolder
            // 
            this.m_rbUseCldataFolder.AutoSize = true;
            this.m_rbUseCldataFolder.Location = new System.Drawing.Point(6, 19);
            this.m_rbUseCldataFolder.Name = "m_rbUseCldataFolder";
            this.m_rbUseCldataFolder.Size = new System.Drawing.Size(78, 17);
            this.m_rbUseCldataFolder.TabIndex = 0;
            this.m_rbUseCldataFolder.TabStop = true;
            this.m_rbUseCldataFolder.Text = "s71139006";
            this.m_rbUseCldataFolder.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.Controls.Add(this.m_rbUseSessionOutputNameTemplate);
            this.groupBox2.Controls.Add(this.m_rbUseOptfileOutputNameTemplate);
            this.groupBox2.Controls.Add(this.m_comboAddPatternToFileName);
            this.groupBox2.Controls.Add(this.m_tbOutputNameTemplate);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 106);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(436, 94);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "s71139007";
            // 
            // m_rbUseSessionOutputNameTemplate
            // 
            this.m_rbUseSessionOutputNameTemplate.AutoSize = true;
            this.m_rbUseSessionOutputNameTemplate.Location = new System.Drawing.Point(6, 42);
            this.m_rbUseSessionOutputNameTemplate.Name = "m_rbUseSessionOutputNameTemplate";
            this.m_rbUseSessionOutputNameTemplate.Size = new System.Drawing.Size(78, 17);
            this.m_rbUseSessionOutputNameTemplate.TabIndex = 3;
            this.m_rbUseSessionOutputNameTemplate.TabStop = true;
            this.m_rbUseSessionOutputNameTemplate.Text = "s71997004";
            this.m_rbUseSessionOutputNameTemplate.UseVisualStyleBackColor = true;
            // 
            // m_rbUseOptfileOutputNameTemplate
            // 
            this.m_rbUseOptfileOutputNameTemplate.AutoSize = true;
            this.m_rbUseOptfileOutputNameTemplate.Location = new System.Drawing.Point(6, 19);
            this.m_rbUseOptfileOutputNameTemplate.Name = "m_rbUseOptfileOutputNameTemplate";
            this.m_rbUseOptfileOutputNameTemplate.Size = new System.Drawing.Size(78, 17);
            this.m_rbUseOptfileOutputNameTemplate.TabIndex = 2;
            this.m_rbUseOptfileOutputNameTemplate.TabStop = true;
            this.m_rbUseOptfileOutputNameTemplate.Text = "s71997003";
            this.m_rbUseOptfileOutputNameTemplate.UseVisualStyleBackColor = true;
            // 
            // m_comboAddPatternToFileName
            // 
            this.m_comboAddPatternToFileName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboAddPatternToFileName.FormattingEnabled = true;
            this.m_comboAddPatternToFileName.Location = new System.Drawing.Point(280, 65);
            this.m_comboAddPatternToFileName.Name = "m_comboAddPatternToFileName";
            this.m_comboAddPatternToFileName.Size = new System.Drawing.Size(148, 21);
            this.m_comboAddPatternToFileName.TabIndex = 1;
            // 
            // m_tbOutputNameTemplate
            // 
            this.m_tbOutputNameTemplate.Location = new System.Drawing.Point(33, 65);
            this.m_tbOutputNameTemplate.Name = "m_tbNcName";
            this.m_tbOutputNameTemplate.Size = new System.Drawing.Size(241, 20);
            this.m_tbOutputNameTemplate.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_comboOutExt);
            this.groupBox3.Controls.Add(this.m_rbCustomExtension);
            this.groupBox3.Controls.Add(this.m_rbUseExtensionFromOptfile);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 206);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(436, 95);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "s71139008";
            // 
            // m_comboOutExt
            // 
            this.m_comboOutExt.BackColor = System.Drawing.SystemColors.Window;
            this.m_comboOutExt.FormattingEnabled = true;
            this.m_comboOutExt.Location = new System.Drawing.Point(33, 66);
            this.m_comboOutExt.Name = "m_comboOutExt";
            this.m_comboOutExt.Size = new System.Drawing.Size(162, 21);
            this.m_comboOutExt.TabIndex = 2;
            // 
            // m_rbCustomExtension
            // 
            this.m_rbCustomExtension.AutoSize = true;
            this.m_rbCustomExtension.Location = new System.Drawing.Point(6, 43);
            this.m_rbCustomExtension.Name = "m_rbCustomExtension";
            this.m_rbCustomExtension.Size = new System.Drawing.Size(78, 17);
            this.m_rbCustomExtension.TabIndex = 1;
            this.m_rbCustomExtension.TabStop = true;
            this.m_rbCustomExtension.Text = "s71139009";
            this.m_rbCustomExtension.UseVisualStyleBackColor = true;
            // 
            // m_rbUseExtensionFromOptfile
            // 
            this.m_rbUseExtensionFromOptfile.AutoSize = true;
            this.m_rbUseExtensionFromOptfile.Location = new System.Drawing.Point(6, 20);
            this.m_rbUseExtensionFromOptfile.Name = "m_rbUseExtensionFromOptfile";
            this.m_rbUseExtensionFromOptfile.Size = new System.Drawing.Size(78, 17);
            this.m_rbUseExtensionFromOptfile.TabIndex = 0;
            this.m_rbUseExtensionFromOptfile.TabStop = true;
            this.m_rbUseExtensionFromOptfile.Text = "s71139010";
            this.m_rbUseExtensionFromOptfile.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.m_btnRestoreDefaults);
            this.panel1.Controls.Add(this.m_btnSaveAsDefault);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 307);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(436, 112);
            this.panel1.TabIndex = 3;
            // 
            // m_btnRestoreDefaults
            // 
            this.m_btnRestoreDefaults.Location = new System.Drawing.Point(274, 32);
            this.m_btnRestoreDefaults.Name = "m_btnRestoreDefaults";
            this.m_btnRestoreDefaults.Size = new System.Drawing.Size(159, 23);
            this.m_btnRestoreDefaults.TabIndex = 1;
            this.m_btnRestoreDefaults.Text = "s71139011";
            this.m_btnRestoreDefaults.UseVisualStyleBackColor = true;
            // 
            // m_btnSaveAsDefault
            // 
            this.m_btnSaveAsDefault.Location = new System.Drawing.Point(274, 3);
            this.m_btnSaveAsDefault.Name = "m_btnSaveAsDefault";
            this.m_btnSaveAsDefault.Size = new System.Drawing.Size(159, 23);
            this.m_btnSaveAsDefault.TabIndex = 0;
            this.m_btnSaveAsDefault.Text = "s71139012";
            this.m_btnSaveAsDefault.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.m_btnOk);
            this.panel2.Controls.Add(this.m_btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 425);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(436, 41);
            this.panel2.TabIndex = 4;
            // 
            // m_btnOk
            // 
            this.m_btnOk.Location = new System.Drawing.Point(280, 15);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 1;
            this.m_btnOk.Text = "sAccept";
            this.m_btnOk.UseVisualStyleBackColor = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(361, 15);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = "sCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // guiSessionPropertiesDialog
            // 
            this.AcceptButton = this.m_btnOk;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(452, 475);
            this.Controls.Add(this.m_tbl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "guiSessionPropertiesDialog";
            this.Padding = new System.Windows.Forms.Padding(5, 5, 5, 1);
            this.ShowInTaskbar = false;
            this.Text = "s71139013";
            this.m_tbl1.ResumeLayout(false);
            this.m_tbl1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
